/*
 * Offers a combo box of either hazard levels or isolation conditions, picked by the text of
 * ComboBoxTag, plus an add button that opens a reused DescriptionCodeForm dialog for entering a
 * new code. LoadData fetches the list through RemoteObjects and records the loaded model type in
 * _hooked. When the dialog's SaveItem fires, _dcf_SaveItem uses _hooked to pick the matching
 * remote save call and then reloads the list. User selections are passed on as
 * SelectedItemChanged.
 */
using System;
using System.ComponentModel;
using System.Linq;

using NORDABEX.UMS.Shared.Models;

using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;


namespace NORDABEX.UMS.Client.Controls.Utility.Maintenance
{
   public partial class CodeDescriptionControl : NordabexUserControl
   {
      #region Properties
      /// <summary>
      /// Setting a non-null tag reloads the list for that tag before the state change is notified;
      /// a null tag leaves the current list in place.
      /// </summary>
      [Bindable(true)]
      [TypeConverter(typeof(StringConverter))]
      [System.ComponentModel.DefaultValue("")]
      public Object ComboBoxTag { 
         get {
            return this.lcgCombo.Tag; 
         }
         set {
            this.lcgCombo.Tag = value;

            if (ComboBoxTag != null) { LoadData(); }

            NotifyStateChange();
         }
      }
      #endregion

      #region Variables
      private DescriptionCodeForm _dcf = null;
      private Type _hooked;
      #endregion

      /// <summary>
      /// Raised only from the combo's SelectionChangeCommitted, with this control as sender.
      /// </summary>
      public event EventHandler SelectedItemChanged;

      private const string CodeDescription = "CodeDescription";
      private void CodeDescriptionControl_DoSelectedItemChanged(object sender, EventArgs e){
         if (SelectedItemChanged != null) { SelectedItemChanged(this, new EventArgs()); }
      }

      /// <summary>
      /// Returns null when nothing is selected or the selected row is not of type T.
      /// </summary>
      public T SelectedItem<T>() where T : class {
         return this.lcgCombo.NordabexCombo.SelectedItem as T;
      }
         
      /// <summary>
      /// Reloads the list first, then selects the row equal to myItem by Equals; no match assigns
      /// null. T must be the model type currently loaded, because the data source is cast to
      /// ModelCollection&lt;T&gt;.
      /// </summary>
      public void SelectItem<T>(T myItem) {
         LoadData();
            
         if (myItem == null) { return; }

         var selectedIndex = (this.lcgCombo.NordabexCombo.DataSource as ModelCollection<T>).Where(x => x.Equals(myItem));
         this.lcgCombo.NordabexCombo.SelectedItem = selectedIndex.FirstOrDefault();
      }

      #region Constructor
      public CodeDescriptionControl() {
         InitializeComponent();

         // ComboBoxTag is still null here, so this first load always takes the isolation-condition
         // branch.
         LoadData();

         _dcf = new DescriptionCodeForm();

         this.btnAdd.ActivityForm = UMSActivity.FRMHAZARDISOLATE;
         this.btnAdd.MinPermission = AccessPermission.Manage;

         this.btnAdd.Click += new EventHandler(btnAdd_Click);
         this.lcgCombo.NordabexCombo.DisplayMember = CodeDescription;
         _dcf.SaveItem += new EventHandler(_dcf_SaveItem);
      }

