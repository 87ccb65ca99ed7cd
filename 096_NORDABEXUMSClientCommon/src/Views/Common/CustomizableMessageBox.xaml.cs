namespace NORDABEX.UMS.Client.Common.Views.Common {
    using NORDABEX.UMS.Client.Presentation;
    using NORDABEX.UMS.Client.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;


    ///<summary>
    /// <para>A message box that offers the operator a custom set of answers.</para>
    /// </summary>
    public partial class CustomizableMessageBox : NordabexWindow
    {
        private Answer selectedAnswer;

        /// <summary>
        /// Set's the text of the message displayed in the message box.
        /// </summary>
        public String Message { get; set; }

        /// <summary>
        /// Contains a collection of forms that represent the a collection of available options that may be selected
        /// by the operator.
        /// </summary>
        public IEnumerable<Answer> Options { get; set; }

        /// <summary>
        /// The command that is invoked when an Answer button (BUTTON) button is pressed
        /// </summary>
        public ICommand ChooseAnswerCommand { get; private set; }



        

        /// <summary>
        /// Presents the operator, via a dialog-form, the defined options that may be selected.
        /// </summary>
        /// <param name="owner">The parent of this dialog</param>
        /// <param name="title">The title of the dialog window</param>
        /// <param name="message">The message the operator is to respond to.</param>
        /// <param name="answers">An array of option buttons to display</param>
        /// <returns>Answer</returns>
        public static Answer GetAnswerFromUser(System.Windows.Forms.IWin32Window owner, String title, String message, params Answer[] answers)
        {
            // Title, Message and Options are set after the constructor runs, so they replace its
            // default title and text.
            CustomizableMessageBox okCustomBox = new CustomizableMessageBox(owner)
            {
                Title = title,
                Message = message,
                Options = answers
            };

            // Blocks until ChooseAnswer closes the window or the operator closes it another way.
            okCustomBox.ShowDialog();

            // Stays null when the window is closed without pressing an option button, so callers
            // must handle a null answer.
            return okCustomBox.selectedAnswer;
        }

        

        /// <summary>
        /// Creates the message box for the given owner.
        /// </summary>
        /// <param name="owner"></param>
        public CustomizableMessageBox(System.Windows.Forms.IWin32Window owner)
        {
            InitializeComponent();
            // The window is its own DataContext, so the XAML binds Message, Options and
            // ChooseAnswerCommand directly on it.
            this.DataContext = this;
            OwnerForm = owner;
            // Each option button passes its bound Answer as the command parameter, which arrives
            // here as the chosen option.
            ChooseAnswerCommand = new Client.ViewModels.DelegateCommand<Answer>(ChooseAnswer);

            this.Title = "Customizable Message Box";
            this.Message = "Testing 1 2 3";
        }


        /// <summary>
        /// Executed when an option has been chosen.  This method sets the selectedAnswer and dismisses the 
        /// dialog.
        /// </summary>
        /// <param name="option"></param>
        private void ChooseAnswer(Answer option)
        {
            selectedAnswer = option; // save the selected answer so it can be read by the creator of the dialog.
            // Closing ends ShowDialog, so selectedAnswer must be stored before this call.
            this.Close();
        }

        /// <summary>
        /// An option the operator may choose.
        /// </summary>
        public class Answer
        {
            /// <summary>
            /// The text shown on the option's button.
            /// </summary>
            public String Text { get; set; }

            /// <summary>
            /// Text is the label bound onto the option's button.
            /// </summary>
            public Answer(String text)
            {
                Text = text;
            }
        }
    }
}
