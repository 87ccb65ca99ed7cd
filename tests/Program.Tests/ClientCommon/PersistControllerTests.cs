/*
 * Tests that UmsPersistController.Save refuses to persist while the view model reports no changes,
 * and shows the NoChangesToSave error instead. It persists once HasChanges turns true.
 * NamingErrorService turns an ErrorType into its enum name, so the text the message service
 * records can be compared with ErrorType.NoChangesToSave.ToString(). CountingPersistController
 * counts PersistCore calls to show whether Save reached persistence.
 */
using System;
using System.Collections.Generic;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using Xunit;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace Program.Tests.ClientCommon
{
    /// <summary>
    /// A persist controller saves only a changed view model; with nothing changed it says so and saves nothing.
    /// </summary>
    public class PersistControllerTests
    {
        [Fact]
        public void SaveWithoutChangesShowsTheNoChangesErrorAndPersistsNothing()
        {
            var messages = new RecordingMessageService();
            var controller = new CountingPersistController(new NoteViewModel(), messages);

            Assert.False(controller.Save());
            // The expected text is the enum name because NamingErrorService maps an ErrorType to
            // ToString().
            Assert.Equal(new[] { ErrorType.NoChangesToSave.ToString() }, messages.Errors);
            Assert.Equal(0, controller.Persisted);

            // Setting Changed makes HasChanges true, which is what Save checks.
            controller.ViewModel.Changed = true;
            Assert.True(controller.Save());
            Assert.Equal(1, controller.Persisted);
            // The successful save shows no error, so the list still holds only the first one.
            Assert.Single(messages.Errors);
        }

        private class NoteViewModel : ViewModelBase
        {
            public bool Changed { get; set; }

            public override bool HasChanges => Changed;
        }

        private class CountingPersistController : UmsPersistController<NoteViewModel>
        {
            public CountingPersistController(NoteViewModel viewModel, IUmsMessageService messages)
                : base(null, messages, new NamingErrorService())
            {
                // ViewModel is set after the base constructor has run, before any Save.
                ViewModel = viewModel;
            }

            public int Persisted { get; private set; }

            public override bool Initialize() => true;

            protected override bool PersistCore()
            {
                // Counts the calls, so a save refused for lack of changes leaves this at 0.
                Persisted++;
                return true;
            }

            protected override bool RefreshCore() => true;
        }

        internal class NamingErrorService : IUmsErrorService
        {
            public string GetErrorMessage(FacadeException fex) => fex.Message;

            public string GetErrorMessage(Exception ex) => ex.Message;

            /// <summary>
            /// The exception is ignored, so both ErrorType overloads give the same text.
            /// </summary>
            public string GetErrorMessage(Exception ex, ErrorType errorType) => errorType.ToString();

            public string GetErrorMessage(ErrorType errorType) => errorType.ToString();

            /// <summary>
            /// The message is used as a string.Format pattern, filled from replaceParams.
            /// </summary>
            public string GetErrorMessage(string message, string[] replaceParams) => string.Format(message, replaceParams);
        }

        internal class RecordingMessageService : IUmsMessageService
        {
            public List<string> Errors { get; } = new List<string>();

            public void ShowInformation(string information) { }

            public void ShowInformation(string information, string title) { }

            public void ShowWarning(string warning) { }

            public void ShowWarning(string warning, string title) { }

            public void ShowError(string error) => Errors.Add(error);

            public void ShowError(string error, string title) => Errors.Add(error);

            /// <summary>
            /// Every question is answered no. The cancel variants also set cancel to true.
            /// </summary>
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
