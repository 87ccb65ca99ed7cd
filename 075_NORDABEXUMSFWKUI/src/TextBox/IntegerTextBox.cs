/*
 * Provides a text box that accepts only whole numbers held as a 64-bit long, filtering keystrokes,
 * formatting bound values and validating the typed text. ProcessCmdKey and the KeyPress handler
 * block most non-numeric input before it reaches Text. ValidateData then checks for blank text,
 * parses the text against MinimumValue and MaximumValue, and, when compare validation is on, calls
 * CompareControls to test it against another control or a fixed value. Each check leaves its
 * outcome in IsValid and MessageKey, and the resource messages have their "~1" and "~2" markers
 * filled in.
 */
using System;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms; 
using System.Data;
using System.Globalization;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;


namespace NORDABEX.UMS.FWK.UI.TextBox
{
	/// Control derived from Windows.Forms.TextBox
	
	public partial class IntegerTextBox : NordabexTextBoxBase, IValidator
	{
		#region private Attributes
		/// <summary>
		/// The bounds default to the full long range. While either bound is still at its default, a
		/// failed check reports message "210" rather than the range message "211".
		/// </summary>
		private long _minValue = Int64.MinValue;
		private long _maxValue = Int64.MaxValue;
		private ValidationCompareOperator _operator;
		private System.Windows.Forms.UserControl _controlToCompare;
		private string _valueToCompare;
		private bool _compareValidation;
		private string ctrlName;
		private bool _allowNegative = true;
		private bool blnAllowLeadingZero;
		CompareValidation objCompareValidation = new CompareValidation();
		/// <summary>
		/// Markers in resource messages: "~1" is replaced by the field name, and "~2" by the range
		/// or the compared value.
		/// </summary>
		private string ctrlPlaceHolder1 = "~1";
		private string ctrlPlaceHolder2 = "~2";
		#endregion

		#region Constructors
		/// <summary>
		/// InitializeComponent hooks the KeyPress and TextChanged handlers, so both constructors
		/// must call it.
		/// </summary>
		public IntegerTextBox(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			TextAlign = HorizontalAlignment.Right;
			blnAllowLeadingZero = false;
		}

		public IntegerTextBox()
		{
			InitializeComponent();
			TextAlign = HorizontalAlignment.Right;
			blnAllowLeadingZero = false;
		}
		#endregion

		#region public members
		/// <summary>
		/// Only a binding on Text is taken; a binding on any other property is ignored and never
		/// attached.
		/// </summary>
		public void SetBinding(Binding bndText)
		{
			if (bndText != null)
			{
				if (bndText.PropertyName.Equals("Text"))
				{
					// Removing the old Text binding first keeps only one binding, and one pair of
					// Format/Parse handlers, on the property at a time.
					if (DataBindings["Text"] != null)
						DataBindings.Remove(DataBindings["Text"]);

					bndText.Format += new ConvertEventHandler(bndText_Format);
					bndText.Parse += new ConvertEventHandler(bndText_Parse);
					DataBindings.Add(bndText);

					// For a DataTable source with rows, the text is loaded at once from the row
					// that is current in this control's BindingContext. IsBinding is true only
					// while that assignment runs.
					if (bndText.DataSource.GetType() == typeof(System.Data.DataTable))
					{
						DataTable dtTable = (DataTable)bndText.DataSource;

						if (dtTable != null && dtTable.Rows.Count > 0)
						{
                            IsBinding = true;
                            Text = ((System.Data.DataRowView)BindingContext[dtTable].Current)[bndText.BindingMemberInfo.BindingField].ToString();
                            IsBinding = false;
                        }
					}
				}
			}
		}

