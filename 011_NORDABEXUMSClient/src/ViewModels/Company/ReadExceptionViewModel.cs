/*
 * Wraps a ReadExceptionModel for binding: each property reads from and writes straight to the
 * wrapped model and raises its own change, so edits are visible through Item.
 */
using System;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    /// <summary>
    /// Represents a Read Exception in the UMS Backoffice.
    /// </summary>
    public class ReadExceptionViewModel : ViewModelBase
    {
        #region <Fields>

        readonly ReadExceptionModel _exceptionSuppressionChanging;

        #endregion

        #region <Properties>

        public  ReadExceptionModel Item
        {
            get { return _exceptionSuppressionChanging; }
        }
        #endregion

        #region <Constructor>


        public ReadExceptionViewModel(ReadExceptionModel candidate)
        {
            _exceptionSuppressionChanging = candidate;
        }

        #endregion
        #region<Methods>

        /// <summary>
        /// The required annotations on ReadException and ConsecutiveNo carry fixed messages;
        /// ConsecutiveNo is an int, so it is never null.
        /// </summary>
        [NordabexRequired("Read Exception is required")]
        public string ReadException
        {
            get { return _exceptionSuppressionChanging.ReadException; }
            set
            {
                _exceptionSuppressionChanging.ReadException = value;
                OnPropertyChanged(() => ReadException);
            }
        }
        
        [NordabexRequired("Consecutive Allowed is required")]
        public int ConsecutiveNo
        {
            get { return _exceptionSuppressionChanging.ConsecutiveNo; }
            set        
            {
                _exceptionSuppressionChanging.ConsecutiveNo = value;
                OnPropertyChanged(()=> ConsecutiveNo);
            }
        }

        public int ReadExceptionID
        {
            get { return _exceptionSuppressionChanging.ReadExceptionID; }
            set
            {
                _exceptionSuppressionChanging.ReadExceptionID = value;
                OnPropertyChanged(() => ReadExceptionID);
            }
        }

        /// <summary>
        /// True only for an ID above zero, so a new entry with ID 0 returns false. Example: ID 12
        /// gives true.
        /// </summary>
        public bool ShouldBeDeleted()
        {
            return Item.ReadExceptionID > 0;
        }
        #endregion
    }
}
