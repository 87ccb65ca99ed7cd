/*
 * Wraps a username and password DTO for a login view, plus a free Text message whose presence
 * HasText reports. Username and Password write through to the model, skip unchanged values and
 * raise their own change notice, and both carry a required-field attribute.
 */
using System;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.Login
{
    public class LoginDto
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class LoginViewModel : ViewModelBase<LoginDto>
    {
        private string _text;

        /// <summary>
        /// A null model is replaced by an empty LoginDto, so the base always receives a non-null
        /// DTO.
        /// </summary>
        public LoginViewModel(LoginDto model = null) : base(model ?? new LoginDto())
        {
        }

        public bool HasText
        {
            get { return !String.IsNullOrWhiteSpace(_text); }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                // There is no equality check here, so every assignment raises both notices, and
                // HasText treats text that is only whitespace as no text.
                _text = value;
                OnPropertyChanged("Text");
                OnPropertyChanged("HasText");
            }
        }
        [NordabexRequired("Username")]
        public string Username
        {
            get { return Model?.Username; }
            set
            {
                if(Model == null || Model.Username == value)
                    return;

                Model.Username = value;
                OnPropertyChanged("Username");
            }
        }
        [NordabexRequired("Password")]
        public string Password
        {
            get { return Model?.Password; }
            set
            {
                if (Model == null || Model.Password == value)
                    return;

                Model.Password = value;
                OnPropertyChanged("Password");
            }
        }
    }
}
