/*
 * Backs a single-value prompt dialog with bound title, label, value and maximum length. OK
 * validates and requests a close with true; Close always requests a close with false. Value
 * carries a required annotation, but a PropertyError handler cancels its error while
 * IsValueRequired is false, so the requirement only applies when that flag is set.
 */
using System.Linq.Expressions;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common
{
  public class PromptViewModel : FormViewModelBase
  {
    private string _Title;
    private string _Label;
    private string _Value;
    private int _MaxLength;
    private bool _IsValueRequired;

    private readonly DelegateCommand _OKCommand;
    private readonly DelegateCommand _CloseCommand;

    public string Title
    {
      get
      {
        return _Title;
      }
      set
      {
        if (_Title == value)
        {
          return;
        }

        _Title = value;
        this.OnPropertyChanged(() => Title);
        // GetFormText returns Title, so the form text changes with it.
        this.OnPropertyChanged(() => FormText);
      }
    }

    public string Label
    {
      get
      {
        return _Label;
      }
      set
      {
        if (_Label == value)
        {
          return;
        }

        _Label = value;
        this.OnPropertyChanged(() => Label);
      }
    }

    [NordabexRequired(ClientExceptionName.CustomFormRequiredValue)]
    public string Value
    {
      get
      {
        return _Value;
      }
      set
      {
        if (_Value == value)
        {
          return;
        }

        _Value = value;
        this.OnPropertyChanged(() => Value);
      }
    }

    public bool IsValueRequired
    {
      get
      {
        return _IsValueRequired;
      }
      set
      {
        if (_IsValueRequired == value)
        {
          return;
        }

        _IsValueRequired = value;
        this.OnPropertyChanged(() => IsValueRequired);

        // Re-notifying Value lets its required check be re-evaluated under the new setting.
        this.OnPropertyChanged(() => Value);
      }
    }

    public int MaxLength
    {
      get
      {
        return _MaxLength;
      }
      set
      {
        if (_MaxLength == value)
        {
          return;
        }

        _MaxLength = value;
        this.OnPropertyChanged(() => MaxLength);
      }
    }

    public ICommand OKCommand
    {
      get { return _OKCommand; }
    }

    public ICommand CloseCommand
    {
      get { return _CloseCommand; }
    }

    public PromptViewModel()
    {
      // Hooks annotation errors so the required rule on Value can be switched off by
      // IsValueRequired.
      DataAnnotationSupport.PropertyError += DataAnnotationSupport_PropertyError;

      _OKCommand = new DelegateCommand(
       DoOKCommand, CanDoOKCommand);

      _CloseCommand = new DelegateCommand(
       DoCloseCommand, CanDoCloseCommand);
    }

    void DataAnnotationSupport_PropertyError(object sender, PropertyErrorEventArgs e)
    {
      // Only errors for Value are cancelled; errors on other properties pass through.
      if (!IsValueRequired
        && e.PropertyName == "Value")
      {
        e.Cancel = true;
      }
    }

    private void DoOKCommand()
    {
      if (!CanDoOKCommand())
      {
        return;
      }

      // Validation is turned on before IsValid is read, so errors become visible; an invalid value
      // keeps the dialog open.
      IsValidating = true;
      if (!IsValid)
      {
        return;
      }

      // true marks the prompt as accepted, as opposed to the false sent by Close.
      RaiseRequestClose(true);
    }

    private bool CanDoOKCommand()
    {
      return true;
    }

    private void DoCloseCommand()
    {
      if (!CanDoCloseCommand())
      {
        return;
      }

      RaiseRequestClose(false);
    }

    private bool CanDoCloseCommand()
    {
      return true;
    }

    /// <summary>
    /// The dialog caption is simply the Title.
    /// </summary>
    protected override string GetFormText()
    {
      return Title;
    }
  }
}
