/*
 * Wizard form for the data extract tool. It supplies the base WizardForm with a map from each page
 * view model type to the page control that displays it. DataExtractController fills the page
 * models and assigns ViewModel.
 */
using NORDABEX.UMS.Client.DataExtractModule.ViewModels;
using NORDABEX.UMS.Client.Forms.Wizards;
using System.Collections.Generic;
namespace NORDABEX.UMS.Client.DataExtractModule.Forms {
    public class DataExtractForm : WizardForm {
        public DataExtractForm() {
            InitializeComponent();
        }

        /// <summary>
        /// Each entry pairs a view model type with a page type. The four pairs cover the four
        /// models that DataExtractController.Create adds, so every one of those models has a page
        /// control.
        /// </summary>
        protected override IEnumerable<KeyValuePair<System.Type, System.Type>> RegisterPageControlTypesCore() {
            return new List<KeyValuePair<System.Type, System.Type>> {
        new KeyValuePair<System.Type, System.Type>(typeof (DataExtractLimitOptionsPageViewModel),  typeof(DataExtractLimitOptionsPage )),
        new KeyValuePair<System.Type, System.Type>(typeof (DataExtractOptionsPageViewModel),       typeof(DataExtractOptionsPage      )),
        new KeyValuePair<System.Type, System.Type>(typeof (DataExtractFieldSelectionPageViewModel), typeof(DataExtractFieldSelectionPage)),
        new KeyValuePair<System.Type, System.Type>(typeof (DataExtractProcessPageViewModel),       typeof(DataExtractProcessPage      ))
      };
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components is disposed only on an explicit Dispose, not from a finalizer, and only
            // after InitializeComponent has created it.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(705, 489);
            this.Name = "DataExtractForm";
            this.Text = "Data Extract Tool";
            this.ResumeLayout(false);
        }

      #endregion
   }
}
