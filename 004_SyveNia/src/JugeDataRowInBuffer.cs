/*
 * Decides whether each incoming row already exists in the target by looking it up by primary key
 * in the block's in-memory copy of target rows, dtTargetDBBuffer, and builds Insert or Update SQL
 * as text. In GetExecSQL, FindTargetDataRow does the lookup, then GetInsertSQL or GetUpdateSQL
 * builds the statement, with CompareObject judging each column. The matched row stays in RowFind
 * for a following GetNeedUpdateDataTable call on the same row. Both builders may return the marker
 * "!BLOB!" instead of SQL, and may set IsCLOB on the shared FieldInfo.
 */
using System;
using TeldeZa;
using LorlaLio.DBAccess;
using System.Data;
using ETLWebInterface;
using System.Windows.Forms;


namespace SyveNia
{
	/// <summary>
	/// 判断一行记录是否已经存在
	/// </summary>
	public class JugeDataRowInBuffer
	{
		
		/// <summary>
		/// 目标数据库执行对象
		/// </summary>
		private DBAccess dbAccessTarget = null;
		/// <summary>
		/// 当前待保存的数据内存块
		/// </summary>
		private CNeedSaveDataBlock curDataBlock = null;
		/// <summary>
		/// 当前目标表主键描述类
		/// </summary>
		private FieldInfo[] curFieldInfo = null;
		
		
		/// <summary>
		/// 当Update字段为空时，是否忽略空值(是针对忽略数据库本身本为空的情况)
		/// </summary>
		public bool NullValueFiledIgnore = false; 

		/// <summary>
		/// 找到的行的存储
		/// </summary>
		private DataRow RowFind = null;

		/// <summary>
		/// JugeDataRowInBuffer构造函数 
		/// </summary>
		/// <param name="dbAccessTarget">目标数据库执行对象</param>
		/// <param name="curDataBlock">待保存的内存数据块</param>
		/// <param name="curFieldInfo">当前表主键信息</param>
		public JugeDataRowInBuffer(DBAccess dbAccessTarget, CNeedSaveDataBlock curDataBlock, FieldInfo[] curFieldInfo)
		{
			// The field array drives both SQL builders. Its order sets the column order of the
			// statements, and its PrimaryKey flags choose the WHERE columns of an Update.
			this.dbAccessTarget = dbAccessTarget;
			this.curDataBlock = curDataBlock;
			this.curFieldInfo = curFieldInfo;
		}


		/// <summary>
		/// 判断一行记录是否在目标数据库中已经存在
		/// </summary>
		/// <param name="rowJuge">待判断的数据</param>
		/// <param name="SameValue">是否要求各字段值也相同</param>
		/// <returns>存在为true</returns>
		public bool JugeDataRowIsExsit(DataRow rowJuge, bool SameValue = false)
		{
			DataRow rowTemp = null;
			bool IsExsit = this.FindTargetDataRow(rowJuge, out rowTemp);
			// Without SameValue, a key match is enough. With SameValue the row must also equal the
			// buffer row in every buffer column, which JugeDataRow reports as OPIgnoreNotSave.
			if(IsExsit && SameValue) IsExsit = this.JugeDataRow(rowJuge, rowTemp) == ETLWebInterface.RowUpdateState.OPIgnoreNotSave;
			return IsExsit;
		}

