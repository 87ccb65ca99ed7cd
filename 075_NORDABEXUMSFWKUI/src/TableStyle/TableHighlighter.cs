/*
 * Maps the value of one column in a DataRowView to a HighlightType for table highlighting. Callers
 * register values per HighlightType through Add. GetHiglightType then reads the row's MappingName
 * column and returns the largest matching type, or Normal for null, DBNull or unmatched values.
 * The cell mapping name falls back to the row mapping name when unset.
 */
using System;
using System.Collections;
using System.Data;
using NORDABEX.UMS.Skins;

namespace NORDABEX.UMS.FWK.UI.TableStyle
{
	/// <summary>
	/// This Class is a total set used for High Lighting in the Table
	/// </summary>
	public class TableHighlighter
	{
		private TableHighLightType  thtType;
		private string				strMappingName;
		private string				strCellHighLightMappingName;
		/// <summary>
		/// Keyed by HighlightType; each entry holds the params array passed to Add.
		/// </summary>
		private Hashtable			htValues;
		
		public TableHighlighter() : this( (string) null, TableHighLightType.Row )
		{}

		public TableHighlighter( string mappingName ) : this( mappingName, TableHighLightType.Row )
		{}

		public TableHighlighter( string mappingName, TableHighLightType type ) : this ( mappingName, mappingName, type )
		{}

		public TableHighlighter( string mappingName, string cellHighlightMappingName, TableHighLightType type )
		{
			htValues = new Hashtable();
			strMappingName = mappingName;
			strCellHighLightMappingName = cellHighlightMappingName;
			this.thtType = type;
		}
		
		public void Add( HighlightType type, params object[] objValues )
		{
			// Each type may be registered once; a second Add for it throws instead of merging
			// values.
			if( htValues.Contains( type ) )
			{
				throw new ArgumentException( "The specified key is already present in the collection.", "HighlightType" );
			}
			htValues.Add( type, objValues );
		}
		
		public string MappingName
		{
			get{ return this.strMappingName; }
			set{ this.strMappingName = value; }
		}

		public string CellHighLightMappingName
		{
			get
			{
				if( strCellHighLightMappingName == null )
				{
					// Falls back lazily to MappingName and caches the result, so later changes to
					// MappingName no longer affect it.
					strCellHighLightMappingName = MappingName;
				}
				return strCellHighLightMappingName; 
			}
			set{ this.strCellHighLightMappingName = value; }
		}

		public TableHighLightType Type
		{
			get{ return thtType; }
			set{ this.thtType = value; }
		}

		protected internal HighlightType GetHiglightType( DataRowView drv )
		{

			// assume normal unless proven otherwise.
			HighlightType retType = HighlightType.Normal;

			string[] arHTTypes = Enum.GetNames( typeof( HighlightType ) );
			object dataFieldValue = drv[ this.MappingName ];
			if( dataFieldValue == null || 
				dataFieldValue == System.DBNull.Value )
			{
				// return Normal
				return retType;
			}

			object[] arValues = null;
			foreach( string ht in arHTTypes )
			{
				HighlightType bet = (HighlightType)Enum.Parse( typeof(HighlightType),ht );
				
				arValues = (object[])htValues[ bet ];

				if( arValues != null && arValues.Length > 0 )
				{
					foreach( object val in arValues )
					{
						// Equals uses the boxed column value's type, so a registered int 5 does
						// not match a decimal 5 column value.
						if( dataFieldValue.Equals( val ) )
						{
							// Keeps the largest enum value matched, so a value registered under
							// two types resolves to the higher one.
							if ( bet > retType )
							{
								retType = bet;
							}
							break;
						}
					}

					// Scanning stops as soon as the result is Alert, and the remaining types are
					// not checked.
					if( retType == HighlightType.Alert )
					{
						break;
					}
				}
			}

			return retType;
		}
	}
}
