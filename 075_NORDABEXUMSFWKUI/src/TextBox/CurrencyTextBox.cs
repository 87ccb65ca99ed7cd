using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.TextBox
{
	/// <summary>
	/// Summary description for CurrencyTextBox.
	/// </summary>
	public class CurrencyTextBox : NORDABEX.UMS.FWK.UI.TextBox.DecimalTextBox
	{
		/// <summary>
		/// Holds the designer container; Dispose only disposes it when it is not null.
		/// </summary>
		private System.ComponentModel.Container components = null;
			
		public CurrencyTextBox(System.ComponentModel.IContainer container): this()
		{
			container.Add(this);
		}

		public CurrencyTextBox() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();			
			_allowCurrencySymbol=true;
			this.DefaultTextAlign= System.Windows.Forms.HorizontalAlignment.Right;
			this.TextAlign = DefaultTextAlign;
				
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		
		#endregion

		public override decimal Value 
		{
			get 
			{ 
				// Text that fails to parse gives 0, so an empty box and a zero amount look the
				// same to callers.
				decimal dblTmpValue=0; 
				decimal.TryParse(this.Text,System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.CurrentCulture, out dblTmpValue);
				return dblTmpValue; 
			}
			set {base.Value = value;}
		}

		#region ISStateController implementation

		public void SetTextBinding (System.Windows.Forms.Binding txtBinding)
		{
			// Only Text bindings get currency formatting; any other binding is not added at all.
			if(txtBinding != null && txtBinding.PropertyName == "Text")
			{
				//Format the data for the control when binding takes place
				txtBinding.Format += new ConvertEventHandler(binding_Format);

				//Parse the data from the control back to the data source
				txtBinding.Parse +=new ConvertEventHandler(binding_Parse);

				//finally bind
				this.DataBindings.Add(txtBinding);

				
				// Only a DataTable source is formatted at once, from its first row; other sources
				// rely on binding_Format alone. A null DataSource would throw here.
				if (txtBinding.DataSource.GetType() == typeof(System.Data.DataTable)) 
				{
					System.Data.DataTable dtbTemp = (System.Data.DataTable)txtBinding.DataSource;
	
					if (dtbTemp != null && dtbTemp.Rows.Count > 0 ) 
					{
						// IsBinding marks the Text changes below as coming from binding rather
						// than from the user.
						this.IsBinding = true;	
						//Convert the double value from the database to money value to display on the screen.
						// Modified against BugId 3334
						if(dtbTemp.Rows[0][txtBinding.BindingMemberInfo.BindingField].ToString()!=null)

						{
							if(dtbTemp.Rows[0][txtBinding.BindingMemberInfo.BindingField].ToString()!="") 
							{
								// A clone is used because CurrentCulture's NumberFormat is
								// read-only; Scale replaces the default decimal digits only when
								// it is positive.
								System.Globalization.NumberFormatInfo numberFormat = ((System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone()).NumberFormat;
								if(base.Scale>0)
									numberFormat.CurrencyDecimalDigits= (int)base.Scale;
								// Example: a stored 1234.5 with Scale 2 shows as $1,234.50 under
								// an en-US culture.
								decimal dcmlTemp =System.Convert.ToDecimal(dtbTemp.Rows[0][txtBinding.BindingMemberInfo.BindingField].ToString());
								Text=dcmlTemp.ToString("c",numberFormat);
							}
							else
							{
								Text=dtbTemp.Rows[0][txtBinding.BindingMemberInfo.BindingField].ToString();
							}
						}
						else
						{
							Text=dtbTemp.Rows[0][txtBinding.BindingMemberInfo.BindingField].ToString();
						}

						this.IsBinding = false;
					}
				}
			}
		}
		#endregion

		#region Data Binding routines
		private void binding_Format(object sender,ConvertEventArgs e)
		{				
			// Only conversions to string are handled; other target types keep the original value.
			if (e.DesiredType != typeof(string)) return;
			if(e.Value==null || e.Value==System.DBNull.Value)
			{
				e.Value="";
				return;
			}
			System.Globalization.NumberFormatInfo numberFormat = ((System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone()).NumberFormat;
			if(base.Scale>0)
				numberFormat.CurrencyDecimalDigits= (int)base.Scale;
			// this will run every time the binded property is gotten, and
			// run every time the binded property is set.
			// in this instance being textbox.text we can put some other
			// formatting codes in here and update our binded datasource object
			// wit the changes from the textbox at the time we're reading
			// this property. the boolean being the conversion may fail for 
			// certain objects, i've found decimals and longs to be pretty prone
			// need to put in some checking code here as well to make certain 
			// the converion occured correctly.
			e.Value=decimal.Parse(e.Value.ToString()).ToString("c",numberFormat);			
		}
		private void binding_Parse(object sender,ConvertEventArgs e)
		{
			// Blank text is stored as DBNull rather than 0, so clearing the box clears the field.
			if (e.DesiredType != typeof(decimal)) return;
			// this will run every time the binded property is set
			// same here you way this is where you put some enforcement code
			// or some conversion code to update the value in the textbox GUI
			// at the time the datasource is being updated.
			if (e.Value == null || e.Value.ToString().Trim()=="")
			{
				e.Value = System.DBNull.Value;
				return;
			}
			
			System.Globalization.CultureInfo culture =(System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone() ;
			System.Globalization.NumberFormatInfo numberFormat = culture.NumberFormat ;
			if(base.Scale>0)
				numberFormat.CurrencyDecimalDigits= (int)base.Scale;
			// Currency style accepts the symbol, grouping and parentheses for negatives, so text
			// formatted by binding_Format parses back.
			e.Value=decimal.Parse(e.Value.ToString(),System.Globalization.NumberStyles.Currency,culture);
		}
		#endregion

	}
}