		/// <summary>
		/// 获取执行的SQL,Update或者Insert
		/// </summary>
		/// <param name="rowJuge">判断的行</param>
		/// <param name="curRowUpdateState">返回行的状态</param>
		/// <returns>Insert Update</returns>
		public string GetExecSQL(DataRow rowJuge, out ETLWebInterface.RowUpdateState curRowUpdateState)
		{
			string strRetSQL = "";

			// RowFind is shared with GetNeedUpdateDataTable. FindTargetDataRow sets it to the
			// matched buffer row, or to null on a miss.
			this.RowFind = null;

			//找到目标数据库对应的数据行
			bool HasFind = this.FindTargetDataRow(rowJuge, out this.RowFind);
			if(!HasFind)//如果没有找到需要Insert
			{
				strRetSQL = this.GetInsertSQL(rowJuge);
				// Inserted is reported even when GetInsertSQL returned "!BLOB!", so callers must
				// check the text for that marker.
				curRowUpdateState = ETLWebInterface.RowUpdateState.Inserted;
				return strRetSQL;
			}
			else 
			{
				//判断行数据是否完全相同，如果不完全相同则返回Update语句
				strRetSQL = this.GetUpdateSQL(rowJuge,RowFind);
				curRowUpdateState = ETLWebInterface.RowUpdateState.Modify;
				// An empty string from GetUpdateSQL means no column differed, so the state becomes
				// OPIgnoreNotSave. "!BLOB!" is not empty and stays Modify.
				if(string.IsNullOrEmpty(strRetSQL))
				{
					//RowUpdateState是一个Flag类型，按位计算
					curRowUpdateState = ETLWebInterface.RowUpdateState.OPIgnoreNotSave;
				}
				return strRetSQL;
			}
		}

		/// <summary>
		/// 获取在当前数据行与Buffer数据行中不同的的字段
		/// </summary>
		/// <param name="rowCur">当前需判断的行信息</param>
		/// <returns>在当前数据行与Buffer数据行中不同的的字段</returns>
		public DataTable GetNeedUpdateDataTable(DataRow rowCur)
		{
			//返回更新需要的字段
			DataTable dtUpdateField = curDataBlock.dtTargetDBBuffer.Clone();

			//判断一行记录是否前后不相等
			if(this.RowFind != null)
			{
				Object o1 = null;
				Object o2 = null;
				// ImportRow copies the found buffer row into the empty clone, so the result has
				// one row and edits below do not touch the buffer.
				dtUpdateField.ImportRow(this.RowFind);
				DataRow currow = dtUpdateField.Rows[0];
				// Walks the incoming row's columns, so each of its column names must exist in the
				// buffer table. A differing column is overwritten with the incoming value: buffer
				// NAME 'a' and incoming 'b' give NAME 'b', while equal columns keep the buffer
				// values.
				foreach(DataColumn dc in rowCur.Table.Columns)
				{
					o1 = rowCur[dc.ColumnName];
					o2 = RowFind[dc.ColumnName];
					if(!JugeDataRowInBuffer.CompareObject(o1,o2))
					{
						currow[dc.ColumnName] = o1;
					}
				}

			}

			// When RowFind is null, the result is the buffer schema with zero rows.
			return dtUpdateField;
		}