      /// <summary>
      /// The sender is the dialog's DescriptionCodeViewModel, passed through unchanged by
      /// DescriptionCodeForm. Exceptions thrown here, including those from the remote save, travel
      /// back into the view model's SaveIt, which shows a message and keeps the dialog open.
      /// </summary>
      private void _dcf_SaveItem(object sender, EventArgs e) {
         Type mt = _hooked;

         DescriptionCodeViewModel vm = sender as DescriptionCodeViewModel;
         
         if (vm == null){
            throw new ArgumentException("DescriptionCodeForm SaveItem Sender");
         }
         if (mt == typeof(HazardLevel))
         {
             RemoteObjects.Invoke<IDeviceUtils>(objDeviceUtils => objDeviceUtils.SaveHazardLevel(new HazardLevel { HazardCode = vm.Code, HazardDescription = vm.Description }));
         }
         else if (mt == typeof(IsolationCondition))
         {
            RemoteObjects.Invoke<IDeviceUtils>(objDeviceUtils => objDeviceUtils.SaveIsolationCondition(new IsolationCondition { IsolationCode = vm.Code, IsolationDescription = vm.Description }));
         }
         else { throw new ArgumentException(string.Format("Unexpected Type:{0}", mt.Name)); }
         
         LoadData();
      }

      private void btnAdd_Click(object sender, EventArgs e) {
         if (this.lcgCombo.Enabled) {
            // The dialog caption is the localized string for this control's Name.
            this._dcf.Text = Utils.Globalization.GetString(base.Name.ToString());
            this._dcf.ShowDialog(this.FindForm());
         }
      }
      #endregion

      #region Methods
      /// <summary>
      /// Loads data into the Description Code combo box based on the combo box tag
      /// </summary>
      private void LoadData() {
         // Removing the handler here and re-adding it at the end keeps exactly one subscription,
         // however many times LoadData runs.
         this.lcgCombo.NordabexCombo.SelectionChangeCommitted -= CodeDescriptionControl_DoSelectedItemChanged;
         try {
             // Example: a tag of "HazardLevel" uppercases to "HAZARDLEVEL", which contains
             // "HAZARD", so hazard levels load; any other text, or a null tag, loads isolation
             // conditions.
             if (ComboBoxTag != null && ComboBoxTag.ToString().ToUpper().Contains("HAZARD"))
            {
                // The all-null first row gives the combo an empty choice ahead of the fetched
                // items.
                var hazardLevels = new ModelCollection<HazardLevel>()
                {
                    new HazardLevel()
                    {
                        HazardLevelID = null,
                        HazardCode = null,
                        HazardDescription = null
                    }
                };
                hazardLevels.AddRange(RemoteObjects.Invoke<IDeviceUtils, ModelCollection<HazardLevel>>(objDeviceUtils => objDeviceUtils.GetHazardLevels()));

                _hooked = typeof(HazardLevel);
                this.lcgCombo.NordabexCombo.DataSource = hazardLevels;
            }
            else
            {
                var isolationConditions = new ModelCollection<IsolationCondition>()
                {
                    new IsolationCondition()
                    {
                        IsolationConditionID = null,
                        IsolationCode = null,
                        IsolationDescription = null
                    }
                };
               isolationConditions.AddRange(RemoteObjects.Invoke<IDeviceUtils, ModelCollection<IsolationCondition>>(objDeviceUtils => objDeviceUtils.GetIsolationConditions()));

               _hooked = typeof(IsolationCondition);
               this.lcgCombo.NordabexCombo.DataSource = isolationConditions;
            }
         }
         catch (Exception ex) {
            bool ShouldShow = true;
            // An InvalidOperationException with this message is dropped silently and every other
            // failure is published; in both cases the combo keeps its previous data source.
            if (ex.GetType() == typeof(InvalidOperationException) && ex.Message.Equals("sequence contains no elements", StringComparison.InvariantCultureIgnoreCase))
            {
                ShouldShow = false;
            }

            if (ShouldShow)
            {
                Publisher.Publish(ex);
            }
         }
         this.lcgCombo.NordabexCombo.SelectionChangeCommitted += CodeDescriptionControl_DoSelectedItemChanged;
      }
      #endregion

      #region Specialized Overrides
      /// <summary>
      /// Disabling the combo also stops btnAdd_Click from opening the dialog, because that handler
      /// checks lcgCombo.Enabled.
      /// </summary>
      public override void EnableControl(bool isEnabled) {
         base.EnableControl(isEnabled);
         this.lcgCombo.Enabled = isEnabled;
      }
      #endregion
   }
}
