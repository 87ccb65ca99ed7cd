using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels;
using PersonViewModel = NORDABEX.UMS.Client.ViewModels.Common.Person.PersonViewModel;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.Person
{
    /// <summary>
    /// Shows existing people that resemble PersonToMatch. The list is filled on a background
    /// thread, so People is a synchronized collection and IsProcessing drives a progress display.
    /// </summary>
    public class SimilarPeopleViewModel : ViewModelBase
    {
        #region Data Fields
        private bool _IsProcessing;
        private bool _IsVisible;
        private PersonViewModel _PersonToMatch;
        private SyncObservableCollection<PersonViewModel> _People;
        private PersonViewModel _SelectedPerson;
        private Thread _RefreshThread;
        #endregion

        #region Constructor
        public SimilarPeopleViewModel()
        {
            _People = new SyncObservableCollection<PersonViewModel>();
            // An unstarted thread is created here so that Refresh can always call Abort on
            // _RefreshThread without a null check.
            _RefreshThread = new Thread(new ThreadStart(RefreshCore));
        }
        #endregion

        #region Visibility
        /// <summary>
        /// Whether this View is visible or not.
        /// </summary>
        public bool IsVisible
        {
            get { return _IsVisible; }
            set
            {
                _IsVisible = value;
                OnPropertyChanged(() => IsVisible);
            }
        }
        #endregion
        #region People
        /// <summary>
        /// The Person that this view tries to match, depending on the criteria.
        /// </summary>
        public PersonViewModel PersonToMatch
        {
            get { return _PersonToMatch; }
            set
            {
                _PersonToMatch = value;

                // Refresh runs before the People notification, so bindings see a list that is
                // already cleared or already being refilled.
                Refresh();

                OnPropertyChanged(() => People);
            }
        }
        /// <summary>
        /// A list of similar people that Person would present.
        /// </summary>
        public SyncObservableCollection<PersonViewModel> People
        {
            get { return _People; }
            set { _People = value; }
        }
        #endregion
        #region Selected Person
        public PersonViewModel SelectedPerson
        {
            get { return _SelectedPerson; }
            set
            {
                _SelectedPerson = value;

                OnPropertyChanged(() => HasSelectedPerson);
                OnPropertyChanged(() => SelectedPerson);
            }
        }
        #endregion
        #region Add / Edit / Delete Person
        /// <summary>
        /// Whether this viewmodel is processing.
        /// </summary>
        public bool IsProcessing
        {
            get { return _IsProcessing; }
            private set
            {
                if (_IsProcessing != value)
                {
                    _IsProcessing = value;

                    OnPropertyChanged(() => IsProcessing);
                    OnPropertyChanged(() => IsNotProcessing);
                }
            }
        }
        /// <summary>
        /// Whether this viewmodel is not processing.
        /// </summary>
        public bool IsNotProcessing { get { return !_IsProcessing; } }
        /// <summary>
        /// Whether a similar person in this list is selected.
        /// </summary>
        public bool HasSelectedPerson { get { return _SelectedPerson != null; } }
        /// <summary>
        /// Whether the Add button is visible.
        /// </summary>
        public bool AddButtonVisible { get { return false; } }
        /// <summary>
        /// Whether the Delete button is visible.
        /// </summary>
        public bool DeleteButtonVisible { get { return false; } }
        /// <summary>
        /// Opens a window that will add a new person.
        /// </summary>
        public ICommand AddPersonCommand { get { return null; } }
        /// <summary>
        /// Deletes the selected person.
        /// </summary>
        public ICommand DeletePersonCommand { get { return null; } }
        #endregion

        /// <summary>
        /// Starts a background thread that retrieves, from the database, the people that are 
        /// similar to the PersonToMatch using the criteria set.
        /// </summary>
        public void Refresh()
        {
            // Any lookup still running is stopped before a new one starts, so results for an older
            // PersonToMatch cannot mix into the list.
            _RefreshThread.Abort();
            // Reset here because an aborted thread may not have cleared the flag yet. When nothing
            // is filled in, no thread starts, so without this reset the progress display could
            // stay on.
            IsProcessing = false;

            // A person with no identifying fields, or a null person, would match nearly everyone.
            // In that case the list is emptied and no lookup runs.
            if (this.GetNumFilledOutFields(_PersonToMatch) == 0)
            {
                _People.Clear();
                return;
            }

            // A thread cannot be restarted once it has run or been aborted, so every refresh needs
            // a new one.
            _RefreshThread = new Thread(new ThreadStart(RefreshCore));
            _RefreshThread.Start();
        }
        /// <summary>
        /// Starts a background thread that retrieves, from the database, the people that are
        /// similar to PersonToMatch using the criteria set.
        /// </summary>
        /// <param name="PersonToMatch">The person that the people that are presented are similar to.</param>
        public void Refresh(PersonViewModel PersonToMatch)
        {
            // The field is set directly, so the PersonToMatch setter's change notification and its
            // own refresh are skipped and Refresh runs only once.
            _PersonToMatch = PersonToMatch;

            Refresh();
        }
        /// <summary>
        /// The core of the refresh method. This method is run in the background thread.
        /// </summary>
        private void RefreshCore()
        {
            try
            {
                IsProcessing = true;
                //Get the time at which this thread started processing.
                DateTime StartTime = DateTime.Now;
                // The current PersonToMatch is read once, so the whole lookup works on one person
                // even if the property is replaced meanwhile.
                var Match = this.PersonToMatch;

                _People.Clear();

                // The remote call blocks this background thread, not the UI. Each result is
                // wrapped in a PersonViewModel as it arrives.
                foreach(var Person in RemoteObjects.Invoke<ICommonUtils, ModelCollection<NORDABEX.UMS.Shared.Models.Person>>(
                    Ctx => Ctx.ListSimilarPeople(Match.Model)))
                {
                    _People.Add(new PersonViewModel(Person));
                }

                // The minimum display time is measured from StartTime, so a slow lookup adds no
                // extra delay.
                SimulateProcessTime(StartTime);
            }
            catch (Exception)
            {
                // A failed lookup leaves the list with whatever arrived; the background thread must not end the process.
            }
            finally
            {
                //Do NOT remove. We need this to correctly declare to the UI that we are no longer processing!
                IsProcessing = false;
            }
        }
        /// <summary>
        /// Gets the Number of Filled out fields for Person
        /// </summary>
        /// <param name="Person">The person to get the number of filled out fields for.</param>
        /// <returns>The number of filled out fields of this person viewmodel.</returns>
        private int GetNumFilledOutFields(PersonViewModel Person)
        {
            // Counts the identifying fields that are present, from 0 to 6. Null or empty names, a
            // null SSN or licence, and a date of birth on or before 1 January 1900 do not count.
            int NumFilled = 0;

            if (Person == null)
                return NumFilled;

            if (!String.IsNullOrEmpty(Person.PersonFName))
                NumFilled += 1;
            if (!String.IsNullOrEmpty(Person.PersonMName))
                NumFilled += 1;
            if (!String.IsNullOrEmpty(Person.PersonLName))
                NumFilled += 1;

            if (Person.PersonSSN != null)
                NumFilled += 1;
            // Dates on or before 1 January 1900, including DateTime.MinValue, are treated as not
            // entered.
            if (Person.PersonDOB > new DateTime(1900, 1, 1))
                NumFilled += 1;
            if (Person.PersonDriversLicenseNumber != null)
                NumFilled += 1;

            return NumFilled;
        }
        /// <summary>
        /// Make the background thread last at least 0.5 seconds to give a "Processing" animation a chance
        /// to start and end, and to give the user a chance to notice something is happening in the background.
        /// </summary>
        /// <param name="StartTime">The time at which the background thread started.</param>
        private void SimulateProcessTime(DateTime StartTime)
        {
            DateTime SimulatedEndTime = StartTime.AddSeconds(0.5);

            // The 100 ms sleeps can overshoot. For example, a lookup that takes 0.12 s waits about
            // 0.4 s more, possibly up to 0.6 s in total.
            while (DateTime.Now < SimulatedEndTime)
            {
                Thread.Sleep(100);
            }
        }
    }
}