		/// <summary>
		/// 在Buffer中找到Target数据库对应的数据行
		/// </summary>
		/// <param name="rowCur">当前行数据</param>
		/// <param name="rowFind">找到的结果</param>
		/// <returns>在目标数据库中找到并返回记录型 true</returns>
		private bool FindTargetDataRow(DataRow rowCur, out DataRow rowFind)
		{
			// The key array follows the order of targetTablePrimaryInfo.PrimaryFieldList, and
			// Rows.Find expects values in the order of the buffer table's PrimaryKey columns. Each
			// value is passed as its text, so a DBNull key becomes "".
			object[] objPrimary = new object[curDataBlock.targetTablePrimaryInfo.PrimaryFieldList.Count];
			int i = 0;
			foreach(LorlaLio.DBAccess.PrimaryFieldInfo pfi in curDataBlock.targetTablePrimaryInfo.PrimaryFieldList)
			{
				//没有考虑数字和字符类型，分开处理
				objPrimary[i] = rowCur[pfi.FieldName].ToString();
				i++;
			}

			//原只实现了主键为单一字段的情况（主键为字符类型），现修改实现可以多个主键和非字符型
			rowFind = curDataBlock.dtTargetDBBuffer.Rows.Find(objPrimary);

			if(rowFind == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 根据Buffer行判断当前行数据状态
		/// </summary>
		/// <param name="rowCur">当前判断的行信息</param>
		/// <param name="rowFind">Buffer中找到的行信息</param>
		/// <returns>行的更新状态</returns>
		private ETLWebInterface.RowUpdateState JugeDataRow(DataRow rowCur,DataRow  rowFind)
		{
			// The result starts as "no change", and any differing column moves it to Modify.
			ETLWebInterface.RowUpdateState curRowUpdateState = ETLWebInterface.RowUpdateState.OPIgnoreNotSave;

			//判断一行记录是否前后不相等
			Object o1 = null;
			Object o2 = null;
			bool JugeRowIsEqual = false;
			// Columns come from the buffer row, so the incoming row must carry each of those
			// names. Extra incoming columns are not compared.
			foreach(DataColumn dc in rowFind.Table.Columns)//按目标缓存行的字段比较
			{
				o1 = rowCur[dc.ColumnName];
				o2 = rowFind[dc.ColumnName];
				if(!JugeDataRowInBuffer.CompareObject(o1,o2))
				{
					JugeRowIsEqual = true;
					rowFind[dc.ColumnName] = o2;
				}
			}

			if(JugeRowIsEqual)
			{
				curRowUpdateState = ETLWebInterface.RowUpdateState.Modify;
			}

			return curRowUpdateState;
		}

		/// <summary>
		/// 比较两个Object值是否相等的特殊实现(此方法为低性能实现，重点实现效果)
		/// </summary>
		/// <param name="objA"></param>
		/// <param name="objB"></param>
		/// <returns></returns>
		public static bool CompareObject(object objA, object objB)
		{
			bool IsEqual = false;
			// A CLR null on either side is never equal, not even null against null. DBNull equals
			// only DBNull.
			if(objA == null || objB == null)
			{
				IsEqual = false;
			}
			else if(objA == System.DBNull.Value && objB != System.DBNull.Value)
			{
				IsEqual = false;
			}
			else if(objA != System.DBNull.Value && objB == System.DBNull.Value)
			{
				IsEqual = false;
			}
			else if(objA == System.DBNull.Value && objB == System.DBNull.Value)
			{
				IsEqual = true;
			}
			else if(objA.GetType() != objB.GetType())
			{
				// When the runtime types differ, the text forms are compared first, so string "5"
				// equals int 5.
				System.Type t1 = objA.GetType();
				System.Type t2 = objB.GetType();
				string str1 = objA.ToString();
				string str2 = objB.ToString();
				if(str1 == str2)//类型不相同，值相同，返回相等
				{
					IsEqual = true;
				}
				else
				{
					// If either value is numeric, both texts are parsed as double. Int 5 against
					// decimal 5.0 gives "5" and "5.0", both parse to 5, and they count as equal. A
					// text that fails to parse, such as "abc", gives false.
					if((objA is int || objA is Int16 || objA is Int64 || objA is float || objA is double || objA is Decimal)
						|| (objB is int || objB is Int16 || objB is Int64 || objB is float || objB is double || objB is Decimal))
					{
						try
						{
							//都为数字类型，进行类型转换
							double dou1 = double.Parse(str1);
							double dou2 = double.Parse(str2);
							if(dou1 == dou2)
							{
								IsEqual = true;
							}
						}
						catch
						{
							IsEqual = false;
						}
					}
				}
				
			}
			else if(objA is int || objA is Int16 || objA is Int64 || objA is float || objA is double || objA is Decimal)
			{
				//可以进行隐式装箱
				if(objA is int)
				{
					// Both values have the same runtime type on this branch, so unboxing objB to
					// objA's type succeeds.
					if((int)objA == (int)objB)
					{
						IsEqual = true;
					}
				}
				else if(objA is Int16)
				{
					if((Int16)objA == (Int16)objB)
					{
						IsEqual = true;
					}
				}
				else if(objA is Int64)
				{
					if((Int64)objA == (Int64)objB)
					{
						IsEqual = true;
					}
				}
				else if(objA is float)
				{
					if((float)objA == (float)objB)
					{
						IsEqual = true;
					}
				}
				else if(objA is double)
				{
					if((double)objA == (double)objB)
					{
						IsEqual = true;
					}
				}
				else if(objA is decimal)
				{
					if((decimal)objA == (decimal)objB)
					{
						IsEqual = true;
					}
				}
			}
			else if(objA is DateTime)
			{
				// DateTime equality compares ticks only, so Kind is not considered.
				if((DateTime)objA == (DateTime)objB)
				{
					IsEqual = true;
				}
			}
			else if(objA is byte[])
			{
				byte[] by1 = (byte[])objA;
				byte[] by2 = (byte[])objB;
				// Two byte arrays are equal only with the same length and the same bytes in order.
				if(JugeDataRowInBuffer.PasswordEquals(by1,by2))
				{
					IsEqual = true;
				}
			}
			else
			{
				// Any other type, including string and bool, falls back to equal ToString text.
				string str1 = objA.ToString();
				string str2 = objB.ToString();
				if(str1 == str2)
				{
					IsEqual = true;
				}
			}

			return IsEqual;
		}

		/// <summary>
		/// 原实现方式作为参考
		/// </summary>
		/// <param name="objA"></param>
		/// <param name="objB"></param>
		/// <returns></returns>
		public static bool CompareObject_old(object objA, object objB)
		{
			// Follows the same branch order and rules as CompareObject, so the examples given
			// there apply here too.
			bool IsEqual = false;
			if(objA == null || objB == null)
			{
				IsEqual = false;
			}
			else if(objA == System.DBNull.Value && objB != System.DBNull.Value)
			{
				IsEqual = false;
			}
			else if(objA != System.DBNull.Value && objB == System.DBNull.Value)
			{
				IsEqual = false;
			}
			else if(objA == System.DBNull.Value && objB == System.DBNull.Value)
			{
				IsEqual = true;
			}
			else if(objA.GetType() != objB.GetType())
			{
				System.Type t1 = objA.GetType();
				System.Type t2 = objB.GetType();
				string str1 = objA.ToString();
				string str2 = objB.ToString();
				if(str1 == str2)//类型不相同，值相同，返回相等
				{
					IsEqual = true;
				}
				else
				{
					if((objA is int || objA is Int16 || objA is Int64 || objA is float || objA is double || objA is Decimal)
						|| (objB is int || objB is Int16 || objB is Int64 || objB is float || objB is double || objB is Decimal))
					{
						try
						{
							//都为数字类型，进行类型转换
							double dou1 = double.Parse(str1);
							double dou2 = double.Parse(str2);
							if(dou1 == dou2)
							{
								IsEqual = true;
							}
						}
						catch
						{
							IsEqual = false;
						}
					}
				}
				
			}
			else if(objA is int || objA is Int16 || objA is Int64 || objA is float || objA is double || objA is Decimal)
			{
				//可以进行隐式装箱
				if(objA is int)
				{
					if((int)objA == (int)objB)
					{
						IsEqual = true;
					}
				}
				else if(objA is Int16)
				{
					if((Int16)objA == (Int16)objB)
					{
						IsEqual = true;
					}
				}
				else if(objA is Int64)
				{
					if((Int64)objA == (Int64)objB)
					{
						IsEqual = true;
					}
				}
				else if(objA is float)
				{
					if((float)objA == (float)objB)
					{
						IsEqual = true;
					}
				}
				else if(objA is double)
				{
					if((double)objA == (double)objB)
					{
						IsEqual = true;
					}
				}
				else if(objA is decimal)
				{
					if((decimal)objA == (decimal)objB)
					{
						IsEqual = true;
					}
				}
			}
			else if(objA is DateTime)
			{
				if((DateTime)objA == (DateTime)objB)
				{
					IsEqual = true;
				}
			}
			else if(objA is byte[])
			{
				byte[] by1 = (byte[])objA;
				byte[] by2 = (byte[])objB;
				if(JugeDataRowInBuffer.PasswordEquals(by1,by2))
				{
					IsEqual = true;
				}
			}
			else
			{
				string str1 = objA.ToString();
				string str2 = objB.ToString();
				if(str1 == str2)
				{
					IsEqual = true;
				}
			}

			return IsEqual;
		}

		/// <summary>
		/// 比较两个值是否相等
		/// </summary>
		/// <param name="b1"></param>
		/// <param name="b2"></param>
		/// <returns></returns>
		static bool PasswordEquals(byte[] b1, byte[] b2)
		{
			// Two null arrays count as equal, while a single null does not.
			if(b1 == null && b2 == null) return true;
			if(b1 == null || b2 == null) return false;
			if(b1.Length != b2.Length) return false;
			// Returns false at the first differing byte. Equal lengths are already guaranteed
			// above.
			for(int i = 0;i < b1.Length;i ++)
				if(b1[i] != b2[i])return false;
			return true;
		}

		/// <summary>
		/// 获取更新SQL
		/// </summary>
		/// <param name="curNeedUpdateRow">待更新的行</param>
		/// <param name="curBufferFindDBRow">Buffer中找到的行</param>
		/// <returns>更新SQL</returns>
		private string GetUpdateSQL(DataRow curNeedUpdateRow, DataRow curBufferFindDBRow)
		{
			// The SET part gets only columns whose value differs from the buffer row. The WHERE
			// part gets every field flagged PrimaryKey, and key fields are still tested for SET
			// like any other field.
			string strSqlUpdate = string.Format("Update {0} Set ",curDataBlock.strTargetTableName);
			
			
			//拼接字段Update数据
			string strFieldUpdateTemp = "";
			//拼接主键语句
			string strPrimaryTemp = "";
			string strFieldValue = "";
			foreach(FieldInfo fi in this.curFieldInfo)
			{
				//获取主键语句
				if(fi.PrimaryKey)
				{
					// Several key conditions are joined with " and ".
					if(strPrimaryTemp != "")
					{
						strPrimaryTemp = strPrimaryTemp + " and ";
					}
					// FiledType must equal the lower-case text "system.datetime" exactly to take
					// the date path.
					if (fi.FiledType == "system.datetime")
					{
						//有时间的会出现数据库操作不正常的问题。
						strFieldValue = curNeedUpdateRow[fi.Name].ToString();
                        
						// For Oracle, a key date whose text is longer than 10 characters is
						// reformatted as yyyy-MM-dd HH:mm:ss and wrapped in TO_DATE with the
						// matching HH24 mask. A shorter one is treated as date-only.
						if (dbAccessTarget.curDBKind == DBKind.Oracle)
						{
                            if(strFieldValue.Length > 10)
                            {
                                strFieldValue = DateTime.Parse(strFieldValue).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                                if (strFieldValue.EndsWith("00:00:00.0"))
                                {
                                    strFieldValue = strFieldValue.Substring(0, 10);
                                    strPrimaryTemp += fi.Name + " = '" + strFieldValue + "'";
                                }
                                else
                                {
                                    strPrimaryTemp = strPrimaryTemp + fi.FieldHeadStr + fi.Name + fi.FieldEndStr + " = TO_DATE('" + strFieldValue + "' , 'yyyy-MM-dd HH24:mi:ss')";
                                }
                            }
                            else
                            {
                                strPrimaryTemp += (fi.Name + " = " + "TO_DATE('" + DateTime.Parse(strFieldValue).ToString("yyyy-MM-dd") + "' , 'yyyy-MM-dd')");
                            }
						}
						else
						{
							// Other databases get the full date and time text between the field's
							// HeadStr and EndStr.
							strPrimaryTemp = strPrimaryTemp + fi.FieldHeadStr + fi.Name + fi.FieldEndStr + " = " + fi.HeadStr + DateTime.Parse(strFieldValue).ToString("yyyy-MM-dd HH:mm:ss") + fi.EndStr;
						}
					}
					else
					{
						// Non-date keys read the row's Original version, so the row must have one.
						// Single quotes in the value are doubled.
						strPrimaryTemp = strPrimaryTemp + fi.FieldHeadStr + fi.Name + fi.FieldEndStr + " = " + fi.HeadStr + curNeedUpdateRow[fi.Name,DataRowVersion.Original].ToString().Replace("'", "''") + fi.EndStr;
					}
				}

				object curValue;
				//首先对大字段类型进行判断
				if(fi.IsBLOB)
				{
					// For BLOB fields, equal values are skipped and a DBNull new value becomes
					// "name = empty_blob()". Any other differing value returns "!BLOB!" at once,
					// dropping the statement built so far.
					curValue = curNeedUpdateRow[fi.Name];
					object oldValue = curBufferFindDBRow[fi.Name];
					if (CompareObject(curValue, oldValue))
					{
						continue;
					}
					if (curValue == DBNull.Value)
					{
						//值为空值的情况
						if (strFieldUpdateTemp != "")
						{
							//说明不为空
							strFieldUpdateTemp = strFieldUpdateTemp + ",";
						}
						strFieldUpdateTemp += fi.Name + " = empty_blob()";
						continue;
					}
					//说明字段不空
					return "!BLOB!";
				}

				//如果当前Update值为空，略过此字段
				if(NullValueFiledIgnore)
				{
					// With NullValueFiledIgnore set, a new value whose text trims to empty,
					// including DBNull, is left out of the SET list.
					if(string.IsNullOrEmpty(curNeedUpdateRow[fi.Name].ToString().Trim()))
					{
						continue;
					}
				}
				//如果数值不一致，插入此字段
				if (!CompareObject(curNeedUpdateRow[fi.Name], curBufferFindDBRow[fi.Name, DataRowVersion.Original]))
				{
					// The test above compares against the buffer row's Original version. Only a
					// differing value is turned into text here.
					strFieldValue = Convert.ToString(curNeedUpdateRow[fi.Name]);
                    if (strFieldValue.Length > 4000)
                    {
                        //超出数据库Varchar2（4000）大小 按照字符形式保存
                        fi.IsCLOB = true;
                        // IsCLOB is set on the shared FieldInfo, so the flag stays on for later
                        // rows that use the same array.
                        return "!BLOB!";
					}
                  
					// A comma goes before every assignment except the first.
					if(strFieldUpdateTemp != "")
					{
						strFieldUpdateTemp = strFieldUpdateTemp + ",";
					}
					// Empty text, which includes DBNull, is written as "name = null".
					if(!string.IsNullOrEmpty(strFieldValue))
					{
						strFieldUpdateTemp = strFieldUpdateTemp + fi.FieldHeadStr + fi.Name + fi.FieldEndStr + " = ";
						if (fi.FiledType == "system.datetime")
						{
							//有时间的会出现数据库操作不正常的问题。
							if (dbAccessTarget.curDBKind == DBKind.Oracle)
							{
							    // Oracle date values follow the same length rule as key dates.
							    // Text longer than 10 characters gives TO_DATE with a time mask,
							    // and shorter text gives yyyy-MM-dd between HeadStr and EndStr.
							    if(strFieldValue.Length > 10)
                                {
                                    strFieldValue = DateTime.Parse(strFieldValue).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                                    if (strFieldValue.EndsWith("00:00:00.0"))
                                    {
                                        strFieldValue = strFieldValue.Substring(0, 10);
                                        strFieldUpdateTemp += fi.Name + " = '" + strFieldValue + "'";
                                    }
                                    else
                                    {
                                        strFieldUpdateTemp = strFieldUpdateTemp + "TO_DATE('" + strFieldValue + "' , 'yyyy-MM-dd HH24:mi:ss')";
                                    }
                                }
                                else
                                {
                                    strFieldUpdateTemp = strFieldUpdateTemp + fi.HeadStr + DateTime.Parse(strFieldValue).ToString("yyyy-MM-dd") + fi.EndStr;
                                }
							}
							else
							{
								strFieldUpdateTemp = strFieldUpdateTemp + fi.HeadStr + DateTime.Parse(strFieldValue).ToString("yyyy-MM-dd HH:mm:ss") + fi.EndStr;
							}
						}
						else
						{
							// Other values go between HeadStr and EndStr with single quotes
							// doubled, so it's becomes it''s.
							strFieldUpdateTemp = strFieldUpdateTemp + fi.HeadStr + strFieldValue.Replace("'", "''") + fi.EndStr;
						}
					}
					else
					{
						strFieldUpdateTemp = strFieldUpdateTemp + fi.FieldHeadStr + fi.Name + fi.FieldEndStr + " = " + "null";
					}
				}
				

			}   
			// With no differing column the result is empty, which GetExecSQL reports as
			// OPIgnoreNotSave.
			if(strFieldUpdateTemp.Trim() == "")
			{
				return "";
			}

			// The result has the form "Update T Set A = ..., B = ... where K1 = ... and K2 = ...".
			strSqlUpdate = strSqlUpdate + strFieldUpdateTemp + " where " + strPrimaryTemp;
			return strSqlUpdate;
		}


		/// <summary>
		/// 获取插入SQL
		/// </summary>
		/// <param name="curRow">待插入的行</param>
		/// <returns>插入SQL</returns>
		private string GetInsertSQL(DataRow curRow)
		{
			// The statement has the form "Insert Into table (cols) values (vals)" and names only
			// fields whose value text is non-empty.
			string strSQLInsert = string.Format("Insert Into {0} (",curDataBlock.strTargetTableName);
			//拼接字段名修饰符
			string strFieldList = "";
			//拼接字段值修饰符
			string strFieldValueList = "";
			string strFieldValue = "";
			foreach(FieldInfo fi in this.curFieldInfo)
			{
				//首先对大字段类型进行判断
				if(fi.IsBLOB)
				{
                    // A non-empty BLOB value cannot be written into the statement text, so the
                    // marker is returned. An empty one is written as empty_blob().
                    if (!string.IsNullOrEmpty(curRow[fi.Name].ToString()))
                    {
                        //非空，非lob类型插入
                        return "!BLOB!";
                    }
					strFieldValue = "empty_blob()";
				}
				else
				{
					strFieldValue = curRow[fi.Name].ToString();
                    if (strFieldValue.Length > 4000)
                    {
                        //超出数据库Varchar2（4000）大小 按照字符存储形式保存
                        fi.IsCLOB = true;
                        return "!BLOB!";
					}
				}
				
				
				// Empty text, including DBNull, drops the field from both lists, so that column is
				// not named in the statement.
				if(strFieldValue == "" )
				{
					continue;
				}
				// Both lists get their comma together, which keeps each column aligned with its
				// value.
				if(strFieldList != "")
				{
					strFieldList += ",";
					strFieldValueList += ",";
				}
				strFieldList = strFieldList + fi.FieldHeadStr + fi.Name + fi.FieldEndStr;
				if (fi.FiledType == "system.datetime")
				{
					//有时间的会出现数据库操作不正常的问题。
					if (dbAccessTarget.curDBKind == DBKind.Oracle)
					{
						// Oracle dates follow the same length rule as in GetUpdateSQL.
						if(strFieldValue.Length > 10)
						{
							strFieldValue = DateTime.Parse(strFieldValue).ToString("yyyy-MM-dd HH:mm:ss").Trim();
							if(strFieldValue.EndsWith("00:00:00.0"))
							{
								strFieldValue = strFieldValue.Substring(0, 10);
								strFieldValueList += "'" + strFieldValue + "'";
							}
							else
							{
								strFieldValueList = strFieldValueList + "TO_DATE('" + strFieldValue + "' , 'yyyy-MM-dd HH24:mi:ss')";
							}
						}
						else
						{
							strFieldValueList = strFieldValueList + fi.HeadStr + DateTime.Parse(strFieldValue).ToString("yyyy-MM-dd") + fi.EndStr;
						}
					}
					else
					{
						strFieldValueList = strFieldValueList + fi.HeadStr + DateTime.Parse(strFieldValue).ToString("yyyy-MM-dd HH:mm:ss") + fi.EndStr;
					}
				}
				else
				{
					strFieldValueList = strFieldValueList + fi.HeadStr + strFieldValue.Replace("'", "''") + fi.EndStr;
				}
			}

			// If every field was skipped, both lists are empty and the result is "Insert Into T ()
			// values ()".
			strSQLInsert = strSQLInsert + strFieldList + ") values (" + strFieldValueList + ")";
			return strSQLInsert;
		}
	}
}
