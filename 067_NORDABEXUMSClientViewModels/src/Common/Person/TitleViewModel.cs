using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Common.Person
{
    /// <summary>
    /// Represents a title VM.
    /// </summary>
    public class TitleViewModel : ViewModelBase<Title>
    {
        /// <summary>
        /// Gets or sets the primary key.
        /// </summary>
        /// <value>The primary key.</value>
        public int TitleID { get { return Model.TitleID; } set { if (Model.TitleID == value) { return; } Model.TitleID = value; OnPropertyChanged(() => TitleID); } }
        /// <summary>
        /// Gets or sets the title’s description.
        /// </summary>
        /// <value>The title’s description.</value>
        public string TitleDesc { get { return Model.TitleDesc; } set { if (Model.TitleDesc == value) { return; } Model.TitleDesc = value; OnPropertyChanged(() => TitleDesc); } }

        /// <summary>
        /// Wraps the given Title model. PersonViewModel always passes a non-null Title, because it
        /// creates an empty Title first when the person has none.
        /// </summary>
        public TitleViewModel(Title Title) : base(Title) { }
    }
}
