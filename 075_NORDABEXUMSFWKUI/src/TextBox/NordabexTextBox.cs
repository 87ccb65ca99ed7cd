/*
 * Implements a Windows Forms text box that screens, validates and formats input according to a
 * chosen value type: string, integer, decimal, currency, percentage or date. Screening happens in
 * two stages. ProcessCmdKey consumes key-down messages a type does not accept, then the KeyPress
 * handler tests the text as it would read after the character, using IsDecimal against the
 * Precision and Scale limits. Format rewrites the text in culture-specific numeric form on
 * Validated, and on text changes while the box is unfocused. Enabled and ReadOnly are shadowed, so
 * disabling the box sets base.ReadOnly and clears TabStop rather than disabling the base control.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using Microsoft.VisualBasic;
namespace NORDABEX.UMS.FWK.UI.TextBox
{
	/// <summary>
	/// TextBox class that extends the Windows Forms TextBox control class.
	/// This class implements a TextBox with different types of validations.
	/// </summary>
	public class NordabexTextBox : System.Windows.Forms.TextBox
	{
		#region declaration area

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private int intOldSel = 1;
		private int intOldSelLen = 0;
		private bool blnIsChanged = false;
		private bool _allowNegative;
		private bool _allowCurrencySymbol;
		/// <summary>
		/// Selected numeric mode; ProcessCmdKey, KeyPress, Validated and Format all branch on it.
		/// </summary>
		private DataType valueType;
		/// <summary>
		/// While true, focused text changes are not reported to SetupClass.
		/// </summary>
		private bool blnViewEnabled;
		private bool textValueChnaged;
		/// <summary>
		/// Digits allowed after the decimal separator. IsDecimal allows Precision minus Scale
		/// digits before it.
		/// </summary>
		private byte _scale;
		private byte _precision;

		/// <summary>
		/// Fraction digits for Currency; Format applies it when it differs from 2.
		/// </summary>
		private int intCurrencyDecimalDigits = 2;

		private bool blnReadOnly;

		private bool blnEnabled;

		/// <summary>
		/// Applies only to the String type; when true, KeyPress drops character codes 27–31, 91–94,
		/// 96 and 123–126.
		/// </summary>
		public bool BlockSpecialCharacters = true;

		/// <summary>
		/// When true, ProcessCmdKey turns Return into Tab navigation.
		/// </summary>
		private bool blnProcessEnterAsTab;

		#endregion

		#region Property area

		public int CurrencyDecimalDigits
		{
			get { return this.intCurrencyDecimalDigits; }
			// With currency enabled, the integer-digit budget is kept while Scale is replaced.
			// Example: precision 12, scale 2, value 3 gives precision 12-2+3 = 13 and scale 3,
			// leaving 10 integer digits.
			set
			{
				this.intCurrencyDecimalDigits = value;
				if(_allowCurrencySymbol)
				{
					this._precision = (byte) (this._precision - this._scale + value);
					this._scale = (byte) value;
				}
				
			}
		}

		public byte Precision
		{
			get { return this._precision; }
			set { this._precision = value; }
		}

		public byte Scale
		{
			get { return this._scale; }
			set { this._scale = value; }
		}

		public bool ViewEnabled
		{
			get {return this.blnViewEnabled; }
			set {this.blnViewEnabled = value; }
		}

		[Browsable(false)]
		[DefaultValue(true)]
		[Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
		public bool ProcessEnterAsTab
		{
			get { return this.blnProcessEnterAsTab; }
			set { this.blnProcessEnterAsTab = value; }
		}

		#endregion

		#region Class Constructor

		/// <summary>
		/// Initializes a new instance of the NordabexTextBox class, with the default properties.
		/// </summary>
		public NordabexTextBox() 
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Defaults of precision 15 and scale 5 allow 10 integer digits and 5 fraction digits.
			this._scale = 5;
			this._precision = 15;
			// Seeds the shadow flags from the base control so the Enabled and ReadOnly setters
			// start from its real state.
			this.blnReadOnly = base.ReadOnly;
			this.blnEnabled = base.Enabled;

			this.blnProcessEnterAsTab = true;
		}

		public NordabexTextBox(System.ComponentModel.IContainer container) : this()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
		}

		#endregion

		#region Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer support code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// NordabexTextBox
			// 
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NordabexTextBox_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NordabexTextBox_KeyPress);
			this.Validated += new System.EventHandler(this.NordabexTextBox_Validated);
			this.TextChanged += new System.EventHandler(this.NordabexTextBox_TextChanged);
			this.MouseEnter += new System.EventHandler(this.NordabexTextBox_MouseEnter);
			this.Leave += new System.EventHandler(this.NordabexTextBox_Leave);
			this.MouseLeave += new System.EventHandler(this.NordabexTextBox_MouseLeave);
			this.Enter += new System.EventHandler(this.NordabexTextBox_Enter);
			this.GotFocus += new EventHandler(NordabexTextBox_GotFocus);
		}
		#endregion

		#region Event Procedures

		/// <summary>
		/// A focused change is either ignored (ViewEnabled), absorbed (blnIsChanged set), or
		/// recorded and passed to SetupClass. An unfocused change, such as setting Text from code,
		/// is reformatted instead.
		/// </summary>
		private void NordabexTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if(this.Created)
			{
				if(this.Focused)
				{
					if(blnViewEnabled)
						return;//exits
					// blnIsChanged absorbs one change: the edit is still marked in
					// textValueChnaged, but SetupClass is not called.
					if(blnIsChanged)
					{
						blnIsChanged = false;
						textValueChnaged = true;
						return;//exits
					}
				
					this.textValueChnaged = true;
					SetupClass.FormControlsStateChange(sender, e, this);
				}
				else//not focused
				{
					// Setting Text inside Format raises TextChanged again on the same unfocused
					// path.
					if(Text.Trim().Length > 0)
						Format(sender, e);
				}
			}

			// Clearing here means the absorb flag never survives past a single TextChanged,
			// whichever branch ran.
			blnIsChanged = false;
						
		}

		private void NordabexTextBox_MouseEnter(object sender, System.EventArgs e)
		{
		}

		private void NordabexTextBox_MouseLeave(object sender, System.EventArgs e)
		{
		}
	
		private void NordabexTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.intOldSel = this.SelectionStart;
			this.intOldSelLen = this.SelectionLength;
		}

		/// <summary>
		/// Every character counts as input, so the box receives all keys and ProcessCmdKey alone
		/// decides which are consumed.
		/// </summary>
		protected override bool IsInputChar(char charCode)
		{
			return true;
		}
		
		private void NordabexTextBox_Enter(object sender, System.EventArgs e)
		{
			if(this.Created)
			{
				SetupClass.SetMessage(sender, true);
			}
		}

		/// <summary>
		/// OnLeave suppresses this handler while ReadOnly is true, so SetMessage(false) runs only
		/// for editable boxes.
		/// </summary>
		private void NordabexTextBox_Leave(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			if(this.Created)
			{
				SetupClass.SetMessage(sender, false);
			} 
			
			this.Cursor = Cursors.Default;
		}
		#endregion

		/// <summary>
		/// Choosing a numeric type right-aligns the text. Currency also adjusts Precision and
		/// Scale.
		/// </summary>
		[Category("Validation"), DefaultValue(DataType.String), RefreshProperties(RefreshProperties.All)]
		public DataType ValueType
		{
			get{return this.valueType;}
			set{
				this.valueType = value;
				switch(value)
				{
					case DataType.String:
						break;
					case DataType.Currency:
						this._allowCurrencySymbol = true;
						// Example with the defaults: precision 15-5+2 = 12 and scale 2, so the 10
						// integer digits are kept.
						this._precision = (byte) (this._precision - this._scale + (byte) this.intCurrencyDecimalDigits);
						this._scale = (byte) this.intCurrencyDecimalDigits;
						this.TextAlign = HorizontalAlignment.Right;
						break;
					case DataType.Decimal:
						this.TextAlign = HorizontalAlignment.Right;
						break;
					case DataType.Integer:
						this.TextAlign = HorizontalAlignment.Right;
						break;
					case DataType.Percentage:
						this.TextAlign = HorizontalAlignment.Right;
						break;
					case DataType.Date:
						break;
					default:
						break;
				}
			}
		}

		[Category("Validation"), DefaultValue(false)]
		public bool AllowNegative
		{
			get
			{
				return this._allowNegative;
			}
			set
			{
				this._allowNegative = value;
			}
		}

		/// <summary>
		/// Returning true consumes the key, so neither KeyDown nor KeyPress sees it. Calling base
		/// lets normal processing continue. keyData carries modifiers, so Shift+D1 lies outside the
		/// D0–D9 range and is consumed in numeric modes.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) 
		{
			if(keyData==Keys.Return)//Enters as Tabs
			{
				// ProcessDialogKey(Tab) moves focus to the next control instead of inserting a
				// newline.
				if(blnProcessEnterAsTab)
				{
					keyData = Keys.Tab;
					return ProcessDialogKey(keyData);
				}
				
				return base.ProcessCmdKey(ref msg, keyData);
			}

			if(keyData==((Keys)((Keys.LButton | Keys.Back) | Keys.Shift)) || keyData==Keys.Tab
				) return base.ProcessCmdKey(ref msg, keyData);

			// Alt with the listed letters always passes, so menu and label mnemonics still work
			// inside numeric boxes.
			if(keyData==((Keys)((Keys.A | Keys.Alt))) ||
				keyData==((Keys)((Keys.B | Keys.Alt))) ||
				keyData==((Keys)((Keys.C | Keys.Alt))) ||
				keyData==((Keys)((Keys.D | Keys.Alt))) ||
				keyData==((Keys)((Keys.E | Keys.Alt))) ||
				keyData==((Keys)((Keys.F | Keys.Alt))) ||
				keyData==((Keys)((Keys.G | Keys.Alt))) ||
				keyData==((Keys)((Keys.H | Keys.Alt))) ||
				keyData==((Keys)((Keys.I | Keys.Alt))) ||
				keyData==((Keys)((Keys.J | Keys.Alt))) ||
				keyData==((Keys)((Keys.K | Keys.Alt))) ||
				keyData==((Keys)((Keys.L | Keys.Alt))) ||
				keyData==((Keys)((Keys.M | Keys.Alt))) ||
				keyData==((Keys)((Keys.N | Keys.Alt))) ||
				keyData==((Keys)((Keys.O | Keys.Alt))) ||
				keyData==((Keys)((Keys.P | Keys.Alt))) ||
				keyData==((Keys)((Keys.Q | Keys.Alt))) ||
				keyData==((Keys)((Keys.R | Keys.Alt))) ||
				keyData==((Keys)((Keys.S | Keys.Alt))) ||
				keyData==((Keys)((Keys.T | Keys.Alt))) ||
				keyData==((Keys)((Keys.U | Keys.Alt))) ||
				keyData==((Keys)((Keys.V | Keys.Alt))) ||
				keyData==((Keys)((Keys.X | Keys.Alt))) ||
				keyData==((Keys)((Keys.Y | Keys.Alt))) ||
				keyData==((Keys)((Keys.Z | Keys.Alt))) 
				)
			{
				return base.ProcessCmdKey(ref msg, keyData);
			}

			#region Integer Key Management


			// In Integer mode only digits, a minus sign when AllowNegative is set, and the editing
			// and navigation keys in the switch below pass.
			if(this.valueType==DataType.Integer || this.valueType==DataType.Integer)
			{
				if((int)keyData>=(int)Keys.NumPad0 && (int)keyData<=(int)Keys.NumPad9)
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
				else if((int)keyData>=(int)Keys.D0 && (int)keyData<=(int)Keys.D9 )
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
				else 
					if(AllowNegative && (keyData==Keys.Subtract || keyData==Keys.OemMinus) )
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
				else
				{
					switch(keyData)
					{
						case Keys.Back:
						case Keys.Delete:
						case Keys.Control | Keys.V:
						case Keys.Control | Keys.C:
						case Keys.Control | Keys.Z :
						case Keys.Control | Keys.X       :
						case Keys.Left   :
						case Keys.Right  :
						case Keys.Up     :
						case Keys.Down   :
						case Keys.Escape :
						case Keys.MButton| Keys.Space| Keys.Shift       :
						case Keys.Home   :
						case Keys.End    :
						case Keys.LButton| Keys.RButton| Keys.Space| Keys.Shift      :
							return base.ProcessCmdKey(ref msg, keyData);
						default          :
							break;
					}

					// Every other key, including both decimal-point keys, is consumed in Integer
					// mode.
					return true;
				}
			}
			#endregion

			#region Decimal Key Management


			// Decimal mode also accepts the numpad decimal key, OemPeriod and, when the currency
			// flag is set, the listed currency key combination.
			if(valueType==DataType.Decimal)
			{
				if((int)keyData>=(int)Keys.NumPad0 && (int)keyData<=(int)Keys.NumPad9)
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
				else if((int)keyData>=(int)Keys.D0 && (int)keyData<=(int)Keys.D9 )
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
					else if(AllowNegative && (keyData==Keys.Subtract || keyData==Keys.OemMinus) )
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
				else if(keyData==Keys.Decimal)
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
				else if((this._allowCurrencySymbol) && (keyData==((Keys)(Keys.MButton | Keys.ShiftKey | Keys.Space | Keys.Shift))  || keyData==Keys.D4))
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
				else
				{
					switch(keyData)
					{
						case Keys.Back:
						case Keys.Delete:
						case Keys.Control | Keys.V:
						case Keys.Control | Keys.C:
						case Keys.Control | Keys.Z :
						case Keys.Control | Keys.X       :
						case Keys.Left   :
						case Keys.Right  :
						case Keys.Up     :
						case Keys.Down   :
						case Keys.OemPeriod:
						case Keys.Escape :
						case Keys.MButton| Keys.Space| Keys.Shift       :
						case Keys.Home   :
						case Keys.End    :
						case Keys.LButton| Keys.RButton| Keys.Space| Keys.Shift      :
							return base.ProcessCmdKey(ref msg, keyData);
						default          :
							break;
					}
					return true;
				}
			}
			#endregion

			#region currency Key Management


			// Currency mode accepts the same keys as Decimal except the extra currency-symbol
			// combination.
			if(valueType==DataType.Currency)
			{
				if((int)keyData>=(int)Keys.NumPad0 && (int)keyData<=(int)Keys.NumPad9)
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
				else if((int)keyData>=(int)Keys.D0 && (int)keyData<=(int)Keys.D9 )
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
			
				else if(AllowNegative && (keyData==Keys.Subtract || keyData==Keys.OemMinus) )
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
				else if(keyData==Keys.Decimal)
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
				else 
				{
					switch(keyData)
					{
						case Keys.Back:
						case Keys.Delete:
						case Keys.Control | Keys.V:
						case Keys.Control | Keys.C:
						case Keys.Control | Keys.Z :
						case Keys.Control | Keys.X       :
						case Keys.Left   :
						case Keys.Right  :
						case Keys.Up     :
						case Keys.Down   :
						case Keys.OemPeriod:
						case Keys.Escape :
						case Keys.MButton| Keys.Space| Keys.Shift       :
						case Keys.Home   :
						case Keys.End    :
						case Keys.LButton| Keys.RButton| Keys.Space| Keys.Shift      :
							return base.ProcessCmdKey(ref msg, keyData);
						default          :
							break;
					}
					return true;
				}
			}
			#endregion

			#region percentage Key Management


			// Percentage uses the same key set as Currency; range and digit limits are left to
			// KeyPress.
			if(valueType==DataType.Percentage)
			{
				if((int)keyData>=(int)Keys.NumPad0 && (int)keyData<=(int)Keys.NumPad9)
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
				else if((int)keyData>=(int)Keys.D0 && (int)keyData<=(int)Keys.D9 )
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
			
				else if(AllowNegative && (keyData==Keys.Subtract || keyData==Keys.OemMinus) )
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
				else if(keyData==Keys.Decimal)
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
				else 
				{
					switch(keyData)
					{
						case Keys.Back:
						case Keys.Delete:
						case Keys.Control | Keys.V:
						case Keys.Control | Keys.C:
						case Keys.Control | Keys.Z :
						case Keys.Control | Keys.X       :
						case Keys.Left   :
						case Keys.Right  :
						case Keys.Up     :
						case Keys.Down   :
						case Keys.OemPeriod:
						case Keys.Escape :
						case Keys.MButton| Keys.Space| Keys.Shift       :
						case Keys.Home   :
						case Keys.End    :
						case Keys.LButton| Keys.RButton| Keys.Space| Keys.Shift      :
							return base.ProcessCmdKey(ref msg, keyData);
						default          :
							break;
					}
					return true;
				}
			}
			#endregion

			#region string Key Management


			// String mode passes every key; character filtering for strings happens in KeyPress.
			if(valueType==DataType.String)
			{
				return base.ProcessCmdKey(ref msg, keyData);
			}

			#endregion

			// Any other value type, such as Date, reaches here, so every key not passed above is
			// consumed.
			return true;
		}
		private void NordabexTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char keyCode = e.KeyChar;

			// Backspace is let through before strText is built, since inserting it as a character
			// would give a meaningless test string.
			if(e.KeyChar == (char) Keys.Back)
			{
				return;
			}
				
			// Builds the prospective text by putting the character in place of the current
			// selection. Example: text "12", caret at 0, key '-' gives "-12".
			string strText = this.Text.Substring(0,this.SelectionStart) + keyCode.ToString() + this.Text.Substring(this.SelectionStart + this.SelectionLength);
				
			if(this.valueType == DataType.String)
			{
				if(BlockSpecialCharacters)
				{
					if(e.KeyChar >=27 && e.KeyChar <= 31)
					{
						e.Handled = true;
						return;
					}
					else if(e.KeyChar >=91 && e.KeyChar <= 94)
					{
						e.Handled = true;
						return;
					}
					else if(e.KeyChar == 96)
					{
						e.Handled = true;
						return;
					}
					else if(e.KeyChar >=123 && e.KeyChar <= 126)
					{
						e.Handled = true;
						return;
					}			
				}
			}
			else if((this.valueType == DataType.Decimal) || (this.valueType == DataType.Currency) || (this.valueType == DataType.Percentage))
			{
				// The test is skipped for control characters, for an empty box and when the whole
				// text is selected, so a fresh entry after GotFocus's SelectAll is never blocked
				// here.
				if((!char.IsControl(e.KeyChar)) && (this.Text.Length > 0) && (this.SelectionLength != this.TextLength) && (!this.IsDecimal(strText)))
				{
					e.Handled = true;
					Interaction.Beep();
					return;
				}
			}
			else if(this.valueType == DataType.Integer)
			{
				// Only the minus key is re-checked in Integer mode: "-12" parses, but "12-" does
				// not, so a trailing minus is dropped silently.
				if(this.Text.Length > 0 && e.KeyChar == Convert.ToChar("-") && (!this.IsValidIntegerKey(strText)))
				{
					e.Handled = true;
				}
			}
		}
		/// <summary>
		/// Parses with invariant culture; trimming lets surrounding spaces pass.
		/// </summary>
		private bool IsValidIntegerKey(string strText)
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
		private bool IsValidPercentageKey(string strText)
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
		/// Parses the prospective text, then counts integer and non-zero-trailing fraction digits
		/// against Precision and Scale. Any parse failure returns false, so KeyPress beeps and
		/// drops the key.
		/// </summary>
		private bool IsDecimal(string strText)
		{
			try
			{
				int totalDigitsInt = 0;
				int decimalDigits = 0;
				System.Globalization.NumberFormatInfo objNumberFormatInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
				string decimalSeparator = objNumberFormatInfo.NumberDecimalSeparator;
				decimal price = new decimal(0, 0, 0, false, 1);

				// Currency style accepts the culture's currency symbol; Number style accepts sign,
				// thousands separators and one decimal separator.
				if(this._allowCurrencySymbol)
					price = decimal.Parse(strText, System.Globalization.NumberStyles.Currency, objNumberFormatInfo);
				else
					price = decimal.Parse(strText, System.Globalization.NumberStyles.Number, objNumberFormatInfo);

				// Re-rendering drops the symbol and group separators, leaving only sign, digits
				// and the separator to count. The sign counts toward the integer length.
				strText = price.ToString();

				int i = strText.IndexOf(decimalSeparator);

				if(i.Equals(-1))
				{
					totalDigitsInt = strText.Trim().Length;
					// Auto-inserts the separator when typing at the end would exceed the integer
					// limit. Example with precision 15, scale 5: "1234567890" plus '1' gives 11
					// digits, so Text becomes "1234567890." and the typed digit lands after it.
					if((totalDigitsInt == (this._precision - this._scale + 1)) && (this.SelectionStart == this.TextLength) && (this._scale > 0))
					{
						totalDigitsInt -= 1;
						this.Text = this.Text + decimalSeparator;
						this.SelectionStart = this.TextLength;
						decimalDigits = 1;
					}
					else
						decimalDigits = 0;
				}
				else
				{
					// Digits left of the separator; the fraction count trims trailing zeros, so
					// "1.50" counts 1.
					totalDigitsInt = strText.Substring(0, i).Trim().Length;

					decimalDigits = 0;
					try
					{
						decimalDigits = strText.Substring(i + 1).TrimEnd('0').Length;
					}
					catch{}
				}

				//for increment 0 decimal
				if(this._scale == 0 && this._precision == 0)
					return true;

				// Precision and scale both 0 accept any parsable number. Otherwise both the
				// integer and the fraction limits must hold.
				if(decimalDigits >= 0 && totalDigitsInt <= (this._precision - this._scale) && decimalDigits <= this._scale)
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
		private bool IsValidDecimalKey(string strText)
		{
			try
			{
				System.Globalization.NumberFormatInfo objNumberFormatInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
				string decimalSeparator = objNumberFormatInfo.NumberDecimalSeparator;

				if(this._allowCurrencySymbol)
					decimal.Parse(strText, System.Globalization.NumberStyles.Currency, objNumberFormatInfo);
				else
					decimal.Parse(strText, CultureInfo.InvariantCulture);

				return true;
			}
			catch
			{
				return false;
			}
		}
		
		/// <summary>
		/// When nothing was edited, non-String and non-Integer types set blnIsChanged, so the
		/// TextChanged that follows can be absorbed.
		/// </summary>
		private void NordabexTextBox_Validated(object sender, System.EventArgs e)
		{
			if((!this.blnIsChanged) && (!this.textValueChnaged))
			{
				if((this.valueType != DataType.String) && (this.valueType != DataType.Integer))
				{
					this.blnIsChanged = true;
				}
			}
			else if((!this.blnIsChanged) && (this.textValueChnaged))
			{
				this.blnIsChanged = false;
			}
			// Non-blank text is reformatted; blank text is replaced by a typed zero.
			if(this.Text.Trim().Length > 0)
				Format(sender, e);
			else
			{
				if(this.valueType == DataType.Decimal)
				{
					this.Text = decimal.Parse("0").ToString("n");
				}
				else if(this.valueType == DataType.Percentage)
				{
					// Only whitespace-only text gets here with a non-empty value, so a truly empty
					// Percentage box stays empty.
					if((this.Text != null) && (this.Text != ""))
					{
						this.Text = decimal.Parse("0").ToString("n");
					}
				}
				else if(this.valueType == DataType.Currency)
				{
					if((this.Text != null) && (this.Text != ""))
					{
						this.Text = decimal.Parse("0", NumberStyles.Currency, CultureInfo.CurrentCulture).ToString("c");
					}

					// An empty Currency box gets this fixed text rather than the culture's format.
					if(this.Text == "" || this.Text == null)
						this.Text = "$0.00";
				}
				else if(this.valueType == DataType.Integer)
				{
					this.Text = long.Parse("0").ToString("g");
				}
			}

		}

		private void Format(object sender,System.EventArgs e)
		{
			this.Text = Format(this.Text);
		}

		/// <summary>
		/// Returns the culture-formatted value. The input comes back unchanged when parsing fails,
		/// and for String, Date and empty Percentage text.
		/// </summary>
		public string Format(string strtext)
		{
			System.Globalization.NumberFormatInfo objNumberFormatInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
			string currencySymbol = objNumberFormatInfo.CurrencySymbol;
			
			try
			{
				switch(this.valueType)
				{
					// "g" has no group separators, so long.Parse can read the result on the next
					// pass.
					case DataType.Integer:
						long intvalue = long.Parse(strtext);
						return intvalue.ToString("g");
					case DataType.Decimal:
						// "n" adds group separators and the culture's default fraction digits;
						// decimal.Parse accepts these on re-entry.
						return decimal.Parse(strtext).ToString("n");
					case DataType.Percentage:
						if(strtext != "" && strtext != null)
						{
							return decimal.Parse(strtext).ToString("n");
						}
						break;
					case DataType.Currency:
						// Clone gives a writable copy, so the culture's own format stays
						// unchanged. Example: 3 digits turns "12.5" into "12.500" with the
						// culture's currency symbol.
						if(this.intCurrencyDecimalDigits != 2)
						{
							objNumberFormatInfo = (System.Globalization.NumberFormatInfo)System.Globalization.CultureInfo.CurrentCulture.NumberFormat.Clone();
							objNumberFormatInfo.CurrencyDecimalDigits = this.intCurrencyDecimalDigits;
						}
						// A lone currency symbol is formatted as zero instead of failing to parse.
						if(strtext.Trim().Equals(currencySymbol.Trim()))
						{
							return decimal.Parse("0", NumberStyles.Currency, CultureInfo.CurrentCulture).ToString("c", objNumberFormatInfo);
						}
						else
						{
							return decimal.Parse(strtext, NumberStyles.Currency, CultureInfo.CurrentCulture).ToString("c", objNumberFormatInfo);
						}
				}
			}
			catch
			{
			}
			return strtext;
		}

		/// <summary>
		/// Selecting all on focus makes typing replace the value, which KeyPress exempts from the
		/// decimal check.
		/// </summary>
		private void NordabexTextBox_GotFocus(object sender, System.EventArgs e)
		{
			if(this.Created)
				this.SelectAll();
		}

		/// <summary>
		/// Hides Control.Enabled. The base control stays enabled, but base.ReadOnly is forced on
		/// while disabled.
		/// </summary>
		public new bool Enabled
		{
			get
			{
				return this.blnEnabled;
			}
			set
			{
				blnEnabled = value;
				// Disabled or read-only makes the base read-only; only enabled and not read-only
				// makes it writable.
				if(blnEnabled == true && blnReadOnly == true)
				{
					base.ReadOnly = true;
				}
				else if(blnEnabled == false)
				{
					base.ReadOnly = true;
				}
				else if(blnEnabled == true)
				{
					base.ReadOnly = false;
				}
				// Tab order follows Enabled, including a UserControl parent, so disabled boxes are
				// skipped by Tab.
				this.TabStop = value;
				if(this.Parent is UserControl)
				{
					this.Parent.TabStop = value;
				}
			}
		}

		/// <summary>
		/// Hides the base property. The flag is combined with blnEnabled using the same rules as
		/// the Enabled setter, and TabStop follows blnEnabled, not this flag.
		/// </summary>
		public new bool ReadOnly
		{
			get
			{
				return this.blnReadOnly;
			}
			set
			{
				this.blnReadOnly = value;
				if(this.blnEnabled == true && this.blnReadOnly == true)
				{
					base.ReadOnly = true;
				}
				else if(this.blnEnabled == false)
				{
					base.ReadOnly = true;
				}
				else if(this.blnEnabled == true)
				{
					base.ReadOnly = false;
				}
				this.TabStop = this.blnEnabled;
				if(this.Parent is UserControl)
				{
					this.Parent.TabStop = blnEnabled;
				}
			}
		}

		/// <summary>
		/// The shadowed ReadOnly is tested here, so read-only boxes raise no Leave event, while
		/// Enter still fires.
		/// </summary>
		protected override void OnLeave(System.EventArgs e)
		{
			if(this.ReadOnly) 
			{
				return;
			}
			base.OnLeave(e);
		}
	}
}
