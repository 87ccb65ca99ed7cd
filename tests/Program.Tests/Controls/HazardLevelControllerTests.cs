using NORDABEX.UMS.Client.Controllers.Inventory;
using Program.Tests.ClientCommon;
using Xunit;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace Program.Tests.Controls
{
    /// <summary>
    /// The hazard level dialog: a new level starts empty without asking the server, and one whose
    /// required description is missing is refused before anything is sent to the server.
    /// </summary>
    public class HazardLevelControllerTests
    {
        [Fact]
        public void ANewHazardLevelWithoutADescriptionIsNotSaved()
        {
            var messages = new PersistControllerTests.RecordingMessageService();
            var controller = new HazardLevelController(null, messages, new PersistControllerTests.NamingErrorService(), null);

            Assert.True(controller.Initialize());
            Assert.Null(controller.ViewModel.HazardLevelID);

            controller.ViewModel.HazardCode = "H1";

            Assert.False(controller.Save());
            Assert.Equal(new[] { ErrorType.NoChangesToSave.ToString() }, messages.Errors);
        }
    }
}
