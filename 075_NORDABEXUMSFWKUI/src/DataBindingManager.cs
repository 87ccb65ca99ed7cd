/*
 * Builds and binds a DataTable to a WinForms form's controls, matching each control to a column by
 * its Name with the first characters removed. SetDataBindings and SetControlBindings bind controls
 * to an existing table or DataView. BuildDataSource and BuildDataTable create the table from the
 * controls instead, adding one typed column per recognised control and binding it. Both paths walk
 * the control tree recursively. They unwrap the Nordabex label-plus-editor group controls to their
 * inner editor, then choose the bound property (Text, SelectedValue, Value or Checked) from the
 * control's exact runtime type. SetDataBinding binds one named property to one named column, and
 * GetDefaultValue supplies column defaults for all of these paths.
 */
using System;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.SDK.Common.Utils;

using NORDABEX.UMS.FWK.UI.RadioButton;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ListBox;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// Stateless helper: every method is static and works only on the control and DataTable passed
    /// in, so callers need no instance.
    /// </summary>
    public class DataBindingManager
    {
        #region Declaration

        #endregion

        #region Constructor

        /// <summary>
        /// Does nothing; all functionality is reached through the static methods.
        /// </summary>
        public DataBindingManager()
        {

        }

        #endregion

        #region Method

        /// <summary>
        /// These shorter overloads forward to the six-argument form. Where they pass a null
        /// dataMember, only a DataTable or DataView source gets bound, because the DataSet branch
        /// needs a non-blank member name. Where they pass a null primaryKey, the key column is left
        /// untouched.
        /// </summary>
        public static void SetDataBindings(object dataSource, IBindableComponent ctl)
        {
            SetDataBindings(dataSource, null, ctl, null, false);
        }

        public static void SetDataBindings(object dataSource, string dataMember, IBindableComponent ctl)
        {
            SetDataBindings(dataSource, dataMember, ctl, null, false);
        }

        public static void SetDataBindings(object dataSource, IBindableComponent ctl, string primaryKey)
        {
            SetDataBindings(dataSource, null, ctl, primaryKey, false);
        }

        public static void SetDataBindings(object dataSource, string dataMember, IBindableComponent ctl, string primaryKey)
        {
            SetDataBindings(dataSource, dataMember, ctl, primaryKey, false);
        }

        public static void SetDataBindings(object dataSource, IBindableComponent ctl, string primaryKey, bool autoIncrement)
        {
            SetDataBindings(dataSource, null, ctl, primaryKey, autoIncrement);
        }

        /// <summary>
        /// Forwards with usePrefix false, so control names are read with only the first three
        /// characters removed.
        /// </summary>
        public static void SetDataBindings(
            object dataSource, string dataMember, IBindableComponent ctl,
            string primaryKey, bool autoIncrement)
        {
            SetDataBindings(dataSource, dataMember, ctl, primaryKey, autoIncrement, false);
        }

        /// <summary>
        /// Resolves dataSource to a single DataTable, binds ctl and its descendants to it, and can
        /// turn primaryKey into an auto-increment column. A null source returns at once. The type
        /// checks use exact type equality, so an instance of a class derived from DataSet,
        /// DataTable or DataView matches no branch, and the call does nothing.
        /// </summary>
        public static void SetDataBindings(
            object dataSource, string dataMember, IBindableComponent ctl,
            string primaryKey, bool autoIncrement, bool usePrefix)
        {
            try
            {
                DataTable dtbSource = null;

                if (dataSource == null)
                {
                    return;
                }

                // A DataSet is used only when a non-blank table name is given. If the set has no
                // table of that name, the indexer yields null, and the dtbSource check below skips
                // all binding.
                if (dataSource.GetType() == typeof(DataSet) && dataMember != null && dataMember.Trim().Length > 0)
                {
                    dtbSource = ((DataSet)dataSource).Tables[dataMember];
                }
                else if (dataSource.GetType() == typeof(DataTable))
                {
                    dtbSource = (DataTable)dataSource;
                }
                else if (dataSource.GetType() == typeof(DataView))
                {
                    // Binding goes to the view's underlying table, not to the view itself, so the
                    // view's sort and row filter are not part of the bindings created here.
                    dtbSource = ((DataView)dataSource).Table;
                }

                // This is still null for unsupported source types or an unknown table name, and
                // then nothing is bound or changed.
                if (dtbSource != null)
                {
                    // Bindings are created before the key column is altered. The key setup below
                    // does not depend on the controls.
                    SetControlBindings(ctl, dtbSource, usePrefix);

                    // The key is only configured when the name refers to an existing column. An
                    // unknown name is ignored silently, and unlike BuildDataSource this method
                    // never adds the column.
                    if (primaryKey != null && dtbSource.Columns.Contains(primaryKey))
                    {
                        if (autoIncrement)
                        {
                            DataColumn dcPrimaryKey = dtbSource.Columns[primaryKey];
                            dcPrimaryKey.Unique = true;
                            dcPrimaryKey.AutoIncrement = true;
                            dcPrimaryKey.AutoIncrementStep = 1;
                            // Requires at least one row, because the seed is read from the key of
                            // the last row. If the last row's key is 42, the seed becomes 43.
                            dcPrimaryKey.AutoIncrementSeed = Convert.ToInt64(dtbSource.Rows[dtbSource.Rows.Count - 1][primaryKey]) + 1;
                            // Commits every pending change in the table, so each row's state
                            // becomes Unchanged, including rows the caller had edited but not yet
                            // accepted.
                            dtbSource.AcceptChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as the one raised when the seed is read from an empty table,
                // is shown as a message box and swallowed. The method simply returns.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Binds ctl, or its descendants, to columns of dtbSource that already exist. A control
        /// whose derived name matches a column is bound and is not searched further, unless its
        /// type is unrecognised. A control with no matching column is treated as a container, and
        /// its children are visited.
        /// </summary>
        public static void SetControlBindings(IBindableComponent ctl, DataTable dtbSource, bool usePrefix)
        {
            try
            {
                // The column name is the control name after the first baseLength characters. For
                // "txtCustomer", 3 characters are removed and the column is "Customer". With
                // usePrefix and a table Prefix of "ord", "txtordCustomer" loses 3 + 3 = 6
                // characters and the column is again "Customer".
                int baseLength = 3;

                if (usePrefix)
                {
                    baseLength += dtbSource.Prefix.Length;
                }

                string ctlName = string.Empty;

                // Both Control and ToolStripItem carry a Name. For any other IBindableComponent,
                // ctlName stays empty, so no column matches, and neither recursion branch below
                // applies either.
                if (ctl is Control)
                {
                    string oriCtlName = ((Control)ctl).Name;

                    // A name shorter than the strip length ends the call here, so the children of
                    // such a control, for example a panel named "p1", are never visited.
                    if (oriCtlName.Length < baseLength)
                    {
                        return;
                    }

                    ctlName = oriCtlName.Substring(baseLength);
                }
                else if (ctl is ToolStripItem)
                {
                    string oriCtlName = ((ToolStripItem)ctl).Name;

                    if (oriCtlName.Length < baseLength)
                    {
                        return;
                    }

                    ctlName = oriCtlName.Substring(baseLength);
                }
                // Only an existing column triggers binding; this method never adds columns.
                if (dtbSource.Columns.Contains(ctlName))
                {
                    // Unique columns keep their own default, since a single shared default would
                    // repeat in every newly added row.
                    if (!dtbSource.Columns[ctlName].Unique)
                    {
                        dtbSource.Columns[ctlName].DefaultValue = GetDefaultValue(dtbSource.Columns[ctlName]);
                    }

                    // The group's name decides the column, but the binding goes on the inner
                    // editor the group exposes. The unwrap is by exact type, so a subclass of a
                    // group is not unwrapped.
                    if (ctl.GetType() == typeof(NordabexLblTxtGrp))
                    {
                        ctl = ((NordabexLblTxtGrp)ctl).NordabexTextBox;
                    }
                    else if (ctl.GetType() == typeof(NordabexLblCurTxtGrp))
                    {
                        ctl = ((NordabexLblCurTxtGrp)ctl).NordabexTextBox;
                    }
                    else if (ctl.GetType() == typeof(NordabexLblDecTxtGrp))
                    {
                        ctl = ((NordabexLblDecTxtGrp)ctl).NordabexTextBox;
                    }
                    else if (ctl.GetType() == typeof(NordabexLblIntTxtGrp))
                    {
                        ctl = ((NordabexLblIntTxtGrp)ctl).NordabexTextBox;
                    }
                    else if (ctl.GetType() == typeof(NordabexLblPrcTxtGrp))
                    {
                        ctl = ((NordabexLblPrcTxtGrp)ctl).NordabexTextBox;
                    }
                    else if (ctl.GetType() == typeof(NordabexLblStrTxtGrp))
                    {
                        ctl = ((NordabexLblStrTxtGrp)ctl).NordabexTextBox;
                    }
                    else if (ctl.GetType() == typeof(NordabexLblCmbGrp))
                    {
                        ctl = ((NordabexLblCmbGrp)ctl).NordabexComboBox;
                    }
                    else if (ctl.GetType() == typeof(NordabexLblComboGrp))
                    {
                        ctl = ((NordabexLblComboGrp)ctl).NordabexCombo;
                    }
                    else if (ctl.GetType() == typeof(NordabexLblDatePicker))
                    {
                        ctl = ((NordabexLblDatePicker)ctl).NordabexDateTimePicker;
                    }
                    else if (ctl.GetType() == typeof(NordabexLblDatePickerControl))
                    {
                        ctl = ((NordabexLblDatePickerControl)ctl).NordabexDatePicker;
                    }

                    // Exact type equality selects the bound property. A subclass of any listed
                    // type falls through to the final else and is treated as a container instead
                    // of being bound.
                    if (ctl.GetType() == typeof(System.Windows.Forms.TextBox))
                    {
                        // The existing binding on the property is removed first, because
                        // ControlBindingsCollection refuses a second binding to a property that is
                        // already bound. Removing it lets this method be called again on the same
                        // form to rebind to a new table.
                        if (ctl.DataBindings["Text"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["Text"]);
                        }
                        ctl.DataBindings.Add("Text", dtbSource, ctlName);
                    }
                    else if (ctl.GetType() == typeof(System.Windows.Forms.ComboBox))
                    {
                        if (ctl.DataBindings["SelectedValue"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["SelectedValue"]);
                        }

                        ctl.DataBindings.Add("SelectedValue", dtbSource, ctlName);
                    }
                    else if (ctl.GetType() == typeof(System.Windows.Forms.DateTimePicker))
                    {
                        if (ctl.DataBindings["Value"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["Value"]);
                        }

                        ctl.DataBindings.Add("Value", dtbSource, ctlName);
                    }
                    else if (ctl.GetType() == typeof(System.Windows.Forms.ListBox))
                    {
                        // SelectedValue is bound only in single-selection mode. In any other mode
                        // nothing is bound, and the list box's children are not visited.
                        if (((System.Windows.Forms.ListBox)ctl).SelectionMode == SelectionMode.One)
                        {
                            if (ctl.DataBindings["SelectedValue"] != null)
                            {
                                ctl.DataBindings.Remove(ctl.DataBindings["SelectedValue"]);
                            }

                            ctl.DataBindings.Add("SelectedValue", dtbSource, ctlName);
                        }
                    }
                    else if (ctl.GetType() == typeof(System.Windows.Forms.CheckBox))
                    {
                        if (ctl.DataBindings["Checked"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["Checked"]);
                        }

                        ctl.DataBindings.Add("Checked", dtbSource, ctlName);
                    }
                    else if (ctl.GetType() == typeof(System.Windows.Forms.RadioButton))
                    {
                        if (ctl.DataBindings["Checked"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["Checked"]);
                        }

                        ctl.DataBindings.Add("Checked", dtbSource, ctlName);
                    }
                    else if (ctl.GetType() == typeof(NordabexTextBox) || ctl.GetType() == typeof(NordabexTextBoxBase))
                    {
                        if (ctl.DataBindings["Text"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["Text"]);
                        }

                        ctl.DataBindings.Add("Text", dtbSource, ctlName);
                    }
                    else if (ctl.GetType() == typeof(StringTextBox))
                    {
                        if (ctl.DataBindings["Text"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["Text"]);
                        }

                        // For these custom editors the Binding object is built here and handed to
                        // the control's own SetBinding method rather than added to DataBindings
                        // directly.
                        Binding newBinding = new Binding("Text", dtbSource, ctlName);
                        ((StringTextBox)ctl).SetBinding(newBinding);
                    }
                    else if (ctl.GetType() == typeof(FWK.UI.Label.NordabexLabel))
                    {
                        if (ctl.DataBindings["Text"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["Text"]);
                        }

                        Binding newBinding = new Binding("Text", dtbSource, ctlName);
                        ((FWK.UI.Label.NordabexLabel)ctl).SetBinding(newBinding);
                    }
                    else if (ctl.GetType() == typeof(IntegerTextBox))
                    {
                        if (ctl.DataBindings["Text"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["Text"]);
                        }

                        Binding newBinding = new Binding("Text", dtbSource, ctlName);
                        ((IntegerTextBox)ctl).SetBinding(newBinding);
                    }
                    else if (ctl.GetType() == typeof(PercentageTextBox))
                    {
                        if (ctl.DataBindings["Text"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["Text"]);
                        }

                        Binding newBinding = new Binding("Text", dtbSource, ctlName);
                        ((PercentageTextBox)ctl).SetBinding(newBinding);
                    }
                    else if (ctl.GetType() == typeof(DecimalTextBox))
                    {
                        if (ctl.DataBindings["Text"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["Text"]);
                        }

                        Binding newBinding = new Binding("Text", dtbSource, ctlName);
                        ((DecimalTextBox)ctl).SetBinding(newBinding);
                    }
                    else if (ctl.GetType() == typeof(CurrencyTextBox))
                    {
                        if (ctl.DataBindings["Text"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["Text"]);
                        }

                        // The currency editor takes its Text binding through SetTextBinding, not
                        // SetBinding.
                        Binding newBinding = new Binding("Text", dtbSource, ctlName);
                        ((CurrencyTextBox)ctl).SetTextBinding(newBinding);
                    }
                    else if (ctl.GetType() == typeof(NordabexCombo) || ctl.GetType() == typeof(NordabexComboBox))
                    {
                        if (ctl.DataBindings["SelectedValue"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["SelectedValue"]);
                        }

                        ctl.DataBindings.Add("SelectedValue", dtbSource, ctlName);
                    }
                    else if (ctl.GetType() == typeof(NordabexDatePicker))
                    {
                        if (ctl.DataBindings["Value"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["Value"]);
                        }

                        // The NordabexDatePicker receives its Value binding through
                        // SetValueBinding rather than DataBindings.Add.
                        Binding newBinding = new Binding("Value", dtbSource, ctlName);
                        ((NordabexDatePicker)ctl).SetValueBinding(newBinding);
                    }
                    else if (ctl.GetType() == typeof(NordabexDateTimePicker))
                    {
                        if (ctl.DataBindings["Value"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["Value"]);
                        }

                        ctl.DataBindings.Add("Value", dtbSource, ctlName);
                    }
                    else if (ctl.GetType() == typeof(NordabexListBox))
                    {
                        if (((NordabexListBox)ctl).SelectionMode == SelectionMode.One)
                        {
                            if (ctl.DataBindings["SelectedValue"] != null)
                            {
                                ctl.DataBindings.Remove(ctl.DataBindings["SelectedValue"]);
                            }

                            ctl.DataBindings.Add("SelectedValue", dtbSource, ctlName);
                        }
                    }
                    else if (ctl.GetType() == typeof(NordabexCheckBox))
                    {
                        if (ctl.DataBindings["Checked"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["Checked"]);
                        }

                        ctl.DataBindings.Add("Checked", dtbSource, ctlName);
                    }
                    else if (ctl.GetType() == typeof(NordabexRadioButton))
                    {
                        if (ctl.DataBindings["Checked"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["Checked"]);
                        }

                        ctl.DataBindings.Add("Checked", dtbSource, ctlName);
                    }
                    else
                    {
                        // A column matched but the type is not an editor this method knows, for
                        // example a panel named "pnlCustomer" when a "Customer" column exists. Its
                        // children are searched instead, so the panel itself stays unbound.
                        if (ctl is Control)
                        {
                            foreach (var childCtl in ((Control)ctl).Controls)
                            {
                                SetControlBindings((Control)childCtl, dtbSource, usePrefix);
                            }
                        }
                        else if (ctl is ToolStripDropDownItem)
                        {
                            // Drop-down menu items are searched too, but only entries that
                            // implement IBindableComponent; separators and other items are
                            // skipped.
                            foreach (var childCtl in ((ToolStripDropDownItem)ctl).DropDownItems)
                            {
                                if (childCtl is IBindableComponent)
                                {
                                    SetControlBindings((IBindableComponent)childCtl, dtbSource, usePrefix);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // No column for this control, so it is treated purely as a container and each
                    // child is tried with the same table and prefix setting.
                    if (ctl is Control)
                    {
                        foreach (var childCtl in ((Control)ctl).Controls)
                        {
                            SetControlBindings((Control)childCtl, dtbSource, usePrefix);
                        }
                    }
                    else if (ctl is ToolStripDropDownItem)
                    {
                        foreach (var childCtl in ((ToolStripDropDownItem)ctl).DropDownItems)
                        {
                            if (childCtl is IBindableComponent)
                            {
                                SetControlBindings((IBindableComponent)childCtl, dtbSource, usePrefix);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Each recursive call has its own handler. A failure on one child shows a message
                // and returns from that child only, and the parent's loop continues with the next
                // sibling.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Binds one named property of ctl to one named column, with no name matching, no recursion
        /// and no type dispatch beyond unwrapping a group control. The custom editors are bound
        /// with DataBindings.Add here, not through their SetBinding methods.
        /// </summary>
        public static void SetDataBinding(
            IBindableComponent ctl, DataTable dtbSource, string propertyName, string dataMember)
        {
            try
            {
                // If the column does not exist, the call does nothing; it never adds columns.
                if (dtbSource.Columns.Contains(dataMember))
                {
                    if (!dtbSource.Columns[dataMember].Unique)
                    {
                        dtbSource.Columns[dataMember].DefaultValue = GetDefaultValue(dtbSource.Columns[dataMember]);
                    }


                    // The same exact-type unwrap as in SetControlBindings, so the given property
                    // is looked up on the inner editor, not on the group container.
                    if (ctl.GetType() == typeof(NordabexLblTxtGrp))
                    {
                        ctl = ((NordabexLblTxtGrp)ctl).NordabexTextBox;
                    }
                    else if (ctl.GetType() == typeof(NordabexLblCurTxtGrp))
                    {
                        ctl = ((NordabexLblCurTxtGrp)ctl).NordabexTextBox;
                    }
                    else if (ctl.GetType() == typeof(NordabexLblDecTxtGrp))
                    {
                        ctl = ((NordabexLblDecTxtGrp)ctl).NordabexTextBox;
                    }
                    else if (ctl.GetType() == typeof(NordabexLblIntTxtGrp))
                    {
                        ctl = ((NordabexLblIntTxtGrp)ctl).NordabexTextBox;
                    }
                    else if (ctl.GetType() == typeof(NordabexLblPrcTxtGrp))
                    {
                        ctl = ((NordabexLblPrcTxtGrp)ctl).NordabexTextBox;
                    }
                    else if (ctl.GetType() == typeof(NordabexLblStrTxtGrp))
                    {
                        ctl = ((NordabexLblStrTxtGrp)ctl).NordabexTextBox;
                    }
                    else if (ctl.GetType() == typeof(NordabexLblCmbGrp))
                    {
                        ctl = ((NordabexLblCmbGrp)ctl).NordabexComboBox;
                    }
                    else if (ctl.GetType() == typeof(NordabexLblComboGrp))
                    {
                        ctl = ((NordabexLblComboGrp)ctl).NordabexCombo;
                    }
                    else if (ctl.GetType() == typeof(NordabexLblDatePicker))
                    {
                        ctl = ((NordabexLblDatePicker)ctl).NordabexDateTimePicker;
                    }
                    else if (ctl.GetType() == typeof(NordabexLblDatePickerControl))
                    {
                        ctl = ((NordabexLblDatePickerControl)ctl).NordabexDatePicker;
                    }

                    // The old binding on this property is replaced, not duplicated, so repeated
                    // calls with the same property are allowed.
                    if (ctl.DataBindings[propertyName] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings[propertyName]);
                    }

                    ctl.DataBindings.Add(propertyName, dtbSource, dataMember);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// These overloads forward with default arguments. Those without a DataTable parameter
        /// start from a new, empty table that the call fills and returns.
        /// </summary>
        public static DataTable BuildDataSource(Control ctl)
        {
            return BuildDataSource(ctl, null, null, false);
        }

        public static DataTable BuildDataSource(Control ctl, string tableName)
        {
            return BuildDataSource(ctl, tableName, null, false);
        }

        public static DataTable BuildDataSource(Control ctl, string tableName, string primaryKey)
        {
            return BuildDataSource(ctl, tableName, primaryKey, false);
        }

        /// <summary>
        /// A fresh DataTable is created here, so every column in the returned table comes from this
        /// call.
        /// </summary>
        public static DataTable BuildDataSource(Control ctl, string tableName, string primaryKey, bool autoIncrement)
        {
            DataTable dtbSource = new DataTable();

            return BuildDataSource(ctl, dtbSource, tableName, primaryKey, autoIncrement);
        }

        public static DataTable BuildDataSource(Control ctl, DataTable dtbDataSource, string tableName)
        {
            return BuildDataSource(ctl, dtbDataSource, tableName, null, false);
        }

        public static DataTable BuildDataSource(
            Control ctl, DataTable dtbDataSource, string tableName, string primaryKey, bool autoIncrement)
        {
            return BuildDataSource(ctl, dtbDataSource, tableName, primaryKey, autoIncrement, false);
        }

        /// <summary>
        /// Prepares dtbDataSource for a form and returns it, the same instance passed in. The order
        /// matters: the Mode column, existing-column defaults and the key column are set up first,
        /// then a row is ensured, then the control columns are added and bound, and finally changes
        /// are accepted.
        /// </summary>
        public static DataTable BuildDataSource(
            Control ctl, DataTable dtbDataSource, string tableName, string primaryKey,
            bool autoIncrement, bool usePrefix)
        {
            try
            {
                // A null tableName leaves the table's current name unchanged.
                if (tableName != null)
                {
                    dtbDataSource.TableName = tableName;
                }

                // The Mode column is added only once, so calling this again on the same table does
                // not duplicate it.
                if (!dtbDataSource.Columns.Contains("Mode"))
                {
                    DataColumn dc = new DataColumn("Mode", typeof(int));
                    dc.DefaultValue = 1;
                    dtbDataSource.Columns.Add(dc);
                }
                
                // Fills in a default for each existing column that has none. This runs before the
                // key column and the control columns are added, so those keep only the defaults
                // set for them in this method and in BuildDataTable.
                foreach (DataColumn ec in dtbDataSource.Columns)
                {
                    if (ec.DefaultValue == System.DBNull.Value)
                    {
                        ec.DefaultValue = GetDefaultValue(ec);
                    }
                }
                
                // A missing key column is added as a long; an existing one keeps its type.
                if (primaryKey != null)
                {
                    if (!dtbDataSource.Columns.Contains(primaryKey))
                    {
                        dtbDataSource.Columns.Add(primaryKey, typeof(long));
                    }

                    // An existing auto-increment column is left as it is. Otherwise numbering
                    // starts at 1 with step 1, so new rows get keys 1, 2, 3. Unlike
                    // SetDataBindings, the seed is not taken from existing rows.
                    if (autoIncrement && !dtbDataSource.Columns[primaryKey].AutoIncrement)
                    {
                        DataColumn dcPrimaryKey = dtbDataSource.Columns[primaryKey];
                        dcPrimaryKey.Unique = true;
                        dcPrimaryKey.AutoIncrement = true;
                        dcPrimaryKey.AutoIncrementStep = 1;
                        dcPrimaryKey.AutoIncrementSeed = 1;
                    }
                }
                
                // Ensures at least one row exists before the bindings are created, so bound
                // controls have a current row to show and edit. An existing row is reused.
                if (dtbDataSource.Rows.Count == 0)
                {
                    DataRow dr = dtbDataSource.NewRow();
                    dtbDataSource.Rows.Add(dr);
                }
                
                // Adds and binds a column for each recognised control that has no column yet.
                BuildDataTable(ctl, dtbDataSource, usePrefix);

                // Marks all rows as Unchanged, so the initial row does not show up as an added row
                // in later change tracking.
                dtbDataSource.AcceptChanges();
            }
            catch (Exception ex)
            {
                // On failure a message is shown, and the table is still returned in whatever state
                // it reached.
                MessageBox.Show(ex.Message);
            }

            return dtbDataSource;
        }
        
        /// <summary>
        /// Creates a typed column for ctl's derived name, or recurses into its children, and binds
        /// the control to it. Unlike SetControlBindings, only Control children are walked, with no
        /// ToolStrip handling, and every recursive call repeats the full name check.
        /// </summary>
        private static void BuildDataTable(Control ctl, DataTable dtbSource, bool usePrefix)
        {
            try
            {
                int baseLength = 3;

                if (usePrefix)
                {
                    baseLength += dtbSource.Prefix.Length;
                }

                if (ctl.Name.Length < baseLength)
                {
                    return;
                }

                // The same name rule as in SetControlBindings: with no prefix, "chkActive" yields
                // the column "Active".
                string ctlName = ctl.Name.Substring(baseLength);

                // An existing column means this control is skipped entirely, neither bound nor
                // searched. If "txtName" and "lblName" both appear, only the first one visited
                // gets the "Name" column; the second is left unbound.
                if (dtbSource.Columns.Contains(ctlName))
                {
                    return;
                }

                DataColumn dc = null;

                // The group is unwrapped after its name has been used, so the column takes the
                // group's name while the type and binding come from the inner editor.
                if (ctl.GetType() == typeof(NordabexLblTxtGrp))
                {
                    ctl = ((NordabexLblTxtGrp)ctl).NordabexTextBox;
                }
                else if (ctl.GetType() == typeof(NordabexLblCurTxtGrp))
                {
                    ctl = ((NordabexLblCurTxtGrp)ctl).NordabexTextBox;
                }
                else if (ctl.GetType() == typeof(NordabexLblDecTxtGrp))
                {
                    ctl = ((NordabexLblDecTxtGrp)ctl).NordabexTextBox;
                }
                else if (ctl.GetType() == typeof(NordabexLblIntTxtGrp))
                {
                    ctl = ((NordabexLblIntTxtGrp)ctl).NordabexTextBox;
                }
                else if (ctl.GetType() == typeof(NordabexLblPrcTxtGrp))
                {
                    ctl = ((NordabexLblPrcTxtGrp)ctl).NordabexTextBox;
                }
                else if (ctl.GetType() == typeof(NordabexLblStrTxtGrp))
                {
                    ctl = ((NordabexLblStrTxtGrp)ctl).NordabexTextBox;
                }
                else if (ctl.GetType() == typeof(NordabexLblCmbGrp))
                {
                    ctl = ((NordabexLblCmbGrp)ctl).NordabexComboBox;
                }
                else if (ctl.GetType() == typeof(NordabexLblComboGrp))
                {
                    ctl = ((NordabexLblComboGrp)ctl).NordabexCombo;
                }
                else if (ctl.GetType() == typeof(NordabexLblDatePicker))
                {
                    ctl = ((NordabexLblDatePicker)ctl).NordabexDateTimePicker;
                }
                else if (ctl.GetType() == typeof(NordabexLblDatePickerControl))
                {
                    ctl = ((NordabexLblDatePickerControl)ctl).NordabexDatePicker;
                }

                 
                // Column type, default and bound property all follow the control's exact type.
                // Text editors get string columns defaulting to empty, and date pickers get
                // DateTime columns defaulting to the current date.
                if (ctl.GetType() == typeof(System.Windows.Forms.TextBox))
                {
                    dc = new DataColumn(ctlName, typeof(string));
                    dc.DefaultValue = string.Empty;
                    dtbSource.Columns.Add(dc);

                    if (ctl.DataBindings["Text"] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings["Text"]);
                    }

                    ctl.DataBindings.Add("Text", dtbSource, ctlName);
                }
                else if (ctl.GetType() == typeof(System.Windows.Forms.ComboBox))
                {
                    // Combo columns are int and get no default here, so the new column starts as
                    // DBNull until a value is selected.
                    dc = new DataColumn(ctlName, typeof(int));
                    dtbSource.Columns.Add(dc);
                    
                    if (ctl.DataBindings["SelectedValue"] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings["SelectedValue"]);
                    }

                    ctl.DataBindings.Add("SelectedValue", dtbSource, ctlName);
                }
                else if (ctl.GetType() == typeof(System.Windows.Forms.DateTimePicker))
                {
                    // DateTime.Today is read once, when the table is built, so new rows added on a
                    // later day still default to the build date.
                    dc = new DataColumn(ctlName, typeof(DateTime));
                    dc.DefaultValue = DateTime.Today;
                    dtbSource.Columns.Add(dc);

                    if (ctl.DataBindings["Value"] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings["Value"]);
                    }

                    ctl.DataBindings.Add("Value", dtbSource, ctlName);
                }
                else if (ctl.GetType() == typeof(System.Windows.Forms.ListBox))
                {
                    if (((System.Windows.Forms.ListBox)ctl).SelectionMode == SelectionMode.One)
                    {
                        dc = new DataColumn(ctlName, typeof(int));
                        dtbSource.Columns.Add(dc);

                        if (ctl.DataBindings["SelectedValue"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["SelectedValue"]);
                        }

                        ctl.DataBindings.Add("SelectedValue", dtbSource, ctlName);
                    }
                }
                else if (ctl.GetType() == typeof(System.Windows.Forms.CheckBox))
                {
                    dc = new DataColumn(ctlName, typeof(bool));
                    // The default is the check box's checked state at build time, so the
                    // designer's initial state becomes each new row's value.
                    dc.DefaultValue = ((System.Windows.Forms.CheckBox)ctl).Checked;
                    dtbSource.Columns.Add(dc);

                    if (ctl.DataBindings["Checked"] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings["Checked"]);
                    }

                    ctl.DataBindings.Add("Checked", dtbSource, ctlName);
                }
                else if (ctl.GetType() == typeof(System.Windows.Forms.RadioButton))
                {
                    dc = new DataColumn(ctlName, typeof(bool));
                    dc.DefaultValue = ((System.Windows.Forms.RadioButton)ctl).Checked;
                    dtbSource.Columns.Add(dc);


                    if (ctl.DataBindings["Checked"] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings["Checked"]);
                    }

                    ctl.DataBindings.Add("Checked", dtbSource, ctlName);
                }
                else if (ctl.GetType() == typeof(NordabexTextBox))
                {
                    dc = new DataColumn(ctlName, typeof(string));
                    dc.DefaultValue = string.Empty;
                    dtbSource.Columns.Add(dc);

                    if (ctl.DataBindings["Text"] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings["Text"]);
                    }

                    ctl.DataBindings.Add("Text", dtbSource, ctlName);
                }
                else if (ctl.GetType() == typeof(NordabexTextBoxBase))
                {
                    dc = new DataColumn(ctlName, typeof(string));
                    dc.DefaultValue = string.Empty;
                    dtbSource.Columns.Add(dc);

                    if (ctl.DataBindings["Text"] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings["Text"]);
                    }

                    ctl.DataBindings.Add("Text", dtbSource, ctlName);
                }
                else if (ctl.GetType() == typeof(CurrencyTextBox))
                {
                    dc = new DataColumn(ctlName, typeof(decimal));
                    dc.DefaultValue = 0.0m;
                    dtbSource.Columns.Add(dc);

                    if (ctl.DataBindings["Text"] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings["Text"]);
                    }

                    // The decimal column is bound through the currency editor's SetTextBinding, as
                    // in SetControlBindings.
                    Binding newBinding = new Binding("Text", dtbSource, ctlName);
                    ((CurrencyTextBox)ctl).SetTextBinding(newBinding);
                }
                else if (ctl.GetType() == typeof(DecimalTextBox))
                {
                    dc = new DataColumn(ctlName, typeof(decimal));
                    dc.DefaultValue = 0.0m;
                    dtbSource.Columns.Add(dc);

                    if (ctl.DataBindings["Text"] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings["Text"]);
                    }

                    Binding newBinding = new Binding("Text", dtbSource, ctlName);
                    ((DecimalTextBox)ctl).SetBinding(newBinding);
                }
                else if (ctl.GetType() == typeof(IntegerTextBox))
                {
                    // With leading zeros allowed, the column is a string, so "007" is stored as
                    // typed; a long column would hold 7.
                    if (((IntegerTextBox)ctl).AllowLeadingZero)
                    {
                        dc = new DataColumn(ctlName, typeof(string));
                    }
                    else
                    {
                        dc = new DataColumn(ctlName, typeof(long));
                    }

                    // The same 0 default is assigned whether the column was created as a string or
                    // a long.
                    dc.DefaultValue = 0;
                    dtbSource.Columns.Add(dc);

                    if (ctl.DataBindings["Text"] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings["Text"]);
                    }

                    Binding newBinding = new Binding("Text", dtbSource, ctlName);
                    ((IntegerTextBox)ctl).SetBinding(newBinding);
                }
                else if (ctl.GetType() == typeof(PercentageTextBox))
                {
                    // Percentages are stored as float with a default of 0, unlike the decimal
                    // columns used for currency and decimal editors.
                    dc = new DataColumn(ctlName, typeof(float));
                    dc.DefaultValue = 0f;
                    dtbSource.Columns.Add(dc);

                    if (ctl.DataBindings["Text"] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings["Text"]);
                    }

                    Binding newBinding = new Binding("Text", dtbSource, ctlName);
                    ((PercentageTextBox)ctl).SetBinding(newBinding);
                }
                else if (ctl.GetType() == typeof(StringTextBox))
                {
                    dc = new DataColumn(ctlName, typeof(string));
                    dc.DefaultValue = string.Empty;
                    dtbSource.Columns.Add(dc);

                    if (ctl.DataBindings["Text"] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings["Text"]);
                    }

                    Binding newBinding = new Binding("Text", dtbSource, ctlName);
                    ((StringTextBox)ctl).SetBinding(newBinding);
                }
                else if (ctl.GetType() == typeof(NordabexComboBox))
                {
                    // NordabexComboBox and NordabexCombo both get int columns with no default,
                    // bound through SelectedValue.
                    dc = new DataColumn(ctlName, typeof(int));
                    dtbSource.Columns.Add(dc);

                    if (ctl.DataBindings["SelectedValue"] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings["SelectedValue"]);
                    }

                    ctl.DataBindings.Add("SelectedValue", dtbSource, ctlName);
                }
                else if (ctl.GetType() == typeof(NordabexCombo))
                {
                    dc = new DataColumn(ctlName, typeof(int));
                    dtbSource.Columns.Add(dc);

                    if (ctl.DataBindings["SelectedValue"] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings["SelectedValue"]);
                    }

                    ctl.DataBindings.Add("SelectedValue", dtbSource, ctlName);
                }
                else if (ctl.GetType() == typeof(NordabexDatePicker))
                {
                    dc = new DataColumn(ctlName, typeof(DateTime));
                    dc.DefaultValue = DateTime.Today;
                    dtbSource.Columns.Add(dc);

                    if (ctl.DataBindings["Value"] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings["Value"]);
                    }

                    Binding newBinding = new Binding("Value", dtbSource, ctlName);
                    ((NordabexDatePicker)ctl).SetValueBinding(newBinding);
                }
                else if (ctl.GetType() == typeof(NordabexDateTimePicker))
                {
                    dc = new DataColumn(ctlName, typeof(DateTime));
                    dc.DefaultValue = DateTime.Today;
                    dtbSource.Columns.Add(dc);

                    if (ctl.DataBindings["Value"] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings["Value"]);
                    }

                    ctl.DataBindings.Add("Value", dtbSource, ctlName);
                }
                else if (ctl.GetType() == typeof(NordabexListBox))
                {
                    // As with the standard list box, no column is created unless the control is in
                    // single-selection mode, and its children are not visited.
                    if (((NordabexListBox)ctl).SelectionMode == SelectionMode.One)
                    {
                        dc = new DataColumn(ctlName, typeof(int));
                        dtbSource.Columns.Add(dc);

                        if (ctl.DataBindings["SelectedValue"] != null)
                        {
                            ctl.DataBindings.Remove(ctl.DataBindings["SelectedValue"]);
                        }

                        ctl.DataBindings.Add("SelectedValue", dtbSource, ctlName);
                    }
                }
                else if (ctl.GetType() == typeof(NordabexCheckBox))
                {
                    dc = new DataColumn(ctlName, typeof(bool));
                    dc.DefaultValue = ((NordabexCheckBox)ctl).Checked;
                    dtbSource.Columns.Add(dc);

                    if (ctl.DataBindings["Checked"] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings["Checked"]);
                    }

                    ctl.DataBindings.Add("Checked", dtbSource, ctlName);
                }
                else if (ctl.GetType() == typeof(NordabexRadioButton))
                {
                    dc = new DataColumn(ctlName, typeof(bool));
                    dc.DefaultValue = ((NordabexRadioButton)ctl).Checked;
                    dtbSource.Columns.Add(dc);

                    if (ctl.DataBindings["Checked"] != null)
                    {
                        ctl.DataBindings.Remove(ctl.DataBindings["Checked"]);
                    }

                    ctl.DataBindings.Add("Checked", dtbSource, ctlName);
                }
                else
                {
                    // An unrecognised control, such as a panel or group box, adds no column of its
                    // own; its children are processed instead. Each child is cast to Control.
                    foreach (var childCtl in ctl.Controls)
                    {
                        BuildDataTable((Control)childCtl, dtbSource, usePrefix);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are shown per control. Because each recursive call catches its own
                // exceptions, one bad child does not stop its siblings from being processed.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Every default that this class computes goes through DataUtils.GetDefaultValue, so
        /// changing that one call changes the defaults on all code paths.
        /// </summary>
        public static object GetDefaultValue(DataColumn dc)
        {
            return DataUtils.GetDefaultValue(dc);
        }

        #endregion
    }
}
