/*
 * Copies a bill and the rows it depends on from a source database into a target database, guided
 * by a relationship map that the constructor loads from a text file. ImportABill starts ImportData
 * on the bills table. ImportData looks for the row in the target and then in the source, in both
 * the main and the history table. It first imports each referenced row by recursion, then builds
 * and runs one INSERT per source row, then imports the dependent rows. The business date seen
 * while writing a bill row is kept on the instance and used for serial numbers in the rows
 * imported after it. DeleteBusinessOneDay runs a stored SQL script against the target inside one
 * transaction.
 */
using System;
using System.Text;
using System.Data;
using TransferData.DAL.ImportDataSetTableAdapters;
using TransferData.DAL;
using TransferData.Properties;
using System.IO;
using System.Windows.Forms;

namespace TransferData
{
    public class BillTransfer
    {
        /// <summary>
        /// Both connection strings start from CommonMethod values and can be replaced through the
        /// properties. Every check and read before an insert uses these two fields, so they must be
        /// set before ImportData is first called.
        /// </summary>
        private string mSourceConnectionString = CommonMethod.OriginalSqlConnection;
        private string mTargetConnectionString = CommonMethod.BackupSqlConnection;
        /// <summary>
        /// Shared across recursive ImportData calls. It is set while a Meal_Bills row is written
        /// and read later when Meal_BalanceSerialNo and Meal_SerialNo rows are imported, so the
        /// bill has to be inserted before those rows.
        /// </summary>
        private string mBillBusinessDate = string.Empty;
        /// <summary>
        /// Relationship map queried by table name and ColumnType (FOREIGNKEY, SetNull, UNIQUEKEY,
        /// importsort) for each imported table.
        /// </summary>
        private ImportDataSet.ImportTableDataTable mImDT = new ImportDataSet.ImportTableDataTable();
        public string SourceConnectionString
        {
            set
            {
                this.mSourceConnectionString = value;
            }
            get
            {
                return this.mSourceConnectionString;
            }
        }
        public string TargetConnectionString
        {
            set
            {
                this.mTargetConnectionString = value;
            }
            get
            {
                return this.mTargetConnectionString;
            }
        }

        /// <summary>
        /// Loads the table map from importtable.txt, writing it from the embedded resource first if
        /// the file is missing. Each non-empty line is
        /// TableName,TableType,ColumnName,ForeignTable,ColumnType, and the fourth and fifth fields
        /// are swapped relative to the row's layout. A line with fewer than five fields throws.
        /// </summary>
        public BillTransfer()
        {
            // The map file sits next to the executable, so each install keeps its own editable
            // copy.
            string filename = Application.StartupPath + "\\importtable.txt";

            if (!File.Exists(filename))
            {
                // GetBytes returns only the encoded text, so the file is written from the resource
                // content without a byte-order mark.
                byte[] fc = new UTF8Encoding(true).GetBytes(Resources.importtable);
                FileStream fileOpen = File.Create(filename, fc.Length);
                fileOpen.Write(fc, 0, fc.Length);
                fileOpen.Dispose();
            }

            StreamReader sr = new StreamReader(filename, Encoding.Default);
            string line;
            // 从文件逐行读取，直到文件的末尾 
            while ((line = sr.ReadLine()) != null)
            {
                if(line != string.Empty)
                {
                    try
                    {
                        // Fields after the fifth are ignored. A short line causes an index error
                        // that the catch turns into the table-map exception.
                        string[] fields = line.Split(new char[] { ',' });
                        ImportDataSet.ImportTableRow newRow = mImDT.NewImportTableRow();
                        newRow.TableName = fields[0];
                        newRow.TableType = fields[1];
                        newRow.ColumnName = fields[2];
                        newRow.ColumnType = fields[4];
                        newRow.ForeignTable = fields[3];

                        mImDT.AddImportTableRow(newRow);
                    }
                    catch
                    {
                        // The reader is closed before rethrowing so the file is not left open. The
                        // original exception is replaced, and an error from AddImportTableRow ends
                        // up here too.
                        sr.Close();
                        throw new Exception("账单关系表错误");
                    }
                }
            }
            sr.Close();
        }