		/// <summary>
		/// Runs the checks in order and stops at the first one that decides the result: disabled,
		/// blank, range, then comparison.
		/// </summary>
		public void ValidateData()
		{
			string strMessageKey = string.Empty;

			// A disabled box always passes and clears any earlier message.
			if (!Enabled)
			{
				IsValid = true;
				MessageKey = "";
				return;
			}

			// Inside a NordabexLblIntTxtGrp the group's caption names the field in messages;
			// otherwise the box's own text is used.
			if (this.Parent.GetType() == typeof(NordabexLblIntTxtGrp))
			{
				UserControl ctrlTextBox = (UserControl)this.Parent;
				ctrlName = objCompareValidation.GetControlCaption(ctrlTextBox);
			}
			else
			{
				ctrlName = base.Text;
			}

			// Blank text (spaces only also count as blank) passes unless IsMandatory is set. In
			// that case message "100" names the field.
			if (!IsMandatory && Text.Trim().Length == 0)
			{
				IsValid = true;
				MessageKey = "";
				return;
			}
			else if (IsMandatory && Text.Trim().Length == 0)
			{
				strMessageKey = ResourceHolder.GetMessage("100");
				strMessageKey = objCompareValidation.GetValidMessage(strMessageKey, ctrlPlaceHolder1, ctrlName);
				IsValid = false;
				MessageKey = strMessageKey;
				return;
			}

			// These are reset before the checks below so that a failure left by a previous call
			// does not remain.
			IsValid = true;
			MessageKey = "";

			// With CausesValidation off, non-blank text passes without being parsed.
			if (CausesValidation)
			{
				IsValid = IsInteger();
				if (!IsValid)
				{
					// Example: with MinimumValue 1, MaximumValue 10 and text "11", message "211"
					// is used and "~2" becomes "1,10". If either bound is still at its long
					// default, "210" is used with no range.
					if (_minValue == Int64.MinValue || _maxValue == Int64.MaxValue)
					{
						strMessageKey = ResourceHolder.GetMessage("210");
						strMessageKey = objCompareValidation.GetValidMessage(strMessageKey, ctrlPlaceHolder1, ctrlName);
						MessageKey = strMessageKey;
					}
					else
					{
						strMessageKey = ResourceHolder.GetMessage("211");
						strMessageKey = objCompareValidation.GetValidMessage(strMessageKey, ctrlPlaceHolder1, ctrlName);
						strMessageKey = objCompareValidation.GetValidMessage(strMessageKey, ctrlPlaceHolder2, (_minValue.ToString() + "," + _maxValue.ToString()));
						MessageKey = strMessageKey;
					}
					return;
				}
				else
				{
					// Comparison runs only after the range check has passed, so the text is known
					// to parse as a long.
					if (_compareValidation)
					{
						CompareControls();
					}
				}
			}
		}
		#endregion

