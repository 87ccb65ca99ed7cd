using System;
using System.Collections.Generic;
using NORDABEX.UMS.Client.Controllers.Inventory;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.ExceptionManager;
using Xunit;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace Program.Tests.Controls
{
    /// <summary>
    /// The hazard level dialog: a new level starts empty without asking the server, and an
    /// untouched one is refused with "no changes" before anything is sent to the server.
    /// </summary>
    public class HazardLevelControllerTests
    {
        [Fact]
        public void AnUntouchedNewHazardLevelIsNotSaved()
        {
            var messages = new RecordingMessageService();
            var controller = new HazardLevelController(null, messages, new NamingErrorService(), null);

            Assert.True(controller.Initialize());
            Assert.Null(controller.ViewModel.HazardLevelID);
            Assert.Null(controller.ViewModel.HazardCode);

            Assert.False(controller.Save());
            Assert.Equal(new[] { ErrorType.NoChangesToSave.ToString() }, messages.Errors);
        }

        private class NamingErrorService : IUmsErrorService
        {
            public string GetErrorMessage(FacadeException fex) => fex.Message;

            public string GetErrorMessage(Exception ex) => ex.Message;

            public string GetErrorMessage(Exception ex, ErrorType errorType) => errorType.ToString();

            public string GetErrorMessage(ErrorType errorType) => errorType.ToString();

            public string GetErrorMessage(string message, string[] replaceParams) => string.Format(message, replaceParams);
        }

        private class RecordingMessageService : IUmsMessageService
        {
            public List<string> Errors { get; } = new List<string>();

            public void ShowInformation(string information) { }

            public void ShowInformation(string information, string title) { }

            public void ShowWarning(string warning) { }

            public void ShowWarning(string warning, string title) { }

            public void ShowError(string error) => Errors.Add(error);

            public void ShowError(string error, string title) => Errors.Add(error);

            public bool AskYesNoQuestion(string question) => false;

            public bool AskYesNoQuestion(string question, string title) => false;

            public bool AskYesNoCancelQuestion(string question, out bool cancel)
            {
                cancel = true;
                return false;
            }

            public bool AskYesNoCancelQuestion(string question, string title, out bool cancel)
            {
                cancel = true;
                return false;
            }
        }
    }
}
