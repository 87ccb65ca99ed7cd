/*
 * Lists the company's special conditions and adds, edits or deletes them through remote calls on
 * the company interface. Add and edit each fill an EditSpecialConditionViewModel and show it in a
 * modal EditSpecialConditionWindow. On OK they build a SpecialConditionModel with optional image
 * data and a trigger type list, send it with the AddNew or Edit mode, and reload the list. Delete
 * first asks the server whether customer locations use the condition to choose the warning text.
 * It then removes the condition on the server or only from the local list. Rows are not edited in
 * place, so selection changes save nothing and closing is never blocked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Windows.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;


namespace NORDABEX.UMS.Client.ViewModels.Company
{
    using Utils = NORDABEX.UMS.Client.Utils;
    public class SetupSpecialConditionsViewModel : FormViewModelBase
    {
        private DelegateCommand _CloseCommand;

        public ICommand CloseCommand
        {
            get
            {
                return _CloseCommand;
            }
        }

        private DelegateCommand _AddSpecialCondition;

        public ICommand AddSpecialCondition
        {
            get
            {
                return _AddSpecialCondition;
            }
        }

        private DelegateCommand _EditSpecialCondition;

        public ICommand EditSpecialCondition
        {
            get
            {
                return _EditSpecialCondition;
            }
        }

        private DelegateCommand _DeleteSpecialCondition;

        public ICommand DeleteSpecialCondition
        {
            get
            {
                return _DeleteSpecialCondition;
            }
        }

        /// <summary>
        /// Read once in the constructor. Add needs Write or above, edit needs Modify or above, and
        /// delete needs exactly Admin; edit and delete also need a selection.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.AccessPermission PermissionLevel;

        public SortableBindingList<SpecialConditionViewModel> SpecialConditions { get; set; }

        private SpecialConditionViewModel _SelectedSpecialCondition = null;
        public SpecialConditionViewModel SelectedSpecialCondition
        {
            get
            {
                return _SelectedSpecialCondition;
            }
            // Only stores and announces the selection. Changes go through the dialog, so nothing
            // is saved here.
            set
            {
                if (_SelectedSpecialCondition != value)
                {
                    _SelectedSpecialCondition = value;
                    OnPropertyChanged(() => SelectedSpecialCondition);
                }
            }
        }


        public event EventHandler<SpecialConditionViewModelEventArgs> RequestSelectedItem;
        /// <summary>
        /// Blocks a second delete while the prompts or the server call of the first are still
        /// running. It is cleared in the delete's finally.
        /// </summary>
        private bool IsDeleting
        {
            get;
            set;
        }

        private bool IsSaving
        {
            get;
            set;
        }


        /// <summary>
        /// The permission is read before the commands are built, and Refresh runs last, so the list
        /// is loaded when construction ends.
        /// </summary>
        public SetupSpecialConditionsViewModel()
        {
            PermissionLevel = (NORDABEX.UMS.FWK.UI.AccessPermission)NORDABEX.UMS.FWK.UI.AccessManager.GetPermission(NORDABEX.UMS.FWK.UI.UMSActivity.SpecialConditions);
            _CloseCommand = new DelegateCommand(DoClose, CanDoClose);
            _AddSpecialCondition = new DelegateCommand(DoAddSpecialCondition, CanDoAddSpecialCondition);
            _EditSpecialCondition = new DelegateCommand(DoEditSpecialCondition, CanDoEditSpecialCondition);
            _DeleteSpecialCondition = new DelegateCommand(DoDeleteSpecialCondition, CanDoDeleteSpecialCondition);

            Refresh();
        }


        /// <summary>
        /// No pending edits are held in this view model, so closing is always allowed.
        /// </summary>
        public bool MainFormClosing_EventHandler()
        {
            return true;
        }

        #region Public Methods

        public void Refresh()
        {

            // The list is replaced as a whole, so earlier row objects and the selected instance
            // are no longer part of it. An empty server result gives an empty list.
            IEnumerable<SpecialConditionViewModel> items =
                    Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICompany, List<SpecialConditionModel>>(CompanyObject => CompanyObject.GetSpecialConditions(NORDABEXInit.CompanyID).ToList()).Select(stm => new SpecialConditionViewModel(stm));

            SpecialConditions = new SortableBindingList<SpecialConditionViewModel>(items.ToList());
            OnPropertyChanged(() => SpecialConditions);
        }




        #endregion

        public void DoAddSpecialCondition()
        {
            try
            {
                // Without AccessManager.CUSIMDI there is no owner form for the window, so the
                // method returns before any dialog is shown.
                ICUSIMDI ParentForm = AccessManager.CUSIMDI;
                if (ParentForm == null) return;

                // The window's using block sits inside this one, so the window is disposed before
                // the dialog view model.
                using (EditSpecialConditionViewModel NewSC = new EditSpecialConditionViewModel())
                {
                    NewSC.Mode = (int)FormMode.AddNew;
                    NewSC.Title = "Add Special Condition";
                    NewSC.Label = "Special Condition:";
                    NewSC.IsValueRequired = true;
                    NewSC.Value = string.Empty;
                    // A new condition starts with ID 0, and GetTriggerTypes below is also called
                    // with 0.
                    NewSC.SpecialConditionID = 0;
                    NewSC.IsDataAnnotationValidationEnabled = true;
                    NewSC.IsValueRequired = true;
                    NewSC.MaxLength = 50;
                    NewSC.CompanyID = NORDABEXInit.CompanyID;
                    // These image defaults are the same ones the edit path uses for a condition
                    // that has no image.
                    NewSC.ImageTypeID = 16;
                    NewSC.ImageTypeName = "SpecialCondition";
                    NewSC.ImageResourceTypeID = 1;
                    // Images and trigger types are loaded before the window is shown, so its lists
                    // are filled when it opens.
                    NewSC.GetImages();
                    NewSC.GetTriggerTypes(0);
                    using (EditSpecialConditionWindow Win = new EditSpecialConditionWindow())
                    {
                        Win.ViewModel = NewSC;
                        Win.OwnerForm = ParentForm;
                        Win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;


                        // ShowDialog returns bool?. False or null skips the save, but the owner is
                        // still cleared and the list reloaded.
                        bool? dr = Win.ShowDialog();

                        //Only if the user clicked OK do we proceed
                        if (dr.HasValue && dr == true)
                        {
                            SpecialConditionModel NewSpecialCondition = new SpecialConditionModel();
                            NewSpecialCondition.SpecialConditionCode = NewSC.SpecialConditionCode;
                            NewSpecialCondition.SpecialConditionDesc = NewSC.SpecialConditionDesc;
                            // Only the trigger types the user checked are sent for a new
                            // condition.
                            List<NORDABEX.UMS.Shared.Models.TriggerTypeModel> TriggerTypeList = NewSC.TriggerTypes.Where(o => o.IsChecked).Select(o => o.Item).ToList();

                            // When an image is included, SelectedImage must be set. A null there
                            // throws, and the general catch below shows the message instead of
                            // saving.
                            if (NewSC.IsImageIncluded)
                            {
                                NewSpecialCondition.ImageModel = new ImageModel();
                                NewSpecialCondition.ImageModel.SortOrder = 3;

                                NewSpecialCondition.ImageModel.ImageType = new ImageType();
                                NewSpecialCondition.ImageModel.ImageType.ImageTypeID = NewSC.ImageTypeID;

                                NewSpecialCondition.ImageModel.ImageResource = new ImageResource();
                                NewSpecialCondition.ImageModel.ImageResource.ImageResourceName = NewSC.SelectedImage.ImageResource.ImageResourceName;
                                NewSpecialCondition.ImageModel.ImageResource.ImageResourceType = new ImageResourceType();
                                NewSpecialCondition.ImageModel.ImageResource.ImageResourceType.ImageResourceTypeID = NewSC.ImageResourceTypeID;
                                NewSpecialCondition.ImageModel.ImageResource.ImageResourceHighlight = string.Empty;
                            }

                            // A null code or description sends nothing and shows no message, but
                            // the list is still reloaded.
                            if (NewSpecialCondition.SpecialConditionCode != null && NewSpecialCondition.SpecialConditionDesc != null)
                            {
                                Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICompany>(CompanyObject =>
                                {
                                    CompanyObject.EditSpecialCondition(AccessManager.CompanyID, NewSpecialCondition, AccessManager.UserIDNo, (int)FormMode.AddNew, TriggerTypeList);

                                });
                            }

                        }

                        Win.OwnerForm = null;

                        Refresh();
                    }
                }
            }
            catch (FacadeException ex)
            {
                // FacadeException is caught first, so server faults get their custom message. Any
                // other exception shows its own message, so no exception leaves the command.
                MessageBox.Show(CustomMessage.Get(ex));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void DoEditSpecialCondition()
        {
            try
            {
                ICUSIMDI ParentForm = AccessManager.CUSIMDI;
                if (ParentForm == null) return;
                // The selection is copied once, so the dialog and the save both work on the same
                // row even if the selection changes. With no selection, reading its ID throws and
                // the general catch shows the message.
                SpecialConditionViewModel SpecialConditionToEdit = SelectedSpecialCondition;

                using (EditSpecialConditionViewModel NewSC = new EditSpecialConditionViewModel())
                {
                    NewSC.Mode = (int)FormMode.Edit;
                    NewSC.Title = "Edit Special Condition";
                    NewSC.Label = "Special Condition:";
                    NewSC.IsValueRequired = true;

                    NewSC.SpecialConditionID = SpecialConditionToEdit.SpecialConditionID;
                    NewSC.SpecialConditionCode = SpecialConditionToEdit.SpecialConditionCode;
                    NewSC.SpecialConditionDesc = SpecialConditionToEdit.SpecialConditionDesc;
                    NewSC.IsDataAnnotationValidationEnabled = true;
                    NewSC.IsValueRequired = true;
                    NewSC.MaxLength = 50;
                    NewSC.CompanyID = NORDABEXInit.CompanyID;

                    // A non-zero ImageResourceID leads to fetching the image details. They are
                    // read from the first row of the first table, which must exist or the indexing
                    // throws. Otherwise the same defaults as on add are used.
                    if (SpecialConditionToEdit.ImageResourceID != 0)
                    {
                        DataSet data = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICompany, DataSet>(CompanyObject => { return CompanyObject.GetSpecialConditionImageInformation(SpecialConditionToEdit.ImageResourceID); });
                        NewSC.ImageTypeID = Convert.ToInt32(data.Tables[0].Rows[0]["ImageTypeID"]);
                        NewSC.ImageTypeName = data.Tables[0].Rows[0]["ImageTypeName"].ToString();
                        NewSC.ImageResourceTypeID = Convert.ToInt32(data.Tables[0].Rows[0]["ImageResourceTypeID"]);
                        NewSC.ImageResourceName = data.Tables[0].Rows[0]["ImageResourceName"].ToString();
                        NewSC.Highlight = data.Tables[0].Rows[0]["ImageResourceHighlight"].ToString();

                        NewSC.IsImageIncluded = true;
                    }
                    else
                    {
                        NewSC.ImageTypeID = 16;
                        NewSC.ImageTypeName = "SpecialCondition";
                        NewSC.ImageResourceTypeID = 1;
                    }


                    NewSC.GetImages();
                    // Trigger types are loaded for this condition's ID rather than the 0 used on
                    // add.
                    NewSC.GetTriggerTypes(SpecialConditionToEdit.SpecialConditionID);

                    using (EditSpecialConditionWindow Win = new EditSpecialConditionWindow())
                    {
                        Win.ViewModel = NewSC;
                        Win.OwnerForm = ParentForm;
                        Win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;


                        bool? dr = Win.ShowDialog();

                        //Only if the user clicked OK do we proceed
                        if (dr.HasValue && dr == true)
                        {
                            SpecialConditionModel SpecialCondition = new SpecialConditionModel();
                            SpecialCondition.SpecialConditionID = SpecialConditionToEdit.SpecialConditionID;
                            SpecialCondition.SpecialConditionCode = NewSC.SpecialConditionCode;
                            SpecialCondition.SpecialConditionDesc = NewSC.SpecialConditionDesc;
                            // Unlike add, every trigger type in the dialog is passed, whether
                            // checked or not.
                            List<NORDABEX.UMS.Shared.Models.TriggerTypeModel> TriggerTypeList = NewSC.TriggerTypes.Select(o => o.Item).ToList();

                            if (NewSC.IsImageIncluded)
                            {
                                SpecialCondition.ImageModel = new ImageModel();
                                SpecialCondition.ImageModel.SortOrder = 3;

                                SpecialCondition.ImageModel.ImageType = new ImageType();
                                SpecialCondition.ImageModel.ImageType.ImageTypeID = NewSC.ImageTypeID;

                                SpecialCondition.ImageModel.ImageResource = new ImageResource();
                                SpecialCondition.ImageModel.ImageResource.ImageResourceName = NewSC.SelectedImage.ImageResource.ImageResourceName;
                                SpecialCondition.ImageModel.ImageResource.ImageResourceType = new ImageResourceType();
                                SpecialCondition.ImageModel.ImageResource.ImageResourceType.ImageResourceTypeID = NewSC.ImageResourceTypeID;
                                SpecialCondition.ImageModel.ImageResource.ImageResourceHighlight = string.Empty;
                            }

                            if (SpecialCondition.SpecialConditionCode != null && SpecialCondition.SpecialConditionDesc != null)
                            {
                                Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICompany>(CompanyObject =>
                                {
                                    CompanyObject.EditSpecialCondition(AccessManager.CompanyID, SpecialCondition, AccessManager.UserIDNo, (int)FormMode.Edit, TriggerTypeList);

                                });
                            }

                        }

                        Win.OwnerForm = null;

                        Refresh();
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(CustomMessage.Get(ex));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void DoDeleteSpecialCondition()
        {
            // Returns at once if a delete is already running. The finally resets the flag on every
            // path, including exceptions.
            if (IsDeleting) return;
            IsDeleting = true;
            // Starting at Cancel means that only an explicit Yes on either prompt leads to a
            // delete.
            DialogResult userAnswer = DialogResult.Cancel;
            try
            {
                // If customer locations use this condition, the user sees a warning but can still
                // confirm with Yes. A FacadeException from this check is outside the inner
                // handler, so it leaves the method after the flag is reset. The method does not
                // check for a null selection; the delete command's can-execute check requires one.
                if (Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICompany, bool>(CompanyObject => CompanyObject.GetCustomerLocationConditionsExist(SelectedSpecialCondition.SpecialConditionID) == true))
                {
                    userAnswer = MessageBox.Show(Globalization.GetMessage(ClientExceptionName.SpecialCondition_CantDelete_ServiceHasCondition).UMSFormat(ResourceHolder.GetString("SelectedSpecialCondition")), ResourceHolder.GetString("SetupSpecialConditions"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                else
                {
                    userAnswer = MessageBox.Show(Globalization.GetMessage(ClientExceptionName.ConfirmDelete).UMSFormat(ResourceHolder.GetString("SelectedSpecialCondition")), ResourceHolder.GetString("SetupSpecialConditions"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                }

                if (userAnswer == DialogResult.Yes)
                {
                    try
                    {
                        // ShouldBeDeleted chooses between a server delete, sent with the user ID
                        // and followed by a full reload, and a removal from the local list only.
                        if (SelectedSpecialCondition.ShouldBeDeleted())
                        {
                            RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICompany>(CompanyObject =>
                            {
                                CompanyObject.DeleteSpecialCondition(SelectedSpecialCondition.Item, NORDABEXInit.UserIDNo);
                            });
                            Refresh();
                        }
                        else
                        {
                            SpecialConditions.Remove(SelectedSpecialCondition);
                            OnPropertyChanged(() => SpecialConditions);
                        }
                    }
                    catch (FacadeException ex)
                    {
                        // When the server delete fails, the fault is shown and the list is not
                        // reloaded.
                        MessageBox.Show(CustomMessage.Get(ex));
                    }
                }
            }
            finally
            {
                IsDeleting = false;
            }
        }

        public void DoClose()
        {
            if (!CanDoClose())
                return;

            RaiseRequestClose(true);
        }

        private bool CanDoAddSpecialCondition()
        {
            if (PermissionLevel >= NORDABEX.UMS.FWK.UI.AccessPermission.Write)
                return true;
            return false;
        }

        private bool CanDoEditSpecialCondition()
        {
            if (SelectedSpecialCondition != null)
            {
                if (this.PermissionLevel >= NORDABEX.UMS.FWK.UI.AccessPermission.Modify)
                    return true;
                return false;
            }
            return false;
        }

        private bool CanDoDeleteSpecialCondition()
        {
            if (SelectedSpecialCondition != null)
            {
                if (PermissionLevel == NORDABEX.UMS.FWK.UI.AccessPermission.Admin)
                    return true;
                return false;
            }
            return false;
        }

        private bool CanDoClose()
        {
            return true;
        }

        /// <summary>
        /// Raises RequestSelectedItem with the row wrapped in event args. With no subscribers, the
        /// null-conditional call does nothing.
        /// </summary>
        private void OnRequestSelectedItem(SpecialConditionViewModel selectMe)
        {
            RequestSelectedItem?.Invoke(this, new SpecialConditionViewModelEventArgs(selectMe));
        }
    }
}