		#region Public Properties
		public System.Windows.Forms.UserControl ControlToCompare
		{
			get { return _controlToCompare; }
			set { _controlToCompare = value; }
		}
		public string ValueToCompare
		{
			get { return _valueToCompare; }
			set { _valueToCompare = value; }
		}
		[System.ComponentModel.DefaultValue(ValidationCompareOperator.None)]
		public ValidationCompareOperator Operator
		{
			get { return _operator; }
			set { _operator = value; }
		}
		[System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
		public bool compareValidation
		{
			get { return _compareValidation; }
			// Turning compare validation on sets the operator to Equal when none is set. Turning
			// it off clears the operator, the compare control and the compare value.
			set
			{
				_compareValidation = value;
				if (_compareValidation == true && _operator == ValidationCompareOperator.None)
				{
					_operator = ValidationCompareOperator.Equal;
				}
				if (_compareValidation == false)
				{
					_operator = ValidationCompareOperator.None;
					_controlToCompare = null;
					_valueToCompare = "";
				}
			}
		}
		public long MinimumValue
		{
			get { return _minValue; }
			set { _minValue = value; }
		}
		public long MaximumValue
		{
			get { return _maxValue; }
			set { _maxValue = value; }
		}
		public bool AllowNegative
		{
			get { return _allowNegative; }
			set
			{
				_allowNegative = value;
				// Switching negatives off lifts a negative minimum to 0. A negative minimum set
				// afterwards is lifted again by IsInteger.
				if (value == false && MinimumValue < 0)
				{
					MinimumValue = 0;
				}
			}
		}
		public bool AllowLeadingZero
		{
			get { return blnAllowLeadingZero; }
			set { blnAllowLeadingZero = value; }
		}
		#endregion

		#region private Methods
		private void TextBox_Validating(object sender, CancelEventArgs e)
		{
			ValidateData();
		}

		/// <summary>
		/// Parses the trimmed text with the invariant culture and tests it against the inclusive
		/// bounds. Format and overflow errors, such as "12a" or a value above Int64.MaxValue, are
		/// caught and give false.
		/// </summary>
		private bool IsInteger()
		{
			try
			{
				if (!_allowNegative && MinimumValue < 0)
				{
					MinimumValue = 0;
				}
				long lngValue = Convert.ToInt64(Text.Trim(), CultureInfo.InvariantCulture);
				if (lngValue >= _minValue && lngValue <= _maxValue)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Returns true when the string parses as a long in the invariant culture. A lone "-" or an
		/// empty string gives false.
		/// </summary>
		private bool IsValidKey(string strText)
		{
			try
			{
				long.Parse(strText.Trim(), CultureInfo.InvariantCulture);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Compares this box's value, as the left operand, with the other control's text or
		/// ValueToCompare, as the right operand, using Operator. It sets IsValid and, on failure,
		/// MessageKey. A compare control takes precedence over ValueToCompare, and nothing is
		/// compared while either side is blank.
		/// </summary>
		private void CompareControls()
		{
			long lngValue1 = 0;
			long lngValue2 = 0;
			string strMessageKey = string.Empty;
			string strCtrlName = string.Empty;
			string controlCaption = string.Empty;
			try
			{
				// Compare validation with neither a control nor a value to compare against is a
				// setup error and throws.
				if (_compareValidation == true && (_controlToCompare == null && _valueToCompare == ""))
				{
					throw (new ArgumentNullException("ControlToCompare or ValueToCompare"));
				}
				if (this.Parent is NordabexLblIntTxtGrp)
				{
					NordabexLblIntTxtGrp ctrlLblIntTxtGrp = (NordabexLblIntTxtGrp)this.Parent;
					strCtrlName = ctrlLblIntTxtGrp.LabelText;
				}
				if (_controlToCompare != null)
				{
					// The other control's text is parsed with TryParse, so non-numeric text there
					// fails the check with a message instead of throwing.
					string txt = objCompareValidation.GetControl(_controlToCompare);
					controlCaption = objCompareValidation.GetControlCaption(_controlToCompare);
					if (txt.Length > 0 && Text.Trim().Length > 0)
					{
						IsValid = long.TryParse(txt, NumberStyles.Integer, CultureInfo.InvariantCulture, out lngValue1);
						lngValue2 = Convert.ToInt64(Text.Trim(), CultureInfo.InvariantCulture);

						if (IsValid)
							IsValid = objCompareValidation.ReturnStatus(lngValue2, lngValue1, _operator);

						if (!IsValid)
						{
							// The message key is the operator's integer value, so each operator
							// has its own message; "~2" is replaced by the other control's
							// caption.
							strMessageKey = ResourceHolder.GetMessage(((int)_operator).ToString());
							strMessageKey = objCompareValidation.GetValidMessage(strMessageKey, ctrlPlaceHolder1, ctrlName);
							strMessageKey = objCompareValidation.GetValidMessage(strMessageKey, ctrlPlaceHolder2, controlCaption);
							MessageKey = strMessageKey;
							return;
						}
					}
				}
				else if (_valueToCompare.Length > 0 && Text.Trim().Length > 0)
				{
					// Unlike the control branch, a non-numeric ValueToCompare throws here, and the
					// catch below rethrows it.
					lngValue1 = Convert.ToInt64(_valueToCompare, CultureInfo.InvariantCulture);
					lngValue2 = Convert.ToInt64(Text.Trim(), CultureInfo.InvariantCulture);

					IsValid = objCompareValidation.ReturnStatus(lngValue2, lngValue1, _operator);
					if (!IsValid)
					{
						strMessageKey = ResourceHolder.GetMessage(((int)_operator).ToString());
						strMessageKey = objCompareValidation.GetValidMessage(strMessageKey, ctrlPlaceHolder1, ctrlName);
						strMessageKey = objCompareValidation.GetValidMessage(strMessageKey, ctrlPlaceHolder2, _valueToCompare);
						MessageKey = strMessageKey;
					}
				}
			}
			catch (Exception ex)
			{
				// A failure is rethrown as a plain Exception that carries the original message and
				// the original's InnerException, not the original exception itself.
				throw (new Exception(ex.Message, ex.InnerException));
			}
		}
		#endregion

		#region Key validation
		/// <summary>
		/// Returning true marks a key as handled, so it never reaches the text; keys passed to base
		/// are processed normally. Keys are compared together with their modifier flags, so
		/// Shift+D1 lies outside D0..D9 and is swallowed.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Inside a DataGrid, Left and Right become Shift+Tab and Tab, so the arrow keys move
			// between cells instead of within the text.
			if (this.Parent is System.Windows.Forms.DataGrid)
			{
				switch (keyData)
				{
				case Keys.Left:
					keyData = Keys.Tab | Keys.Shift;
					return this.ProcessDialogKey(keyData);
				case Keys.Right:
					keyData = Keys.Tab;
					return this.ProcessDialogKey(keyData);
				}
			}

			if ((keyData >= Keys.NumPad0 && keyData <= Keys.NumPad9))
			{
				return base.ProcessCmdKey(ref msg, keyData);
			}
			if ((keyData >= Keys.D0 && keyData <= Keys.D9))
			{
				return base.ProcessCmdKey(ref msg, keyData);
			}
			// The minus keys are allowed only when AllowNegative is set. Where the sign may appear
			// is checked by the KeyPress handler.
			if (AllowNegative)
			{
				if (keyData == Keys.Subtract || keyData == Keys.OemMinus)
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
			}
			if (keyData == Keys.Home || keyData == Keys.End)
			{
				return base.ProcessCmdKey(ref msg, keyData);
			}

			// Editing, clipboard and navigation keys pass through. Pasted text is not filtered
			// here; ValidateData checks it.
			switch (keyData)
			{
				case Keys.Back:
				case Keys.Delete:
				case (Keys.Control | Keys.V):
				case (Keys.Control | Keys.C):
				case (Keys.Control | Keys.Z):
				case (Keys.Control | Keys.X):
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				case Keys.Tab:
				case Keys.Escape:
				case (Keys.Tab | Keys.Shift):
					return base.ProcessCmdKey(ref msg, keyData);
			}

			if ((keyData & Keys.Alt) == Keys.Alt)
			{
				return base.ProcessCmdKey(ref msg, keyData);
			}
			if (keyData == Keys.Enter)
			{
				return base.ProcessCmdKey(ref msg, keyData);
			}

			// Any other key, including letters and punctuation, is swallowed.
			return true;
		}
		#endregion

		#region keypress message
		/// <summary>
		/// Inside a DataGrid, a key message whose WParam is 9 (Tab) is consumed here and not
		/// processed by the text box.
		/// </summary>
		protected override bool ProcessKeyMessage(ref Message m)
		{
			if (Parent is System.Windows.Forms.DataGrid && ((int)m.WParam == 9))
			{
				return true;
			}
			return base.ProcessKeyMessage(ref m);
		}
		#endregion

		#region keypress event

		/// <summary>
		/// Checks only the minus sign. It builds the text as it would look with the selection
		/// replaced by '-' and rejects the key if that is not a valid long. For text "12", a caret
		/// at 0 gives "-12", which is kept, while a caret at 1 gives "1-2", which is rejected.
		/// </summary>
		private void IntegerTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			char cKey = e.KeyChar;
			if (Text.Length > 0)
			{
				if (e.KeyChar == '-')
				{
					// When the whole text is selected, or the box is empty, the check is skipped,
					// so a lone '-' can be typed to start a number.
					if (SelectionLength < TextLength)
					{
						string strTemp1 = Text.Substring(0, this.SelectionStart)+cKey.ToString() + Text.Substring(this.SelectionStart+ this.SelectionLength);
                        if (!IsValidKey(strTemp1))
						{
							e.Handled = true;
						}
					}
				}
			}
		}
		#endregion

		#region binding format and parse event

		/// <summary>
		/// Turns a source value into display text. Null and DBNull become empty; otherwise the
		/// value is reformatted with "g", which drops leading zeros, so "007" shows as "7".
		/// </summary>
		private void bndText_Format(object sender, ConvertEventArgs e)
		{
			if (e.DesiredType == typeof(string))
			{
				if (e.Value == null || e.Value == DBNull.Value)
				{
					e.Value = "";
				}
				else
				{
					if (blnAllowLeadingZero)
					{
						return;
					}
					// A convertible value is reformatted; a value that fails conversion is left
					// unchanged.
					if (IsValid)
					{
						try
						{
							long lngValue = Convert.ToInt64(e.Value.ToString());
							e.Value = lngValue.ToString("g");
						}
						catch
						{
						}
					}
					else
					{
						// While the box is invalid, its own text is shown instead of the source
						// value if that text parses. Otherwise the source value is converted, and
						// a failure here is not caught.
						if (Text != "" && IsValidKey(Text))
						{
							e.Value = Convert.ToInt64(Text).ToString("g");
						}
						else
						{
							e.Value = Convert.ToInt64(e.Value.ToString()).ToString("g");
						}
					}
				}
			}
		}

		/// <summary>
		/// Converts the text back for the data source. Blank text becomes DBNull. For Int16, Int32,
		/// Int64 or Byte targets, the text is parsed with the current culture and stored as a long;
		/// other target types get the text unchanged.
		/// </summary>
		private void bndText_Parse(object sender, ConvertEventArgs e)
		{
			long lngValue;

			if (e.Value == DBNull.Value || e.Value == null || e.Value.ToString().Trim().Length == 0)
			{
				e.Value = DBNull.Value;
			}
			else if (e.DesiredType == Type.GetType("System.Int32") || e.DesiredType == Type.GetType("System.Int64") || e.DesiredType == Type.GetType("System.Int16") || e.DesiredType == Type.GetType("System.Byte"))
			{
				if (e.Value == null || e.Value.ToString().Trim() == "")
				{
					e.Value = DBNull.Value;
				}
				else
				{
					try
					{
						// When leading zeros are allowed, the text is stored as typed, keeping its
						// zeros.
						if (blnAllowLeadingZero == false)
						{
							lngValue = Int64.Parse(e.Value.ToString(), NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture.NumberFormat);
							e.Value = lngValue;
						}
					}
					catch
					{
						// Text that does not parse, or that overflows a long, is stored as DBNull.
						e.Value = DBNull.Value;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Calls NotifyStateChange only for changes made while the control exists and has focus, so
		/// text set while it is unfocused reports no change.
		/// </summary>
		private void IntegerTextBox_TextChanged(object sender, EventArgs e)
		{
            if (this.Created && this.Focused)
            {
                NotifyStateChange();
            }
		}
	}
}