        /// <summary>
        /// Runs the bills import for one Guid and ignores its result code. Any exception is logged
        /// with the message and the bill id and is not passed on to the caller.
        /// </summary>
        public void ImportABill(System.Guid mBillid)
        {
            string mNewId = string.Empty;
            try
            {
                ImportData("Bills", false, "Id", mBillid.ToString(), false, out mNewId);
            }
            catch(Exception e)
            {
                Logs.Write("转移数据时出错："+e.Message+"，出错BillId:"+mBillid.ToString());
            }
        }

        /// <summary>
        /// Returns 0 when the row was inserted or already exists in the target, 1 when mNewId holds
        /// a replacement id to use instead, and -1 when the row cannot be found or a dependency
        /// fails. Base tables are used under their own name, and other tables get the Meal_ and
        /// Meal_History_ prefixes. For example, "Bills" becomes Meal_Bills, with Meal_History_Bills
        /// as the fallback.
        /// </summary>
        public int ImportData(string mTableName, bool isBaseTable, string mColumnName ,string mId,bool isIdNumber, out string mNewId)
        {
            bool hasHistory = false;
            string checkSql = string.Empty;
            bool isExist = false;
            DataSet ds = null;
            string wzTableName = string.Empty;
            string hisTableName = string.Empty;
            mNewId = string.Empty;
            if(isBaseTable)
            {
                wzTableName = mTableName;
            }
            else
            {
                wzTableName = "Meal_" + mTableName;
                hisTableName = "Meal_History_" + mTableName;
            }

            // A row already in the target, in either the main or the history table, counts as
            // imported. It returns 0 so that recursion stops at shared rows.
            checkSql = CreateCheckString(wzTableName, mColumnName, mId, isIdNumber);
            isExist = SqlHelper.Exists(mTargetConnectionString, checkSql);
            if(!isBaseTable && !isExist)
            {
                checkSql = CreateCheckString(hisTableName, mColumnName, mId, isIdNumber);
                isExist = SqlHelper.Exists(mTargetConnectionString, checkSql);
            }
            if(isExist)
            {
                return 0;
            }
           
            checkSql = CreateCheckString(wzTableName, mColumnName, mId, isIdNumber);
            isExist = SqlHelper.Exists(mSourceConnectionString, checkSql);
            hasHistory = false;
            // A non-base row found only in the source history table is read from there later but
            // always inserted into the main table.
            if (!isBaseTable && !isExist)
            {
                checkSql = CreateCheckString(hisTableName, mColumnName, mId, isIdNumber);
                isExist = SqlHelper.Exists(mSourceConnectionString, checkSql);
                if(!isExist)
                {
                    return -1;
                }
                hasHistory = true;
            }

            if(!isExist)
            {
                if(isBaseTable)
                {
                    checkSql = CreateGetFirstIdString(wzTableName);
                    object firstId = SqlHelper.ExecuteScalar(mTargetConnectionString, checkSql);
                    if(firstId == null)
                    {
                        return -1;
                    }
                    mNewId = firstId.ToString();
                    return 1;
                }
            }

            if (hasHistory)
            {
                checkSql = CreateQueryString(hisTableName, mColumnName, mId, isIdNumber);
            }
            else
            {
                checkSql = CreateQueryString(wzTableName, mColumnName, mId, isIdNumber);
            }
            ds = SqlHelper.ExecuteDataSet(mSourceConnectionString, checkSql);

            if(ds == null || ds.Tables == null || ds.Tables.Count < 1)
            {
                return -1;
            }
            DataTable dt = ds.Tables[0];
            if(dt == null || dt.Rows.Count < 1)
            {
                return -1;
            }
            //创建插入物理表的sql
            string insertSql = "INSERT INTO " + wzTableName + "(";
            // The column list follows the source result's column order, and the VALUES loop below
            // walks the same columns so that every value lines up.
            foreach (DataColumn dc in dt.Columns)
            { 
                insertSql = insertSql + dc.ColumnName + ",";
            }
            insertSql = insertSql.Substring(0, insertSql.Length - 1);
            insertSql = insertSql + ") VALUES (";
            //取出外键、置空、唯一键及排序的关系行
            DataRow[] drZwjs = mImDT.Select("TableName = '"+mTableName+ "' and ColumnType = 'FOREIGNKEY'");
            DataRow[] drSetNulls = mImDT.Select("TableName = '" + mTableName + "' and ColumnType = 'SetNull'");
            DataRow[] drUniqueKeys = mImDT.Select("TableName = '" + mTableName + "' and ColumnType = 'UNIQUEKEY'");
            DataRow[] drSorts = mImDT.Select("TableName = '" + mTableName + "' and ColumnType = 'importsort'");
            bool isNumber = false;

            foreach (DataRow mDr in dt.Rows)
            {
                // Each non-null foreign key is imported first as a base table keyed by Id, so the
                // referenced row exists before this insert. An Int32 value marks the key as
                // numeric, and a result of 1 rewrites the column with the returned id as Int64 or
                // Guid.
                if(drZwjs != null && drZwjs.Length > 0)
                {
                    foreach (DataRow drzw in drZwjs)
                    {
                        isNumber = false;
                        if(mDr[drzw["ColumnName"].ToString()] != DBNull.Value)
                        {
                            if (mDr[drzw["ColumnName"].ToString()].GetType() == typeof(Int32))
                            {
                                isNumber = true;
                            }
                            string newZwId = string.Empty;
                            int zwresult = ImportData(drzw["ForeignTable"].ToString(), true, "Id", mDr[drzw["ColumnName"].ToString()].ToString(), isNumber, out newZwId);

                            // A failed dependency stops the whole import with -1. Rows already
                            // inserted earlier in this call stay in the target.
                            if (zwresult ==-1)
                            {
                                return -1;
                            }
                            if (zwresult == 1)
                            {
                                if (isNumber)
                                {
                                    mDr[drzw["ColumnName"].ToString()] = Convert.ToInt64(newZwId);
                                }
                                else
                                {
                                    mDr[drzw["ColumnName"].ToString()] = new Guid(newZwId);
                                }
                            }
                        }
                    }
                }
                if(drSetNulls != null && drSetNulls.Length > 0)
                {
                    foreach (DataRow drsetnull in drSetNulls)
                    {
                        mDr[drsetnull["ColumnName"].ToString()] = DBNull.Value;
                    }
                }
                if (drUniqueKeys != null && drUniqueKeys.Length > 0)
                {
                    foreach (DataRow drUniqueKey in drUniqueKeys)
                    {
                        // For a "No" column, CheckTableNo picks a free number in the target when
                        // the original is already taken.
                        if(drUniqueKey["ColumnName"].ToString() =="No")
                        {
                            string newNo = string.Empty;
                            bool req = CheckTableNo(wzTableName, mDr[drUniqueKey["ColumnName"].ToString()].ToString(), out newNo);
                            if (req)
                            {
                                mDr[drUniqueKey["ColumnName"].ToString()] = newNo;
                            }
                        }
                        else
                        {
                            // Any other unique-key value found in the target means an equal row is
                            // already there. That row's Id is returned with 1, which ends this
                            // call before this row and any later rows are inserted.
                            string unKey = mDr[drUniqueKey["ColumnName"].ToString()].ToString();
                            checkSql = CreateQueryString(wzTableName, drUniqueKey["ColumnName"].ToString(), unKey, false);
                            ds = SqlHelper.ExecuteDataSet(mTargetConnectionString, checkSql);
                            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                            {
                                DataTable unDt = ds.Tables[0];
                                if(unDt != null && unDt.Rows.Count > 0)
                                {
                                    DataRow unDr = unDt.Rows[0];
                                    
                                        mNewId = unDr["Id"].ToString();
                                        return 1;
                                }
                            } 
                        }
                    }
                }
                //设置修改外键后的字段
                if(mTableName=="BusinessHours")
                {
                    mDr["IsInActive"] = true;
                }
                //先创建可插入的语句
                string nInsertSql = insertSql;
                // Identity insert wraps the statement for numeric ids so the source id is kept. It
                // uses the logical table name.
                if(isIdNumber)
                {
                    nInsertSql = "set IDENTITY_INSERT " + mTableName + " on;"+nInsertSql;
                }
                //创建客账时取营业日
                if(wzTableName.Contains("Meal_Bills"))
                {
                    // The first column whose name contains BUSINESSDATE, in any case, sets the
                    // bill date before the value loop. The NO column can then use it even if it
                    // comes before the date column.
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if(dc.ColumnName.ToUpper().Contains("BUSINESSDATE"))
                        {
                            mBillBusinessDate = mDr[dc.ColumnName].ToString();
                            break;
                        }
                    }
                }
                //依次插入值
                foreach (DataColumn dc in dt.Columns)
                {
                    //向房账表里面插入账号
                    if(wzTableName.Contains("Meal_BalanceSerialNo")&& dc.ColumnName.Contains("SerialNo"))
                    {
                        // Serial numbers are not copied. GetBalanceSerialNo derives a new one for
                        // the bill's business date from what is already in the target.
                        string accountNo = GetBalanceSerialNo(mBillBusinessDate);
                        nInsertSql = nInsertSql + "'" + accountNo + "',";
                    }
                    else if(wzTableName.Contains("Meal_Bills") &&dc.ColumnName.Contains("BusinessDate"))
                    {
                        // The date is reformatted invariantly so that GetBalanceSerialNo and the
                        // SQL text both get a culture-independent value.
                        mBillBusinessDate = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:yyyy-MM-ddTHH:mm:ss.fff}", mDr[dc.ColumnName]);
                        nInsertSql = nInsertSql + "'" + mBillBusinessDate + "',";
                    }
                    else if (wzTableName.Contains("Meal_Bills") && dc.ColumnName.ToUpper() == "NO")
                    {
                        string no = GetBalanceSerialNo(mBillBusinessDate);
                        nInsertSql = nInsertSql + "'" + no + "',";
                    }
                    else if (wzTableName.Contains("Meal_SerialNo") && dc.ColumnName.ToUpper().Contains("SERIALNO"))
                    {
                        string serialNo = GetBalanceSerialNo(mBillBusinessDate);
                        // Meal_SerialNo stores only the last four digits. For example, a serial
                        // ending in 00001 is written as "0001".
                        nInsertSql = nInsertSql + "'" + serialNo.Substring(serialNo.Length-4,4) + "',";
                    }
                    else
                    {
                        // The value is formatted by its runtime type. Strings are escaped and
                        // quoted, Guid and DateTime values are quoted, Int32, Decimal and Byte
                        // values are written raw, and Booleans become 1 or 0. DBNull and any type
                        // not listed are written as NULL.
                        System.Type sType = mDr[dc.ColumnName].GetType();
                        string fname = sType.FullName;
                        switch (fname)
                        {
                            case "System.Guid":
                                nInsertSql = nInsertSql + "'" + mDr[dc.ColumnName].ToString() + "',";
                                break;
                            case "System.String":
                                nInsertSql = nInsertSql + "'" + EscapeSql(mDr[dc.ColumnName].ToString()) + "',";
                                break;
                            case "System.Int32":
                                nInsertSql = nInsertSql + mDr[dc.ColumnName].ToString() + ",";
                                break;
                            case "System.Decimal":
                                nInsertSql = nInsertSql + mDr[dc.ColumnName].ToString() + ",";
                                break;
                            case "System.DateTime":
                                nInsertSql = nInsertSql + "'" + ((DateTime)mDr[dc.ColumnName]).ToString("yyyy-MM-ddTHH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + "',";
                                break;
                            case "System.Boolean":
                                if ((bool)mDr[dc.ColumnName])
                                {
                                    nInsertSql = nInsertSql + 1 + ",";
                                }
                                else
                                {
                                    nInsertSql = nInsertSql + 0 + ",";
                                }
                                break;
                            case "System.Byte":
                                nInsertSql = nInsertSql + mDr[dc.ColumnName].ToString() + ",";
                                break;        
                            case "System.DBNull":
                                nInsertSql = nInsertSql + "NULL,";
                                  break;
                            default:
                                nInsertSql = nInsertSql + "NULL,";
                                break;
                        }
                    }
                }
                // Removes the trailing comma left after the last value.
                nInsertSql = nInsertSql.Substring(0, nInsertSql.Length - 1);
                nInsertSql = nInsertSql + ");\r\n";
                if (isIdNumber)
                {
                    nInsertSql = nInsertSql+ "set IDENTITY_INSERT " + mTableName + " off;";
                }
                SqlHelper.ExecuteNonQueryText(mTargetConnectionString, nInsertSql);
                //处理相关排序数据
                if (drSorts != null && drSorts.Length > 0)
                {
                    // Importsort relations import dependent rows after this insert. They match the
                    // dependent table's given column against this row's Id as text, and their
                    // result codes are ignored.
                    foreach (DataRow drSort in drSorts)
                    {
                        string newSortId = string.Empty;
                        ImportData(drSort["ForeignTable"].ToString(), false, drSort["ColumnName"].ToString(), mDr["Id"].ToString(), false, out newSortId);
                    }
                }
            }
            return 0;
        }


