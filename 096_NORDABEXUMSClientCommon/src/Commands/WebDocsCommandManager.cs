using System;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Help;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Settings;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Commands
{
	/// <summary>
	/// Exposes the release notes and online user guide commands; WebDocsSection picks the page for
	/// the next user guide call.
	/// </summary>
	public class WebDocsCommandManager
	{
		public string WebDocsSection { get; set; }

		#region Commands

		public ICommand ReleaseNotes
		{
			get { return ReleaseNotesCommand; }
		}

		public ICommand WebUserGuide
		{
			get { return WebUserGuideCommand; }
		}

		#endregion Commands

		#region DelegateCommands

		public DelegateCommand ReleaseNotesCommand { get; private set; }		

		public DelegateCommand WebUserGuideCommand { get; private  set; }

		#endregion DelegateCommands

		public WebDocsCommandManager()
		{
			ReleaseNotesCommand = new DelegateCommand(DoShowReleaseNotesCommand, CanDoShowReleaseNotesCommand);

			WebUserGuideCommand = new DelegateCommand(DoShowWebUserGuideCommand, CanDoShowWebUserGuideCommand);
		}

		#region Commands Coupling

    #region Release Notes Command

    /// <summary>
    /// Determines if we can execute the DoShowReleaseNotesCommand
    /// </summary>
    /// <returns></returns>
    /// <remarks>
    /// So far, there's no reason to check anything, other than being connected to 
    /// the server, so this method will always return true. As soon as a specific 
    /// circumstance is face to determine if we shouldn't be able to access the notes,
    /// we can put the logic here.
    /// </remarks>
    private bool CanDoShowReleaseNotesCommand()
    {
      return true;
    }

    /// <summary>
    /// Executes the command to bring up the release notes
    /// </summary>
    private void DoShowReleaseNotesCommand()
    {
      // The Can check is repeated here because the command may be executed without the binding
      // calling CanExecute first.
      if (!CanDoShowReleaseNotesCommand()) return;
      ShowWebDocs(WebDocsType.ReleaseNotes);
    }

    #endregion Release Notes Command

    #region Web User's Guide Command

    /// <summary>
    /// Determines if we can execute the DoShowWebUserGuideCommand.
    /// </summary>
    /// <returns></returns>
    /// <remarks>
    /// So far, there's no reason to check anything, other than being connected to 
    /// the server, so this method will always return true. As soon as a specific 
    /// circumstance is face to determine if we shouldn't be able to access the notes,
    /// we can put the logic here.
    /// </remarks>
    private bool CanDoShowWebUserGuideCommand()
    {
      return true;
    }

    /// <summary>
    /// Executes the command to call the Web User's Guide's webpage
    /// </summary>
    private void DoShowWebUserGuideCommand()
    {
      if (!CanDoShowWebUserGuideCommand())
        return;

      // The section applies to one call only and is cleared afterwards, so a later call without a
      // section does not reuse it.
      ShowWebDocs(WebDocsType.UserGuide, WebDocsSection);
      WebDocsSection = null;
    }
    #endregion Web User's Guide Command

    #endregion Commands Coupling

    #region Commands

    /// <summary>
    /// Shows the web docs for particular type (currently if it is release notes or user's guide).
    /// </summary>
    /// <param name="type">The type of web docs to be shown.</param>
    /// <param name="location">The html location for the web docs being shown.</param>
    /// <remarks>
    /// By default, the location for the webpage is null. Setting the location of this web document
    /// will navigate the WebBrowserWindow to the html location of the web docs that should be displayed.
    /// </remarks>
    private void ShowWebDocs(WebDocsType type, string location = null)
    {
      try
      {
       
        switch (type)
        {
          case WebDocsType.ReleaseNotes:
            var notesUri = WebDocsUtility.GetReleaseNotesUri();
            var browserWindow = CreateReleaseNotesBrowserWindow2();
            // Location is appended directly to the notes address, for example a base ending in
            // "/notes/" plus "v2.html" gives "/notes/v2.html"; a blank or whitespace location uses
            // the base alone.
            var navigateTo = string.IsNullOrWhiteSpace(location) ? notesUri.ToString() : $"{notesUri}{location}";

            // The window is shown before navigating, and the failure check runs after navigation
            // so HasFailed reflects the load.
            browserWindow.Show();
            browserWindow.NavigateTo(navigateTo);
            HandleBrowserIfInErroredState(browserWindow);

            break;
          case WebDocsType.UserGuide:
                    // Opens the guide address with the shell default handler; the location is
                    // appended directly to the guide address, and a blank location uses the base alone.
                    var guideUri = RemoteSettingsManager.GetRemoteSettings().Zendesk.UserGuideUri;
                    System.Diagnostics.Process.Start(string.IsNullOrWhiteSpace(location) ? guideUri : $"{guideUri}{location}");
            break;
        }
      }
      catch (FacadeException fex)
      {
        // Errors are shown as a message box owned by the MDI form; if that form is null the title
        // is null too.
        System.Windows.Forms.MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get((Exception)fex), AccessManager.CUSIMDI?.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (Exception ex)
      {
        System.Windows.Forms.MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex, default(ErrorType)), AccessManager.CUSIMDI?.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Creates the web browser window for the release notes.
    /// </summary>
    /// <returns>Formatted window with the release notes web browser.</returns>
    private Presentation.Windows.WebBrowserWindow2 CreateReleaseNotesBrowserWindow2()
    {
      // The MDI form is the owner, so CenterOwner places the window over the main form.
      return new Presentation.Windows.WebBrowserWindow2
      {
        OwnerForm = AccessManager.CUSIMDI,
        WindowStartupLocation = WindowStartupLocation.CenterOwner,
        WindowStyle = WindowStyle.SingleBorderWindow,
        MinWidth = 955,
        MinHeight = 664,
        ResizeMode = ResizeMode.CanResizeWithGrip,
        Title = ResourceHolder.GetString("ReleaseNotesTitle")
      };
    }

    /// <summary>
    /// Determines if the web browser window is in an errored state.  If so, closes the 
    /// window and throws an appropriate message.
    /// </summary>
    /// <param name="browserWindow">The WebBrowserWindow to evaluate.</param>
    private void HandleBrowserIfInErroredState(Presentation.Windows.WebBrowserWindow2 browserWindow)
    {
      // A failed window is closed, the error is published for logging, and the user sees a general
      // message.
      if (browserWindow.HasFailed)
      {
        browserWindow.Close();

        Publisher.Publish(new Exception(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ERR_FORMAT_PROVIDED_MULTI_CURLY20) +
                                        " " + ResourceHolder.GetMessage(
                                          ControlEnumerations.ClientExceptionName.ERR_UNKNOWN_BROWSER)));
        System.Windows.Forms.MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(new Exception(ResourceHolder.GetMessage(
                                                                                       ControlEnumerations.ClientExceptionName.ERR_FORMAT_PROVIDED_MULTI_CURLY20) +
                                                                                       " " +
                                                                                       ResourceHolder.GetMessage(
                                                                                         "ERR_GENERAL"))),
          AccessManager.CUSIMDI?.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
		#endregion Commands
	}
}
