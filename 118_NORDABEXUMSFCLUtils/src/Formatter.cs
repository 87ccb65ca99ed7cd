/*
 * Copies values between DataTables, WinForms DataGrids, XML strings and arbitrary objects by
 * reflection, pairing members by name through their get_ and set_ accessor methods. Each target
 * value is converted according to the simple name of its property type (String, Int16, Int32,
 * Int64, Decimal, Boolean, DateTime, TimeSpan, Byte, and byte[] in the DataSet and XML paths), and
 * null or empty sources get a per-type default. The composite methods chain two steps: a source is
 * first copied into a form-property object, and that object is then copied into an entity. A
 * "LocalRow" column added by CreateDataTableFromProperty marks rows appended in formMode 1, and
 * DeleteRow removes only rows carrying that "Y" mark. Most public methods catch any failure and
 * rethrow a new Exception with the original message.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using NORDABEX.UMS.FCL;

namespace NORDABEX.UMS.FCL.Utils
{
	/// <summary>
	/// Summary description for Formatter.
	/// </summary>
	public class Formatter
	{
		/// <summary>
		/// The class holds no fields, so one instance can serve any number of calls on any threads'
		/// separate objects.
		/// </summary>
		public Formatter()
		{
		}

		/// <summary>
		/// Formatter object that takes formproperty and 
		/// entity objects and uses Reflected methodinfo
		/// to set corresponding properites of entity with formproperty
		/// </summary>
		/// <param name="inFormProperty"></param>
		/// <param name="inEntity"></param>
		public void CloneFormPropertyToEntity(object inFormProperty, object inEntity)
		{
			MethodInfo[] methodInfo ;
			System.Reflection.PropertyInfo[] arrPropertyInfo;
			FieldInfo[] arrFieldInfo;
			MethodInfo[] entityMethodInfo;
			MethodInfo Setter;
			MethodInfo Getter;
			System.Reflection.PropertyInfo[] arrPropertyEntityInfo;
			FieldInfo[] arrFieldEntityInfo;
			// Both GetType calls sit outside the try, so a null argument throws
			// NullReferenceException directly instead of the rewrapped Exception.
			Type _inFormProp = inFormProperty.GetType();
			Type _inEntity = inEntity.GetType();
			try
			{
				arrPropertyInfo = _inFormProp.GetProperties();			
				methodInfo = _inFormProp.GetMethods();
				arrFieldInfo = _inFormProp.GetFields();				
				arrPropertyEntityInfo = _inEntity.GetProperties();
				entityMethodInfo = _inEntity.GetMethods();
				arrFieldEntityInfo = _inEntity.GetFields();


				//Create Objects Of Entity based on Form Property object

				foreach (System.Reflection.PropertyInfo info in arrPropertyInfo)
				{

					if(info.MemberType == MemberTypes.Property)
					{
						
						object[] parametersO = new object[0];
						object value = new object();
						// Reads the source value with an empty index array; an indexed property on
						// the form object would make this throw and abort the remaining
						// properties.
						value = info.GetValue(inFormProperty,parametersO);
						// The entity needs public get and set accessors with exactly the source
						// property's name; if either is missing, the property is skipped.
						Setter = _inEntity.GetMethod("set_" + info.Name);
						Getter = _inEntity.GetMethod("get_" + info.Name);
						if(Setter!=null && Getter!=null)
						{
							// Dispatch is by the simple type name of the entity getter, so types
							// not listed here (Double, enums, Nullable`1, byte[]) are silently
							// left unchanged.
							switch(Getter.ReturnType.Name)          
							{
								// The source object is passed through unconverted, so a non-string
								// source such as a boxed int makes Invoke throw ArgumentException;
								// null becomes "".
								case "String":
									object [] setVal = new object[1];
									if(value != null)
									{
										setVal[0] = value;
										Setter.Invoke(inEntity,setVal);
									}
									else
									{
										setVal[0] = "";
										Setter.Invoke(inEntity,setVal);
									}
									break;
								// Numbers go through ToString and Parse in the current culture: a
								// source int 42 becomes "42" and then 42L. Only null or the string
								// "" default to 0; other non-numeric text throws FormatException.
								case "Int64":
									object [] setLongVal = new object[1];
									if(value != null && !value.Equals(""))
									{
										setLongVal[0] = long.Parse(value.ToString());
										Setter.Invoke(inEntity,setLongVal);
									}
									else
									{
										setLongVal[0] = long.Parse("0");
										Setter.Invoke(inEntity,setLongVal);
									}
									break;
								// Out-of-range text throws OverflowException here, for example a
								// source value of 70000 for an Int16 property.
								case "Int16":
									object [] setShortInt = new object[1];
									if(value != null && !value.Equals(""))
									{
										setShortInt[0] = short.Parse(value.ToString());
										Setter.Invoke(inEntity,setShortInt);
									}
									else
									{
										setShortInt[0] = short.Parse("0");
										Setter.Invoke(inEntity,setShortInt);
									}
									break;
								case "Int32":
									object [] setInt = new object[1];
									if(value != null && !value.Equals(""))
									{
										setInt[0] = int.Parse(value.ToString());
										Setter.Invoke(inEntity,setInt);
									}
									else
									{
										setInt[0] = int.Parse("0");
										Setter.Invoke(inEntity,setInt);
									}
									break;
								// ToDateTime is an extension method not defined in this file, and
								// its Value is taken directly. Empty input yields 0001-01-01 here,
								// whereas the DataSet and XML paths use 1900-01-01.
								case "DateTime":
									object [] setDate = new object[1];
									if(value != null && value.ToString() != "")
									{
										setDate[0] = value.ToString().ToDateTime().Value;
										Setter.Invoke(inEntity,setDate);
									}
									else
									{
										setDate[0] = new DateTime(1,1,1);
										Setter.Invoke(inEntity,setDate);
									}
									break;
								// XmlConvert.ToTimeSpan expects an xs:duration such as "PT1H30M"
								// (90 minutes); text such as "01:30:00" throws FormatException.
								case "TimeSpan":
									object [] setTime = new object[1];
									if(value != null && value.ToString() != "")
									{
										setTime[0] = XmlConvert.ToTimeSpan(value.ToString());
										Setter.Invoke(inEntity,setTime);
									}
									else
									{
										setTime[0] = TimeSpan.Zero;
										Setter.Invoke(inEntity,setTime);
									}
									break;
								case "Decimal":
									object [] setDecimal = new object[1];
									if(value != null && value.ToString() != "")
									{
										setDecimal[0] = decimal.Parse(value.ToString());
										Setter.Invoke(inEntity,setDecimal);
									}
									else
									{
										setDecimal[0] = decimal.Parse("0");
										Setter.Invoke(inEntity,setDecimal);
									}
									break;
								// bool.Parse accepts "True" or "false" in any case, with
								// surrounding whitespace; "1" or "Y" throws FormatException.
								case "Boolean":
									object [] setBool = new object[1];
									if(value != null && !value.Equals(""))
									{
										setBool[0] = bool.Parse(value.ToString());
										Setter.Invoke(inEntity,setBool);
									}
									else
									{
										setBool[0] = false;
										Setter.Invoke(inEntity,setBool);
									}
									break;
								// Byte accepts 0 to 255, so "256" throws OverflowException.
								case "Byte":
									object [] setByte = new object[1];
									if(value != null && !value.Equals(""))
									{
										setByte[0] = byte.Parse(value.ToString());
										Setter.Invoke(inEntity,setByte);
									}
									else
									{
										setByte[0] = byte.Parse("0");
										Setter.Invoke(inEntity,setByte);
									}
									break;
							}
						}
					}
				}

			}
			catch(Exception exc)
			{
				// The new exception takes the caught exception's InnerException, not the caught
				// exception itself, as its inner exception.
				throw new Exception(exc.Message,exc.InnerException);  
			}
			
		}


        /// <summary>
        /// Method for populating an return compatible form property from a DataTable
        /// </summary>
        /// <param name="inTable"> Source DataTable </param>
        /// <param name="inFormProperty"> Saving Form Property </param>
        public void CloneDatasetToFormProperty(DataTable inTable, object inFormProperty)
        {
			// A copy is added because a DataTable that already belongs to another DataSet cannot
			// be added to a second one; the caller's table is also left untouched.
			DataSet objDataSet = new DataSet();
			try
			{
				//Add DataTable To Dataset
				objDataSet.Tables.Add(inTable.Copy());
				// Table 1 is the only table, and row -1 means every row. Each row overwrites the
				// same properties, so with three rows the form property ends up holding the third
				// row's values.
				CloneDatasetToFormProperty(objDataSet,inFormProperty,"",1,-1);
			}
			catch(Exception exc)
			{
				throw new Exception(exc.Message,exc.InnerException);
			}
        }

        /// <summary>
        /// Method for populating an return compatible form property from a DataTable
        /// Method was overloaded to accepted addition paramaters for setting the source
        /// table, table name, and record number to save out.
        /// </summary>
        /// <param name="inTable"> Source Table </param>
        /// <param name="inFormProperty"> Overloaded Form Property </param>
        /// <param name="tableName"> Name of the expected Table </param>
        /// <param name="tableNumber"> Number of the Table Column you're looking for. </param>
        /// <param name="rowNumber"> Record Number of the Record you want to extract. </param>
        public void CloneDatasetToFormProperty(DataTable inTable, object inFormProperty, string tableName, int tableNumber, int rowNumber)
        {
			DataSet objDataSet = new DataSet();
			try
			{
				//Add DataTable To Dataset
				objDataSet.Tables.Add(inTable.Copy());
				// The wrapper DataSet holds just one table, so only tableNumber 1 passes the range
				// check in the DataSet overload; any other number leaves the form property
				// unchanged without error.
				CloneDatasetToFormProperty(objDataSet,inFormProperty,tableName,tableNumber,rowNumber);
			}
			catch(Exception exc)
			{
				throw new Exception(exc.Message,exc.InnerException);
			}
        }

        public void CloneDatasetToFormProperty(DataTable inTable, object inFormProperty, int rowNumber)
        {
			DataSet objDataSet = new DataSet();
			try
			{
				//Add DataTable To Dataset
				objDataSet.Tables.Add(inTable.Copy());
				// Copies only the given zero-based row of the single table, or every row when
				// rowNumber is -1.
				CloneDatasetToFormProperty(objDataSet,inFormProperty,"",1,rowNumber);
			}
			catch(Exception exc)
			{
				throw new Exception(exc.Message,exc.InnerException);
			}
        }


		/// <summary>
		/// Method for initially populating an entity, assuming a formproperty is available
		/// Method calls the dataset-to-form and then the form-to-entity methods
		/// </summary>
		/// <param name="inDataTable">DataTable to temporarily load into a DataSet</param>
		/// <param name="inFormProperty">Form Property Class</param>
		/// <param name="inEntity">Business Entity Class to populate</param>
		public void CloneDatasetToEntity(DataTable inDataTable, object inFormProperty, object inEntity)
		{
			try
			{
				// The form property is the intermediate: only columns that match form-property
				// names, and then only form properties that match entity names, reach the entity.
				CloneDatasetToFormProperty(inDataTable,inFormProperty);	
				CloneFormPropertyToEntity(inFormProperty,inEntity);
			}
			catch(Exception exc)
			{
				throw new Exception(exc.Message, exc.InnerException);
			}
		}




		/// <summary>
		/// Formatter object that takes dataset to populate form property classs 
		/// used for web.reference.
		/// </summary>
		/// <param name="inDataset"></param>
		/// <param name="inEntity"></param>
        public void CloneDatasetToFormProperty(DataSet inDataset, object inEntity, string tableName, int tableNumber, int rowNumber)
		{
			MethodInfo Setter;
			MethodInfo Getter;
			// Called outside the try, so a null target throws NullReferenceException without
			// rewrapping.
			Type _inEntity = inEntity.GetType();
			string value = "";
			string colValue = "";
			
			try
			{
				if(inDataset.Tables.Count > 0)
				{
					// tableNumber is one-based. With two tables, 1 and 2 pass; 0 or 3 skip the
					// copy silently.
					if (tableNumber-1 > -1 &&
						tableNumber-1 < inDataset.Tables.Count)
					{
						// The j loop repeats the whole copy once per table in the DataSet, but the
						// body always reads table tableNumber-1. With the single-table wrappers it
						// runs once.
						for(int j=0; j<inDataset.Tables.Count; j++)	
						{					
							for(int k=0; k<inDataset.Tables[tableNumber-1].Rows.Count; k++)
							{
								if(rowNumber != -1)
								{
									// When a row is requested, k jumps to it on the first pass,
									// and the break below ends the loop. For example, rowNumber 3
									// of 5 copies only row 3. A rowNumber at or beyond Rows.Count
									// throws, and an empty table copies nothing even when a row is
									// requested.
									k = rowNumber;
								}
								for(int i=0; i<inDataset.Tables[tableNumber-1].Columns.Count; i++)
								{
									colValue = inDataset.Tables[tableNumber-1].Columns[i].ColumnName;
									// DBNull.ToString() gives "", so database nulls take the
									// empty-value defaults below. Dates and decimals are written
									// out and parsed back in the current culture.
									value = inDataset.Tables[tableNumber-1].Rows[k][i].ToString();
									// Column names must match property names exactly, including
									// case.
									Setter = _inEntity.GetMethod("set_" + colValue);
									Getter = _inEntity.GetMethod("get_" + colValue);
									if(Setter!=null && Getter!=null)
									{
										// setVal is new for each column, so a type left unhandled
										// by both the switch and the byte[] check still reaches
										// Invoke with a null argument.
										object [] setVal = new object[1];
										switch(Getter.ReturnType.Name)          
										{
											case "String":
												if(value != "")
												{
													setVal[0] = value;
												}
												else
												{
													setVal[0] = "";
												}											
												break;
											case "Int16":
												if(value != "")
												{
													setVal[0] = short.Parse(value);
												}
												else
												{
													setVal[0] = short.Parse("0");
												}											
												break;
											case "Int32":
												if(value != "")
												{
													setVal[0] = int.Parse(value);
												}
												else
												{
													setVal[0] = 0;
												}											
												break;
											case "Int64":
												if(value != "")
												{
													setVal[0] = Int64.Parse(value);
												}
												else
												{
													setVal[0] = 0;
												}											
												break;
											case "Decimal":
												if(value != "")
												{
													setVal[0] = decimal.Parse(value);
												}
												else
												{
													setVal[0] = decimal.Parse("0");
												}											
												break;
											case "Boolean":
												if(value != "")
												{
													setVal[0] = bool.Parse(value);
												}
												else
												{
													setVal[0] = false;
												}											
												break;
											case "DateTime":
												if(value != "")
												{
													setVal[0] = value.ToDateTime().Value;
												}
												else
												{
													// Empty DateTime cells become 1900-01-01, unlike the
													// 0001-01-01 default in CloneFormPropertyToEntity.
													setVal[0] = new DateTime(1900,1,1);
												}												
												break;
											case "TimeSpan":
												if(value != "")
												{
													setVal[0] = XmlConvert.ToTimeSpan(value);
												}
												else
												{
													setVal[0] = TimeSpan.Zero;
												}											
												break;
											case "Byte":
												if(value != "")
												{
													setVal[0] = byte.Parse(value);
												}
												else
												{
													setVal[0] = byte.Parse("0");
												}											
												break;
										}
										// byte[] has no case in the switch; it reads the raw cell
										// object rather than its string, so binary data is kept
										// intact. DBNull or a non-byte[] value becomes an empty
										// array.
										if (Getter.ReturnType == typeof(byte[]))
										{
											object val = inDataset.Tables[tableNumber - 1].Rows[k][i];
											if (val != null && val.GetType() == typeof(Byte[]))
											{
												setVal[0] = val;
											}
											else
											{
												setVal[0] = new byte[0];
											}
										}
										// Reflection passes a zero-initialized value for null
										// arguments to value-type parameters. For example, a
										// Double property receives 0, and a reference-type
										// property receives null.
										Setter.Invoke(inEntity,setVal);

									}

								}
								if(rowNumber != -1)
								{
									break;
								}
								
							}

						}
					}
				}
			}
			catch(Exception exc)
			{
				throw new Exception(exc.Message,exc.InnerException);
			}
		}

		/// <summary>
		/// Method for adding a row to a DataTable object, given a FormProperty object
		/// an empty DataTable, and DataSet is not empty.
		/// </summary>
		/// <param name="inFormProperty">FormProperty to populate with</param>
		/// <param name="inDataTable">DataTable to act upon</param>
		public void AddRowToDataTable(object inFormProperty, DataTable inDataTable, DataGrid inDataGrid, int formMode)
		{
			Type _inFormProperty = inFormProperty.GetType();
			
			try
			{
				MethodInfo methodInfo;
				System.Reflection.PropertyInfo propertyInfo;
				// Mode 2 with a current grid row edits every selected row in place, and mode 1
				// appends a new row. Any other mode, or mode 2 with no current row, does nothing.
				if(inDataGrid.CurrentRowIndex != -1 && formMode == 2)
				{
					for(int i = 0; i < inDataGrid.BindingContext[inDataGrid.DataSource, inDataGrid.DataMember].Count; i++)
					{
						if(inDataGrid.IsSelected(i))
						{
							// Grid position i is used as the table row index, so it lines up only
							// while the grid lists the table's rows in their own order.
							DataRow tableRow = inDataTable.Rows[i];
							foreach(DataColumn tableColumn in inDataTable.Columns)
							{
								object[] parameters = new object[0];
								object value = new object();
								methodInfo = _inFormProperty.GetMethod("get_" + tableColumn.ColumnName);
								if(methodInfo != null)
								{
									propertyInfo = _inFormProperty.GetProperty(tableColumn.ColumnName);
									if(propertyInfo != null)
									{
										value = propertyInfo.GetValue(inFormProperty,parameters);
										// Null or empty values skip the column. An edit in mode 2
										// therefore cannot clear a cell, and in mode 1 the column
										// keeps its default.
										if(value != null && value.ToString() != "")
										{
											tableRow[tableColumn.ColumnName] = value;
										}
									}
								}
								methodInfo = null;
							}
						}
					}
				}
				else if(formMode == 1)
				{
					// NewRow takes the table's schema but is not part of the table until the
					// Rows.Add below.
					DataRow tableRow = inDataTable.NewRow();
					foreach(DataColumn tableColumn in inDataTable.Columns)
					{
						object[] parameters = new object[0];
						object value = new object();
						methodInfo = _inFormProperty.GetMethod("get_" + tableColumn.ColumnName);
						if(methodInfo != null)
						{
							propertyInfo = _inFormProperty.GetProperty(tableColumn.ColumnName);
							if(propertyInfo != null)
							{
								value = propertyInfo.GetValue(inFormProperty,parameters);
								if(value != null && value.ToString() != "")
								{
									tableRow[tableColumn.ColumnName] = value;
								}
							}
						}
						methodInfo = null;
					}
					// Requires the "LocalRow" column that CreateDataTableFromProperty adds;
					// without it this throws. The "Y" mark is what later lets DeleteRow remove the
					// row.
					tableRow["LocalRow"] = "Y";
					inDataTable.Rows.Add(tableRow);
				}
			}
			catch(Exception exc)
			{
				throw new Exception(exc.Message,exc.InnerException);
			}
		}

		/// <summary>
		/// Method for deleting a record from a DataTable object, provided it's the currently selected row.
		/// </summary>
		/// <param name="inDataTable">DataTable to delete from</param>
		public bool DeleteRow(DataTable inDataTable, DataGrid inDataGrid, int formMode)
		{
			// Returns true unless a locally added row was actually removed, in which case it
			// returns false.
			bool localRowsExist = true;

			try
			{
				// Only mode 3 with a current grid row can delete. CurrentRowIndex is used directly
				// as the table row index.
				if(formMode == 3 && inDataGrid.CurrentRowIndex != -1)
				{
					if(inDataTable.Columns.Contains("LocalRow"))
					{
						// Rows without "Y" in this column, such as loaded rows or those holding
						// DBNull, are kept and the method returns true.
						if(inDataTable.Rows[inDataGrid.CurrentRowIndex]["LocalRow"].Equals("Y"))
						{
							inDataTable.Rows.RemoveAt(inDataGrid.CurrentRowIndex);
							localRowsExist = false;
						}
					}
				}
				return localRowsExist;
			}
			catch(Exception exc)
			{
				throw new Exception(exc.Message,exc.InnerException);
			}
		}

		/// <summary>
		/// Method for constructing a DataTable with columns based upon the Properties contained
		/// in a FormProperty class.
		/// </summary>
		/// <param name="inProperty">FomrProperty to use</param>
		/// <param name="inDataTable">DataTable to alter</param>
		public void CreateDataTableFromProperty(object inProperty, DataTable inDataTable)
		{
			// Called before the try, so a null argument is not rewrapped.
			Type _inProperty = inProperty.GetType();
			System.Reflection.PropertyInfo[] arrPropertyInfo = _inProperty.GetProperties();
			try
			{
				foreach(System.Reflection.PropertyInfo info in arrPropertyInfo)
				{
					// Adds one column per public property, typed like the property. DataTable does
					// not accept Nullable<T> column types, and a name already present in the
					// table, including a property named LocalRow, throws DuplicateNameException.
					inDataTable.Columns.Add(info.Name,info.PropertyType);
				}
				// LocalRow is added last, after the property columns, as a string flag column used
				// by AddRowToDataTable and DeleteRow.
				inDataTable.Columns.Add("LocalRow",typeof(string));
			}
			catch(Exception exc)
			{
				throw new Exception(exc.Message,exc.InnerException);
			}
		}

		/// <summary>
		/// Method for populating a business Entity given a datagrid, FormProperty, and a Business Entity object.
		/// This method works only with the currently selected row on the DataGrid.
		/// </summary>
		/// <param name="inGrid"></param>
		/// <param name="inFormProperty"></param>
		/// <param name="inEntity"></param>
		public void CloneGridToEntity(DataGrid inGrid, object inFormProperty, object inEntity)
		{

			try
			{
				// The grid step writes strings into the form property. The typed parsing then
				// happens in CloneFormPropertyToEntity, whose String case passes non-string values
				// through unconverted.
				CloneGridToFormProperty(inGrid, inFormProperty);
				CloneFormPropertyToEntity(inFormProperty, inEntity);
			}
			catch(System.Exception exc)
			{
				throw new Exception(exc.Message,exc.InnerException);
			}
		}

		/// <summary>
		/// Method for populating a FormProperty given a datagrid and a FormProperty object.
		/// This method works with multiple cells selected on the DataGrid.
		/// </summary>
		/// <param name="grdUser"></param>
		/// <param name="inFormProperty"> Class </param>
		public void CloneGridToFormProperty(DataGrid grdUser, object inFormProperty)
		{
			MethodInfo[] methodInfo;
			MethodInfo Setter;
			System.Reflection.PropertyInfo[] arrPropertyInfo;
			FieldInfo[] arrFieldInfo;
			string value;
			Type _inFormProp = inFormProperty.GetType();
			bool hasValue = false;
			try
			{
				arrPropertyInfo = _inFormProp.GetProperties();
				methodInfo = _inFormProp.GetMethods();
				arrFieldInfo = _inFormProp.GetFields();

				string strCellValue;
				// Rows are counted through the grid's binding manager. Columns are counted from
				// the first table style only, so a grid with no table style throws here.
				int intRowCount = grdUser.BindingContext[grdUser.DataSource,grdUser.DataMember].Count;
				int intColumnCount = grdUser.TableStyles[0].GridColumnStyles.Count;
				//For each row loop through each
				//column and retreive the values
				for (int intRow=0;intRow<intRowCount;intRow++)
				{
					// Only selected rows are copied, and each writes into the same object, so when
					// rows 1 and 4 are selected, row 4's values win.
					if(grdUser.IsSelected(intRow))
					{
						for (int intColumn=0;intColumn<intColumnCount;intColumn++)
						{
							hasValue = false;
							strCellValue = "";
							// A null cell is skipped, but a DBNull cell is not null and writes ""
							// into the property.
							object cellValue = grdUser[intRow,intColumn];
							if(cellValue != null)
							{
								hasValue = true;
								strCellValue = cellValue.ToString();							
							}
							// Maps the column position to its style mapping name; an empty name
							// makes the set_ lookup below find nothing.
							value = GetColumnNames(grdUser,intColumn);

							if(hasValue)
							{
								Setter = _inFormProp.GetMethod("set_" + value);
								if(Setter!=null)
								{
									// Always passes a string, so the form-property setter must
									// take a string parameter, or Invoke throws.
									object[] setVal = new object[] {strCellValue};
									Setter.Invoke(inFormProperty,BindingFlags.SetProperty,null,setVal,null);
								}
							}
						}
					}
				}
			}
			catch(Exception exc)
			{
				// Unlike the other methods, the rethrown Exception carries only the message and no
				// inner exception.
				throw new Exception(exc.Message);

			}
		}

		/// <summary>
		/// Method private to this class for retrieving the name of the assigned column value
		/// </summary>
		/// <param name="inGrid"></param>
		/// <param name="intColumnNumber"></param>
		/// <returns></returns>
		private string GetColumnNames(DataGrid inGrid, int intColumnNumber)
		{
			// Scans table styles in order and returns the mapping name at the given position from
			// the first style that has that many columns. For example, with styles of 3 and 5
			// columns, index 4 resolves in the second style. It returns "" when no style
			// qualifies.
			string columnName = "";

			//Loop through the number of DataGridTableStyles
			//that make up the grid.
			foreach (DataGridTableStyle tmpTableStyle in inGrid.TableStyles)
			{
				//Loop through the collection of DataGridColumnStyles
				//and retrieve the mapping name for each column in the grid.
				int columnCounter = 0;
				foreach(DataGridColumnStyle tmpColumn in tmpTableStyle.GridColumnStyles)
				{
					if(columnCounter == intColumnNumber)
					{
						columnName = tmpColumn.MappingName;
						return columnName;
					}
					columnCounter++;
				}
			}
			return "";
		
		}

		/// <summary>
		/// Method for serilaizing a class (FormProperty) as an XML string.
		/// </summary>
		/// <param name="inClass"></param>
		/// <returns></returns>
		public string GetXML(object inClass)
		{
			// XmlSerializer is built for the runtime type, so it needs a public type with a
			// parameterless constructor. With no try here, its exceptions propagate unchanged.
			string result = null;
			XmlSerializer serializer;
			serializer = new XmlSerializer(inClass.GetType());

			MemoryStream memoryInToStream = new MemoryStream();
			serializer.Serialize(memoryInToStream, inClass);
			// The serialized bytes are decoded as UTF-8, and the stream is closed only after
			// ToArray has copied them.
			result = new UTF8Encoding().GetString(memoryInToStream.ToArray());
			memoryInToStream.Close();

			return result;

		}

		/// <summary>
		/// Method for deseralizing an XML string/FormProperty to an entity 
		/// </summary>
		/// <param name="inXml"></param>
		/// <param name="inClass"></param>
		public void CloneFormXMLToEntity(string inXml, object inClass)
		{
			StringReader strReader = new StringReader(inXml);
			XmlReaderSettings readerSettings = new XmlReaderSettings();
			// DTDs are ignored and no XmlResolver is set, so no external resources are fetched
			// while the document loads.
			readerSettings.DtdProcessing = DtdProcessing.Ignore;
			readerSettings.XmlResolver = null;
			XPathDocument xdoc = new XPathDocument( XmlReader.Create(strReader, readerSettings) );
			XPathNavigator xNav = xdoc.CreateNavigator();

			MethodInfo[] methodInfo;
			MethodInfo Setter;
			MethodInfo Getter;
			System.Reflection.PropertyInfo[] arrPropertyInfo;
			FieldInfo[] arrFieldInfo;

			Type _inClass = inClass.GetType();
			
			//Create Objects Of Entity based on Form Property object
			try
			{
				arrPropertyInfo = _inClass.GetProperties();
				methodInfo = _inClass.GetMethods();
				arrFieldInfo = _inClass.GetFields();

				foreach (System.Reflection.PropertyInfo info in arrPropertyInfo)
				{

					if(info.MemberType == MemberTypes.Property)
					{
						
						object[] parametersO = new object[0];
						object value = new object();
						Setter = _inClass.GetMethod("set_" + info.Name);
						Getter = _inClass.GetMethod("get_" + info.Name);
						// "//Name" selects matching elements anywhere in the document, and the
						// first one in document order wins, even when it sits inside a nested
						// object. Only elements, not attributes, are matched.
						string text = GetXmlValue(xNav, "//" + info.Name);

						string getterName = string.Empty;

						if (Setter != null && Getter != null)
						{
							// For a nullable property, a missing element sets null. A present
							// element dispatches on the underlying type, so int? with "5" goes to
							// Int32, and an empty element gives 0, not null.
							if (info.PropertyType.Name == "Nullable`1")
							{
								if(text == null)
								{
									var setVal = new object[] { text };
									Setter.Invoke(inClass, setVal);
								}
								else
								{
									getterName = System.Nullable.GetUnderlyingType(info.PropertyType).Name;
								}
							}
							else
							{
								getterName = Getter.ReturnType.Name;
							}

							switch(getterName)          
							{
								// A missing element leaves a string property null, unlike the ""
								// default in CloneFormPropertyToEntity; an empty element gives "".
								case "String":
									value = text;
									object [] setVal = new object[1];
									if(value != null)
									{
										setVal[0] = value;
										Setter.Invoke(inClass,setVal);
									}
									else
									{
										setVal[0] = null;
										Setter.Invoke(inClass,setVal);
									}
									break;
								case "Int64":
									object [] setLongVal = new object[1];
									if(text != null && !text.Equals(""))
									{
										setLongVal[0] = long.Parse(text);
										Setter.Invoke(inClass,setLongVal);
									}
									else
									{
										setLongVal[0] = long.Parse("0");
										Setter.Invoke(inClass,setLongVal);
									}
									break;
								case "Int16":
									object [] setShortInt = new object[1];
									if(text != null && !text.Equals(""))
									{
										setShortInt[0] = short.Parse(text);
										Setter.Invoke(inClass,setShortInt);
									}
									else
	                                {
	                                    setShortInt[0] = short.Parse("0");
	                                    Setter.Invoke(inClass, setShortInt);
	                                }

	                                break;
	                            case "Int32":
	                                object[] setInt = new object[1];
	                                if (text != null && !text.Equals(""))
	                                {
	                                    setInt[0] = int.Parse(text);
	                                    Setter.Invoke(inClass, setInt);
	                                }
	                                else
	                                {
	                                    setInt[0] = int.Parse("0");
	                                    Setter.Invoke(inClass, setInt);
	                                }

	                                break;
	                            case "DateTime":
	                                object[] setDate = new object[1];
	                                if (text != null && !text.Equals(""))
	                                {
	                                    setDate[0] = text.ToDateTime().Value;
	                                    Setter.Invoke(inClass, setDate);
	                                }
	                                else
	                                {
	                                    // A missing or empty date element becomes 1900-01-01.
	                                    setDate[0] = new DateTime(1900, 1, 1);
	                                    Setter.Invoke(inClass, setDate);
	                                }

	                                break;
	                            case "TimeSpan":
	                                object[] setTime = new object[1];
	                                if (text != null && !text.Equals(""))
	                                {
	                                    setTime[0] = XmlConvert.ToTimeSpan(text);
	                                    Setter.Invoke(inClass, setTime);
	                                }
	                                else
	                                {
	                                    setTime[0] = TimeSpan.Zero;
	                                    Setter.Invoke(inClass, setTime);
	                                }

	                                break;
	                            case "Decimal":
	                                object[] setDecimal = new object[1];
	                                if (text != null && !text.Equals(""))
	                                {
	                                    setDecimal[0] = decimal.Parse(text);
	                                    Setter.Invoke(inClass, setDecimal);
	                                }
	                                else
	                                {
	                                    setDecimal[0] = decimal.Parse("0");
	                                    Setter.Invoke(inClass, setDecimal);
	                                }

	                                break;
	                            case "Boolean":
	                                object[] setBool = new object[1];
	                                if (text != null && !text.Equals(""))
	                                {
	                                    setBool[0] = bool.Parse(text);
	                                    Setter.Invoke(inClass, setBool);
	                                }
	                                else
	                                {
	                                    setBool[0] = false;
	                                    Setter.Invoke(inClass, setBool);
	                                }

	                                break;
	                            case "Byte":
	                                object[] setByte = new object[1];
	                                if (text != null && !text.Equals(""))
	                                {
	                                    setByte[0] = byte.Parse(text);
	                                    Setter.Invoke(inClass, setByte);
	                                }
	                                else
	                                {
	                                    setByte[0] = byte.Parse("0");
	                                    Setter.Invoke(inClass, setByte);
	                                }

	                                break;
	                        }

	                        // byte[] falls outside the switch and is read as base64, the form
	                        // XmlSerializer writes; invalid base64 throws FormatException.
	                        if (Getter.ReturnType == typeof(Byte[]))
	                        {
	                            object[] setByteArray = new object[1];
	                            if (text != null && !text.Equals(""))
	                            {
	                                // Byte arrays are serialized as base 64.
	                                setByteArray[0] = System.Convert.FromBase64String(text);
	                                Setter.Invoke(inClass, setByteArray);
	                            }
	                            else
	                            {
	                                setByteArray[0] = new byte[0];
	                                Setter.Invoke(inClass, setByteArray);
	                            }
	                        }
						}
					}
				}

			}
			catch(System.Exception exc)
			{
				throw new Exception(exc.Message,exc.InnerException);  
			}
		}


        /// <summary>
        /// A private method for obtaining values of XML on the XML tree.
        /// </summary>
        /// <param name="xNav"> The XML navigator </param>
        /// <param name="strXpath"> The XPath to use for performing the selection </param>
        /// <returns></returns>
		private string GetXmlValue(XPathNavigator xNav, string strXpath)
		{
			// The Count check covers all matches, and after MoveNext, Current is the first one.
			// Its Value joins all descendant text, so <Name>A<b>B</b></Name> gives "AB".
			XPathNodeIterator itx = xNav.Select(strXpath);
			itx.MoveNext();
			// Returns null only when nothing matches, which is how callers tell a missing element
			// from an empty one ("").
			if(itx.Count > 0)
				return itx.Current.Value;
			else
				return null;
		}
    }
}