        /// <summary>
        /// Creates the script file from the embedded resource when it is missing, reads all of it
        /// and swaps its fixed date literal for the chosen day. The whole script then runs as one
        /// command in a target transaction. Any failure rolls back and is rethrown as
        /// ApplicationException with the message, and the connection is closed in every case.
        /// </summary>
        public void DeleteBusinessOneDay(DateTime mBusinessDate)
        {
            string filename = Application.StartupPath + "\\DeleteBusiness.txt";

            if (!File.Exists(filename))
            {
                byte[] fc = new UTF8Encoding(true).GetBytes(Resources.DeleteBusiness);
                FileStream fileOpen = File.Create(filename, fc.Length);
                fileOpen.Write(fc, 0, fc.Length);
                fileOpen.Dispose();
            }

            StreamReader sr = new StreamReader(filename, Encoding.Default);
            string sqlString = sr.ReadToEnd();
            sr.Close();

            string strDate = mBusinessDate.ToString("yyyy-MM-dd");
            // Every occurrence of that exact literal is replaced with the day in yyyy-MM-dd form.
            sqlString = sqlString.Replace("2015-12-11", strDate);
            
            System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(TargetConnectionString);
            con.Open();
            System.Data.SqlClient.SqlCommand com = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlTransaction tx = con.BeginTransaction();
            try
            {
                com.Connection = con;
                com.Transaction = tx;
                com.CommandText = sqlString;
                com.ExecuteNonQuery();
                tx.Commit();
            }
            catch (Exception ex)
            {
                tx.Rollback();
                throw new ApplicationException("事务操作出错，系统信息：" + ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal. Null is returned
        /// unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Numeric ids are placed in the SQL unquoted and unescaped, and all other values are
        /// escaped and quoted.
        /// </summary>
        private string CreateQueryString(string mTableName, string mColumnName, string mId, bool isNumber)
        {
            string wzSql = string.Empty;
            if (isNumber)
            {
                wzSql = "select * from " + mTableName + " where " + mColumnName + " = " +mId;
            }
            else
            {
                wzSql = "select * from " + mTableName + " where " + mColumnName + " = '" + EscapeSql(mId)+"'";
            }         
            return wzSql; 
        }

        /// <summary>
        /// No WHERE clause and ordering by No. A caller using ExecuteScalar gets the first column
        /// of the lowest-No row.
        /// </summary>
        private string CreateGetFirstIdString(string mTableName)
        {
            string wzSql = string.Empty;
            wzSql = "select * from " + mTableName + " Order By No ";
            return wzSql;
        }

        /// <summary>
        /// Builds the count query that SqlHelper.Exists evaluates. The quoting rules are the same
        /// as in CreateQueryString.
        /// </summary>
        private string CreateCheckString(string mTableName, string mColumnName, string mId, bool isNumber)
        {
            string wzSql = string.Empty;
            if (!isNumber)
            {
                wzSql = "select count(*) from " + mTableName + " where " + mColumnName + " = '" + EscapeSql(mId)+"'";
            }
            else
            {
                wzSql = "select count(*) from " + mTableName + " where " + mColumnName + " = " + mId;
            }
            return wzSql; 
        }

        /// <summary>
        /// Returns true with a replacement in mNewNo when the original No is taken in the target.
        /// The replacement comes from a counter starting at 1, left-padded with zeros to the
        /// original length. For example, a taken "0042" is followed by tries of "0001", "0002" and
        /// so on, until one is free. A free original returns false with mNewNo unchanged.
        /// </summary>
        private bool CheckTableNo(string mTableName, string mNo,out string mNewNo)
        {
            bool wzResult = true;
            mNewNo = string.Empty;
            string wzcheckSql = string.Empty;
            bool wzIsOk = false;
            bool wzHasChange = false;
            int wzNo = 0;
            int wzLength = mNo.Length;
            mNewNo = mNo;
            while(wzResult)
            {
                wzcheckSql = CreateCheckString(mTableName, "No", mNewNo, false);
                wzIsOk = SqlHelper.Exists(mTargetConnectionString, wzcheckSql);
                if (wzIsOk)
                {
                    wzHasChange = true;
                    wzNo = wzNo + 1;
                    mNewNo = wzNo.ToString();
                    while(mNewNo.Length < wzLength)
                    {
                        mNewNo = "0"+mNewNo;
                    }
                }
                else
                {
                    wzResult = false;
                }
            }
            return wzHasChange;
        }

        /// <summary>
        /// Normalizes the date to yyyy-MM-dd and reads the largest SerialNo among that day's bills
        /// in the target. With none, the result is the day as eight digits yyyyMMdd followed by
        /// 00001. Otherwise it is that maximum plus one as an Int64, so the day prefix carries over
        /// as long as the counter does not pass 99999.
        /// </summary>
        public string GetBalanceSerialNo(string mBusinessDate)
        {
            string result = string.Empty;
            string wzBusinessDate = Convert.ToDateTime(mBusinessDate).ToString("yyyy-MM-dd");
            string queryStr = "SELECT MAX(bs.SerialNo) FROM dbo.Meal_Bills AS b,dbo.Meal_BalanceSerialNo AS bs "+
            " WHERE b.Id = bs.BillId AND  b.BusinessDate = '" + wzBusinessDate +"'";
            //获取当前营业日最大账号
            object maxSerialNo = SqlHelper.ExecuteScalar(mTargetConnectionString, queryStr);
            if (maxSerialNo == null || maxSerialNo.ToString() == string.Empty)
            {
                result = wzBusinessDate.Replace("-", "") + "00001";
            }
            else
            {
                wzBusinessDate = maxSerialNo.ToString();
                result = (Convert.ToInt64(wzBusinessDate) + 1).ToString();
            }
            return result;
        }

    }
}
