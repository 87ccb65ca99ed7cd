/*
 * Inserts tag placeholders of the form [[Tag]] into the subject text box or the message editor
 * when a context menu item is clicked. The menu's preview mouse-up handler copies the subject's
 * caret position into _subjectCaretIndex, and the click handler inserts at that stored position,
 * so the insertion point is only current when the preview handler has run first.
 */
using System.Windows.Controls;
using System.Windows;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.Presentation;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Views.Admin
{
    /// <summary>
    /// Interaction logic for ConfigureEbillView.xaml
    /// </summary>
    public partial class ConfigureEbillView : NordabexUserControl
    {
        private int _subjectCaretIndex;

        /// <summary>
        /// False when Message is null, otherwise whatever the editor reports.
        /// </summary>
        public bool MessageHasChanges { get => Message?.HasChanges ?? false; }

        public ConfigureEbillView()
        {
            InitializeComponent();
            SubjectNoteLabel.Margin = new Thickness { Top = 0, Bottom = SubjectNoteLabel.Margin.Bottom + 10, Left = SubjectNoteLabel.Margin.Left, Right = SubjectNoteLabel.Margin.Right };
        }

        /// <summary>
        /// Click event that inserts the selected tag into the subject or the message
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            if ((sender as MenuItem)?.DataContext is ContextMenuViewModel contextMenuViewModel)
            {
                string tag = $"[[{contextMenuViewModel.Tag}]]";

                if (Subject.IsFocused)
                {
                    // Appending when the stored index is at or past the end keeps Insert from
                    // throwing; e.g. text "Hi" with index 2 becomes "Hi[[Name]]" and the caret
                    // lands at 10.
                    Subject.Text = _subjectCaretIndex >= Subject.Text.Length
                        ? Subject.Text + tag
                        : Subject.Text.Insert(_subjectCaretIndex, tag);

                    Subject.CaretIndex = _subjectCaretIndex + tag.Length;
                }
                else
                {
                    Message.InsertText(tag);
                    Message.Focus();
                }
            }
        }

        private void Menu_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (Subject.IsFocused)
            {
                if (_subjectCaretIndex != Subject.CaretIndex)
                {
                    _subjectCaretIndex = Subject.CaretIndex;
                }
            }
        }
    }
}
