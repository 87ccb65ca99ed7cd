/*
 * Wraps the WPF MessageBox so callers can show information, warning and error notices and ask
 * yes/no, yes/no/cancel or OK/Cancel questions with one call. Every public overload passes its
 * text to the instance ShowMessage, which picks a caption and the Owner window and hands off to
 * the static ShowMessage chain ending in ShowCore. The owner window is held only through a weak
 * reference. While that window lives, dialogs are parented to it; once it is collected, or if none
 * was given, they are shown without an owner.
 */
using System.Windows;

namespace Nordabex.Ums.Deployment.Shared.Services {
  public class MessageService {
    /// <summary>
    /// Stays null when no owner was passed. Owner treats that the same way as a window that has
    /// already been collected.
    /// </summary>
    private readonly System.WeakReference _weak;

    public MessageService() : this(null) { }

    public MessageService(Window owner) {
      if (owner != null) {
        _weak = new System.WeakReference(owner);
      }
    }

    public void ShowInformation(string information) {
      ShowInformation(information, null);
    }

    public void ShowInformation(string information, string title) {
      ShowMessage(MessageType.Information, information, title);
    }

    public void ShowWarning(string warning) {
      ShowWarning(warning, null);
    }

    public void ShowWarning(string warning, string title) {
      ShowMessage(MessageType.Warning, warning, title);
    }

    public void ShowError(string error) {
      ShowError(error, null);
    }

    public void ShowError(string error, string title) {
      ShowMessage(MessageType.Error, error, title);
    }

    public void ShowMessage(MessageType type, string message) {
      ShowMessage(type, message, null);
    }

    public void ShowMessage(MessageType type, string message, string title) {
      // The MessageType value is cast straight to MessageBoxImage, so each MessageType member
      // shows the icon whose numeric value it shares.
      ShowMessage(Owner, message, GetCaption(title), MessageBoxButton.OK, (MessageBoxImage) type);
    }

    public bool AskYesNoQuestion(string question) {
      return AskYesNoQuestion(question, null);
    }

    public bool AskYesNoQuestion(string question, string title) {
      return ShowMessage(Owner, question, GetCaption(title), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
    }

    public bool AskYesNoCancelQuestion(string question, out bool cancel) {
      return AskYesNoCancelQuestion(question, null, out cancel);
    }

    /// <summary>
    /// Yes returns true with cancel false, No returns false with cancel false, and Cancel returns
    /// false with cancel true. Callers must check cancel to tell No from Cancel.
    /// </summary>
    public bool AskYesNoCancelQuestion(string question, string title, out bool cancel) {
      cancel = false;
      var result = ShowMessage(Owner, question, GetCaption(title), MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
      if (result == MessageBoxResult.Cancel) {
        cancel = true;
      }
      return result == MessageBoxResult.Yes;
    }

    public bool ShowConfirmationMessage(MessageType type, string message) {
      return ShowConfirmationMessage(type, message, null);
    }

    public bool ShowConfirmationMessage(MessageType type, string message, string title) {
      return ShowMessage(Owner, message, GetCaption(title), MessageBoxButton.OKCancel, (MessageBoxImage)type) == MessageBoxResult.OK;
    }

    /// <summary>
    /// Target is still cast with as after the IsAlive check, so a window collected between the two
    /// reads also yields null.
    /// </summary>
    private Window Owner {
      get {
        if (_weak == null) {
          return null;
        }
        if (_weak.IsAlive) {
          return _weak.Target as Window;
        }
        return null;
      }
    }

    /// <summary>
    /// The caption falls back in order: the given title, then the owner's title if it has any
    /// non-blank text, then an empty string. MessageBox therefore never receives a null caption
    /// from here.
    /// </summary>
    private string GetCaption(string caption) {
      if (!string.IsNullOrEmpty(caption)) {
        return caption;
      }
      Window owner = Owner;
      if (owner != null && !string.IsNullOrWhiteSpace(owner.Title)) {
        return owner.Title;
      }
      return string.Empty;
    }

    private static MessageBoxResult ShowMessage(Window owner, string message, string caption, MessageBoxButton buttons, MessageBoxImage icon) {
      // Yes/No and Yes/No/Cancel boxes default to Yes and every other button set defaults to OK,
      // so an OKCancel box has OK as its default.
      return ShowMessage(owner, message, caption, buttons, icon, (buttons == MessageBoxButton.YesNo || buttons == MessageBoxButton.YesNoCancel) ? MessageBoxResult.Yes : MessageBoxResult.OK);
    }

    private static MessageBoxResult ShowMessage(Window owner, string message, string caption, MessageBoxButton buttons, MessageBoxImage icon, MessageBoxResult defaultResult) {
      return ShowCore(owner, message, caption, buttons, icon, defaultResult);
    }

    /// <summary>
    /// MessageBox.Show has separate overloads with and without an owner, so a null owner takes the
    /// ownerless call.
    /// </summary>
    private static MessageBoxResult ShowCore(Window owner, string message, string caption, MessageBoxButton buttons, MessageBoxImage icon, MessageBoxResult defaultResult) {
      if (owner != null) {
        return MessageBox.Show(owner, message, caption, buttons, icon, defaultResult);
      }
      return MessageBox.Show(message, caption, buttons, icon, defaultResult);
    }
  }
}
