/*
 * Provides a text box for percentage values held as float; the current culture's percent symbol is
 * stripped before any number is parsed. ProcessCmdKey and the KeyPress handler limit keyboard
 * input to digits, signs and decimal points. ValidateData checks for blank text and the
 * MinimumValue to MaximumValue range, then calls CompareControls when compare validation is on,
 * leaving the outcome in IsValid and MessageKey. SetBinding attaches Format and Parse handlers
 * that show bound numbers in the invariant "n" format and convert the text back.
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
	
	public partial class PercentageTextBox : NordabexTextBoxBase, IValidator
	{
		#region private Attributes
		/// <summary>
		/// The bounds default to the full float range. While either bound is at its default, a
		/// failed check reports message "214" instead of the range message "215".
		/// </summary>
		private float _minValue = Single.MinValue;
		private float _maxValue = Single.MaxValue;
		private ValidationCompareOperator _operator;
		private System.Windows.Forms.UserControl _controlToCompare;
		private string _valueToCompare;
		private bool _compareValidation;
		private string ctrlName;
		private bool _allowNegative = true;
		CompareValidation objCompareValidation = new CompareValidation();
		private string ctrlPlaceHolder1 = "~1";
		private string ctrlPlaceHolder2 = "~2";
		/// <summary>
		/// The current culture's percent symbol, read once in the constructor. Text is parsed with
		/// the invariant culture after this symbol is removed.
		/// </summary>
		private string strPercentage;
		#endregion

		#region Constructors
		public PercentageTextBox(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			strPercentage = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.PercentSymbol;
		}

		public PercentageTextBox()
		{
			InitializeComponent();
			strPercentage = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.PercentSymbol;
		}
		#endregion

		#region public members
		/// <summary>
		/// Follows the same binding rules as the integer box, except that the initial text comes
		/// from the table's first row, not from the BindingContext's current row.
		/// </summary>
		public void SetBinding(Binding bndText)
		{
			if (bndText != null)
			{
				if (bndText.PropertyName.Equals("Text"))
				{
					if (DataBindings["Text"] != null)
						DataBindings.Remove(DataBindings["Text"]);

					bndText.Format += new ConvertEventHandler(bndText_Format);
					bndText.Parse += new ConvertEventHandler(bndText_Parse);
					DataBindings.Add(bndText);

					if (bndText.DataSource.GetType() == typeof(System.Data.DataTable))
					{
						DataTable dtTable = (DataTable)bndText.DataSource;

						if (dtTable != null && dtTable.Rows.Count > 0)
						{
                            IsBinding = true;
                            Text = dtTable.Rows[0][bndText.BindingMemberInfo.BindingField].ToString();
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

			if (!Enabled)
			{
				IsValid = true;
				MessageKey = "";
				return;
			}

			if (this.Parent.GetType() == typeof(NordabexLblPrcTxtGrp))
			{
				UserControl ctrlTextBox = (UserControl)this.Parent;
				ctrlName = objCompareValidation.GetControlCaption(ctrlTextBox);
			}
			else
			{
				ctrlName = base.Text;
			}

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

			IsValid = true;
			MessageKey = "";

			if (CausesValidation)
			{
				IsValid = IsPercentage();
				if (!IsValid)
				{
					if (_minValue == Single.MinValue || _maxValue == Single.MaxValue)
					{
						strMessageKey = ResourceHolder.GetMessage("214");
						strMessageKey = objCompareValidation.GetValidMessage(strMessageKey, ctrlPlaceHolder1, ctrlName);
						MessageKey = strMessageKey;
					}
					else
					{
						strMessageKey = ResourceHolder.GetMessage("215");
						strMessageKey = objCompareValidation.GetValidMessage(strMessageKey, ctrlPlaceHolder1, ctrlName);
						// On a range failure, "~2" becomes "min,max" in each float's default
						// string form, for example "0,100".
						strMessageKey = objCompareValidation.GetValidMessage(strMessageKey, ctrlPlaceHolder2, (_minValue.ToString() + "," + _maxValue.ToString()));
						MessageKey = strMessageKey;
					}
					return;
				}
				else
				{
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
			set
			{
				// Turning compare validation on sets the operator to Equal when none is set.
				// Turning it off clears the operator, the compare control and the compare value.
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
		public float MinimumValue
		{
			get { return _minValue; }
			set { _minValue = value; }
		}
		public float MaximumValue
		{
			get { return _maxValue; }
			set { _maxValue = value; }
		}
		/// <summary>
		/// Only decides whether ProcessCmdKey lets the minus keys through; unlike the integer box,
		/// it does not change MinimumValue.
		/// </summary>
		public bool AllowNegative
		{
			get { return _allowNegative; }
			set { _allowNegative = value; }
		}
		#endregion

		#region private Methods
		private void TextBox_Validating(object sender, CancelEventArgs e)
		{
			ValidateData();
		}

		/// <summary>
		/// Removes the percent symbol and parses with the invariant culture, where "." is the
		/// decimal point and "," a group separator. So "12.5 %" gives 12.5, while "12,5" gives 125.
		/// Any parse failure returns false.
		/// </summary>
		private bool IsPercentage()
		{
			try
			{
				Single sngValue = Convert.ToSingle(Text.Trim().Replace(strPercentage, "").Trim(), CultureInfo.InvariantCulture);
				if (sngValue >= _minValue && sngValue <= _maxValue)
					return true;
				else
					return false;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// The percent symbol is not removed here, so a candidate text that contains it fails to
		/// parse.
		/// </summary>
		private bool IsValidPrcKey(string strText)
		{
			try
			{
               float.Parse(strText.Trim(), CultureInfo.InvariantCulture);
                return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Compares this box's value, as the left operand, with the other control's text or
		/// ValueToCompare, as the right operand. Both are read as decimals after the percent symbol
		/// is removed. A compare control takes precedence, and nothing is compared while either
		/// side is blank.
		/// </summary>
		private void CompareControls()
		{
			decimal lngValue1 = 0;
			decimal lngValue2 = 0;
			string strMessageKey = string.Empty;
			string strCtrlName = string.Empty;
			string controlCaption = string.Empty;
			try
			{
				if (_compareValidation == true && (_controlToCompare == null && _valueToCompare == ""))
				{
					throw (new ArgumentNullException("ControlToCompare or ValueToCompare"));
				}
				// Inside a group, the field name becomes the group's LabelText, replacing the
				// caption that ValidateData set.
				if (this.Parent is NordabexLblPrcTxtGrp)
				{
					ctrlName = ((NordabexLblPrcTxtGrp)this.Parent).LabelText;
				}
				if (_controlToCompare != null)
				{
					string txt = objCompareValidation.GetControl(_controlToCompare);
					controlCaption = objCompareValidation.GetControlCaption(_controlToCompare);
					if (txt.Length > 0 && Text.Trim().Length > 0)
					{
						// TryParse makes non-numeric text in the other control fail the check with
						// a message instead of throwing.
						IsValid = decimal.TryParse(txt.Replace(strPercentage, "").Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out lngValue1);
						lngValue2 = Convert.ToDecimal(Text.Trim().Replace(strPercentage, "").Trim(), CultureInfo.InvariantCulture);

						if (IsValid)
							IsValid = objCompareValidation.ReturnStatus(lngValue2, lngValue1, _operator);

						if (!IsValid)
						{
							// The operator's integer value selects the message, and "~2" is
							// replaced by the other control's caption.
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
					// A non-numeric ValueToCompare throws here, and the catch rethrows it as a
					// plain Exception with the same message.
					lngValue1 = Convert.ToDecimal(_valueToCompare.Replace(strPercentage, "").Trim(), CultureInfo.InvariantCulture);
					lngValue2 = Convert.ToDecimal(Text.Trim().Replace(strPercentage, "").Trim(), CultureInfo.InvariantCulture);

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
				throw (new Exception(ex.Message, ex.InnerException));
			}
		}
		#endregion

		#region Key validation
		/// <summary>
		/// Returning true swallows the key. Keys pressed with Shift, such as Shift+D5, fall outside
		/// the digit ranges and are swallowed.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if ((keyData >= Keys.NumPad0 && keyData <= Keys.NumPad9))
			{
				return base.ProcessCmdKey(ref msg, keyData);
			}
			if ((keyData >= Keys.D0 && keyData <= Keys.D9))
			{
				return base.ProcessCmdKey(ref msg, keyData);
			}
			if (AllowNegative)
			{
				if (keyData == Keys.Subtract || keyData == Keys.OemMinus)
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
			}
			// Both the keypad decimal key and the period key are allowed; the KeyPress handler
			// limits where points may appear.
			if (keyData == Keys.Decimal)
			{
				return base.ProcessCmdKey(ref msg, keyData);
			}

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
				case Keys.OemPeriod:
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

			// Any other key is swallowed. Unlike the integer box, Home and End are not in the
			// list.
			return true;
		}
		#endregion

		/// <summary>
		/// Checks '-' and '.' by building the text with the selection replaced by the key and
		/// rejecting the key if the result is not a float. With "5" and the caret at the end, '.'
		/// gives "5." and is kept, but a second '.' gives "5.." and is rejected.
		/// </summary>
		private void PercentageTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			char cKey = e.KeyChar;
			// When the box is empty the key is not checked, so a leading '-' or '.' can be typed.
			if (Text.Length > 0)
			{
				if (e.KeyChar == '-' || e.KeyChar == '.')
				{
					string strTemp1 = Text.Substring(0, this.SelectionStart) + cKey.ToString() + Text.Substring(this.SelectionStart + this.SelectionLength);
                    if (!IsValidPrcKey(strTemp1))
					{
						e.Handled = true;
					}
				}
				
			}
		}

		#region binding format and parse event

		private void bndText_Format(object sender, ConvertEventArgs e)
		{

			if (e.DesiredType == typeof(string))
			{
				if (e.Value == null || e.Value == DBNull.Value)
				{
					e.Value = "";
					return;
				}
				// A non-null source value is converted to float and shown without a percent
				// symbol.
				float sngValue = Convert.ToSingle(e.Value);
				// The "n" format uses invariant-culture group separators, for example 1234.5 becomes
				// "1,234.50".
				e.Value = sngValue.ToString("n", CultureInfo.InvariantCulture);
			}
		}

		private void bndText_Parse(object sender, ConvertEventArgs e)
		{
			float sngValue;
			// Only Decimal, Single and Double targets are converted; for any other type the text
			// passes through unchanged.
			if (e.DesiredType == Type.GetType("System.Decimal") || e.DesiredType == Type.GetType("System.Single") || e.DesiredType == Type.GetType("System.Double"))
			{
				if (e.Value == null || e.Value.ToString().Trim() == "")
				{
					e.Value = DBNull.Value;
				}
				else
				{					
					// Conversion errors here are not caught. Formatting with "n" and parsing back
					// rounds the value to two decimals, so "12.3456" is stored as 12.35. The value
					// is stored as a float whatever the target type.
					sngValue = Convert.ToSingle(e.Value.ToString().Replace(strPercentage, ""), CultureInfo.InvariantCulture);
					e.Value = Single.Parse(sngValue.ToString("n", CultureInfo.InvariantCulture), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
				}
			}

		}

		#endregion

	}
}
