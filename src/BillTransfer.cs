/*
 * Copies one bill, and every row it references, from a source SQL Server database into a target
 * database, following a relation table loaded from a text file at construction. ImportABill enters
 * ImportData at the Bills table. ImportData first imports the rows that foreign keys point to,
 * then blanks SetNull columns, renumbers clashing bill numbers, writes each row as an INSERT
 * batch, and finally imports the dependent tables marked importsort. Lookups and inserts are built
 * as SQL text and run through SqlHelper against one of the two connection strings. The business
 * date of the last bill row written is kept in a field and read later, when balance serial numbers
 * are generated in the same recursion. DeleteBusinessOneDay is separate: it runs a script file
 * inside one transaction on the target.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TransferData.BLL;
using System.IO;
using TransferData.DAL.ImportDataSetTableAdapters;
using TransferData.DAL;
namespace TransferData
{
    public class BillTransfer
    {
        /// <summary>
        /// 获取或设置数据来源服务器的连接字符串
        /// </summary>
        public string SourceConnectionString
        {
            set
            {
                mSourceConnectionString = value;
            }
            get
            {
                return mSourceConnectionString;
            }
        }

        /// <summary>
        /// 获取或设置数据目标服务器的连接字符串
        /// </summary>
        public string TargetConnectionString
        {
            set
            {
                mTargetConnectionString = value;
            }
            get
            {
                return mTargetConnectionString;
            }
        }
        /// <summary>
        /// Until the properties are set, the settings' connections are used. The source is only
        /// read, while the target receives the inserts and the delete script.
        /// </summary>
        private string mSourceConnectionString = CommonMethod.OriginalSqlConnection;
        private string mTargetConnectionString = CommonMethod.BackupSqlConnection;
        /// <summary>
        /// Holds the business date of the last Meal_BalanceSerialNo's parent bill row that
        /// ImportData wrote, and is empty until then. GetBalanceSerialNo converts it with
        /// Convert.ToDateTime, so a serial-number row must be written after a bill row in the same
        /// instance.
        /// </summary>
        private string mBillBusinessDate = string.Empty;
        /// <summary>
        /// Holds the relation rules, one row per line of importtable.txt. ImportData selects from
        /// it by TableName (the unprefixed name) and by the ColumnType values FOREIGNKEY, SetNull,
        /// UNIQUEKEY and importsort.
        /// </summary>
        private ImportDataSet.ImportTableDataTable mImDT = new ImportDataSet.ImportTableDataTable();
        /// <summary>
        /// 构造函数
        /// </summary>
        public BillTransfer()
        {

            //读取表关系文件
            string impfilename = Application.StartupPath + "\\importtable.txt";
            //检查源文件是否存在，如果存在则不进行重新生成，如果不存在则在重新生成该文件
            if (!File.Exists(impfilename))
            {
                // The file is written from the embedded resource only when it is missing, so an
                // edited copy next to the executable takes precedence over the built-in list.
                byte[] buff = new System.Text.UTF8Encoding(true).GetBytes(Properties.Resources.importtable);
                FileStream fs = File.Create(impfilename, buff.Length);
                fs.Write(buff, 0, buff.Length);
                fs.Dispose();
            }
            StreamReader sReader = new StreamReader(impfilename, System.Text.Encoding.Default);
            string strTemp = string.Empty;
            // Blank lines are skipped. Fields are split on plain commas, so a field cannot itself
            // contain a comma.
            while ((strTemp = sReader.ReadLine()) != null)//读取当前行信息
            {
                if (strTemp != string.Empty)
                {
                    try
                    {
                        // Field order per line is table name, table type, column name, foreign
                        // table, column type. The fourth field goes to ForeignTable and the fifth
                        // to ColumnType.
                        string[] strLines = strTemp.Split(',');
                        ImportDataSet.ImportTableRow mRow = mImDT.NewImportTableRow();
                        mRow.TableName = strLines[0];
                        mRow.TableType = strLines[1];
                        mRow.ColumnName = strLines[2];
                        mRow.ColumnType = strLines[4];
                        mRow.ForeignTable = strLines[3];
                        mImDT.AddImportTableRow(mRow);
                    }
                    catch
                    {
                        sReader.Close();
                        // Any parsing failure, including a line with fewer than five fields,
                        // replaces the error with this single message and stops construction.
                        throw new Exception("账单关系表错误");
                    }
                }
            }
            sReader.Close();
        }

        /// <summary>
        /// 移植单据，如果单据已经存在，那么忽略
        /// </summary>
        /// <param name="mBillid">单据Id，该值在数据库中是唯一的</param>
        public void ImportABill(Guid mBillid)
        {
            string strMsg = string.Empty;
            try
            {
                // Starts the recursive import at the Bills table, keyed by the bill's Guid Id as
                // text. The return code is discarded, so a -1 result ends without a log entry;
                // only exceptions are logged, together with the bill Id.
                ImportData("Bills", false, "Id", mBillid.ToString(), false, out strMsg);
            }
            catch (Exception ex)
            {
                Logs.Write("转移数据时出错：" + ex.Message + "，出错BillId:" + mBillid.ToString());
            }
        }

        /// <summary>
        /// 进行数据的移植
        /// </summary>
        /// <param name="mTableName">表的名称（不包含Meal_的前缀）</param>
        /// <param name="isBaseTable">是否是基础表（基础表也就是不包含外键的表）</param>
        /// <param name="mColumnName">列名</param>
        /// <param name="mId">该列对应的值</param>        
        /// <param name="isIdNumber">是否是基础表中的整形键</param>
        /// <param name="mNewId">返回值</param>
        /// <returns>相关成功与否的值0，操作成功1，记录已经存在，-1操作失败</returns>
        public int ImportData(string mTableName, bool isBaseTable, string mColumnName, string mId, bool isIdNumber, out string mNewId)
        {
            // Return codes as the code produces them: 0 when the row already exists in the target,
            // and also after the rows are inserted. 1, with mNewId set, when a missing base-table
            // row is replaced by the target's first row, or when a UNIQUEKEY value already exists
            // in the target. -1 when the row is absent from the source or a foreign-key import
            // fails.
            bool isInHistory = false;
            string strSqlSource = string.Empty;
            bool isSuccess = false;
            DataSet mDs = null;
            string mSourceTableName = string.Empty;
            string mSourceHistoryTableName = string.Empty;
            mNewId = string.Empty;

            // Base tables are used by their bare name and have no history table. Other tables are
            // looked up as Meal_<name> and then Meal_History_<name>, so Bills becomes Meal_Bills
            // and Meal_History_Bills.
            if (isBaseTable)
            {
                mSourceTableName = mTableName;
            }
            else
            {
                mSourceTableName = "Meal_" + mTableName;
                mSourceHistoryTableName = "Meal_History_" + mTableName;
            }
            //一、优先检查目标服务器是否存在该表或记录，首先检查基本表数据的存在
            strSqlSource = CreateCheckString(mSourceTableName, mColumnName, mId, isIdNumber);
            // The target is checked before the source, so a row already copied into either table
            // is never inserted twice. Importing the same bill again returns 0 here.
            isSuccess = SqlHelper.Exists(mTargetConnectionString, strSqlSource);
            if (!isBaseTable && !isSuccess)
            {
                strSqlSource = CreateCheckString(mSourceHistoryTableName, mColumnName, mId, isIdNumber);
                isSuccess = SqlHelper.Exists(mTargetConnectionString, strSqlSource);
            }
            if (isSuccess)//已经存在则直接跳出
                return 0;
            //二、检查源数据服务器是否存在该记录
            //处理基本表数据，如果是非基本表的话，那么便不需要检查基本表数据
            strSqlSource = CreateCheckString(mSourceTableName, mColumnName, mId, isIdNumber);
            // Repeats the same lookup against the source. isInHistory records which source table
            // holds the row, so the matching table is read below.
            isSuccess = SqlHelper.Exists(mSourceConnectionString, strSqlSource);
            isInHistory = false;
            if (!isBaseTable && !isSuccess)
            {
                strSqlSource = CreateCheckString(mSourceHistoryTableName, mColumnName, mId, isIdNumber);
                isSuccess = SqlHelper.Exists(mSourceConnectionString, strSqlSource);
                if (!isSuccess)//还不存在，那么便直接跳出循环了
                {
                    return -1;
                }
                isInHistory = true;
            }
            if (!isSuccess && isBaseTable)
            {
                // A base-table row missing from the source is not created. Instead, the scalar
                // from the target's rows ordered by No stands in for it, and the caller rewrites
                // its foreign-key column to that value. When no value comes back, the result is
                // -1.
                strSqlSource = CreateGetFirstIdString(mSourceTableName);
                object oId = SqlHelper.ExecuteScalar(mTargetConnectionString, strSqlSource);
                if (oId == null)
                {
                    return -1;
                }
                else
                {
                    mNewId = oId.ToString();
                    return 1;
                }
            }
            //是否已经处理完毕了,如果没有处理完毕那么便进行其他数据的处理了
            if (!isSuccess)
                return -1;
            if (isInHistory)
            {
                strSqlSource = CreateQueryString(mSourceHistoryTableName, mColumnName, mId, isIdNumber);
            }
            else
            {
                strSqlSource = CreateQueryString(mSourceTableName, mColumnName, mId, isIdNumber);
            }
            // An empty result ends with -1 before anything is written to the target.
            mDs = SqlHelper.ExecuteDataSet(mSourceConnectionString, strSqlSource);
            if (mDs == null || mDs.Tables == null || mDs.Tables.Count < 1)
                return -1;
            DataTable mSourceDT = mDs.Tables[0];
            if (mSourceDT == null || mSourceDT.Rows.Count < 1)
                return -1;
            // The column list comes from the source result, so the target table needs columns with
            // the same names. For example, columns Id, No and BusinessDate give "INSERT INTO
            // Meal_Bills(Id,No,BusinessDate) VALUES (". Rows read from the history table are still
            // inserted into the live Meal_ table.
            string targetInsertString = "INSERT INTO " + mSourceTableName + "(";
            foreach (DataColumn mCol in mSourceDT.Columns)
            {
                targetInsertString = targetInsertString + mCol.ColumnName + ",";
            }
            targetInsertString = targetInsertString.Substring(0, targetInsertString.Length - 1);
            targetInsertString += ") VALUES (";
            #region 处理单表数据
            //一、首先需要处理与该表有外键关联的数据，这时候应该通过Import方法来先进行处理该外键的数据
            DataRow[] foreignRemains = mImDT.Select("TableName = '" + mTableName + "' and ColumnType = 'FOREIGNKEY'");//外键关系
            //二、处理需要置NULL的数据
            DataRow[] setNullRemains = mImDT.Select("TableName = '" + mTableName + "' and ColumnType = 'SetNull'");//需要设空值的字段
            //三、处理唯一键的数据，处理的一般的步骤是：如果不是单号的话，那么就直接检查目标服务器是否存在从而进行直接跳过操作，如果是单号的话那么就检查，如果不存在的话那么便直接替换，如果存在的话那么就为该单号添加上001的格式
            DataRow[] uniquekeyRemains = mImDT.Select("TableName = '" + mTableName + "' and ColumnType = 'UNIQUEKEY'");//唯一键
            //该顺序表示先进行那些字段的扫描之后在进行进行字符串的拼接，也即BusinessDate需要先在扫描之后再进行拼接，否则将会出现前后不一致的情况，为null
            DataRow[] sortFirst = mImDT.Select("TableName = '" + mTableName + "' and ColumnType = 'importsort'");
            // Set per foreign key to true when the column's value is an Int32. It is passed on as
            // isIdNumber, so the nested lookup uses an unquoted number and the nested insert turns
            // on IDENTITY_INSERT.
            bool isNumber = false;
            foreach (DataRow mRow in mSourceDT.Rows)
            {
                //处理外键规则表
                if (foreignRemains != null && foreignRemains.Length > 0)
                {
                    // Referenced rows are imported before this row, so its foreign keys point to
                    // rows that exist in the target. Columns holding DBNull are left untouched.
                    foreach (DataRow dr in foreignRemains)
                    {
                        //处理规则如下：
                        //是NULL 不需要处理 
                        //是字符串那么不用修改
                        //是数字类型的但不是Id列那么便是改类型的编码，那么则直接需要根据编码获取ID
                        isNumber = false;
                        //如果外键的列为空值，那么便不需要进行下一步的操作
                        if (mRow[dr["ColumnName"].ToString()] == DBNull.Value)
                        {

                        }
                        else
                        {
                            if (mRow[dr["ColumnName"].ToString()].GetType() == typeof(int))
                            {
                                isNumber = true;
                            }
                            string strId = string.Empty;
                            // Recurses into the referenced table as a base table keyed by Id. A -1
                            // there aborts this import with -1, but rows of this table inserted in
                            // earlier loop iterations stay in the target.
                            int iRes = ImportData(dr["ForeignTable"].ToString(), true, "Id", mRow[dr["ColumnName"].ToString()].ToString(), isNumber, out strId);
                            if (iRes == -1)
                            {
                                return -1;
                            }
                            // A result of 1 means a substitute key was chosen, so the column is
                            // rewritten: numeric keys as Int64, others parsed as a Guid. A result
                            // of 0 keeps the source value.
                            if (iRes == 1)
                            {
                                if (isNumber)
                                {
                                    mRow[dr["ColumnName"].ToString()] = Convert.ToInt64(strId);
                                }
                                else
                                {
                                    mRow[dr["ColumnName"].ToString()] = new Guid(strId);
                                }
                            }
                        }
                    }
                }
                //处理将需要置空的特殊字段
                //处理需要置空的字段，将需要置空的字段直接进行替换
                if (setNullRemains != null && setNullRemains.Length > 0)
                {
                    foreach (DataRow dr in setNullRemains)
                    {
                        // SetNull columns are cleared before the INSERT is built, so they reach
                        // the target as NULL.
                        mRow[dr["ColumnName"].ToString()] = DBNull.Value;
                    }
                }
                if (uniquekeyRemains != null && uniquekeyRemains.Length > 0)
                {
                    foreach (DataRow dr in uniquekeyRemains)
                    {
                        // A UNIQUEKEY named No is renumbered rather than skipped. CheckTableNo
                        // supplies a free number when the value is already taken in the target.
                        if (dr["ColumnName"].ToString() == "No")
                        {
                            //如果检查出来外键中有单号的存在，那么便需要将单号特殊处理
                            string mNewNo = string.Empty;
                            bool isChangeNo = CheckTableNo(mSourceTableName, mRow[dr["ColumnName"].ToString()].ToString(), out mNewNo);
                            if (isChangeNo)
                            {
                                mRow[dr["ColumnName"].ToString()] = mNewNo;
                            }

                        }
                        else
                        {
                            //直接查看是否存在该唯一数据了
                            string checkValue = mRow[dr["ColumnName"].ToString()].ToString();
                            // Any other unique key already present in the target ends this import
                            // early: the found row's Id is returned with 1 and nothing is
                            // inserted, so the caller links to the existing row. The lookup uses
                            // the same table name as the insert.
                            strSqlSource = CreateQueryString(mSourceTableName, dr["ColumnName"].ToString(), checkValue, false);
                            mDs = SqlHelper.ExecuteDataSet(mTargetConnectionString, strSqlSource);
                            if (mDs != null && mDs.Tables != null && mDs.Tables.Count > 0)
                            {
                                DataTable mSourceSubDT = mDs.Tables[0];
                                if (mSourceSubDT != null && mSourceSubDT.Rows.Count > 0)
                                {
                                    DataRow mFindRow = mSourceSubDT.Rows[0];
                                    mNewId = mFindRow["Id"].ToString();
                                    return 1;
                                }
                            }
                        }
                    }
                }
                //如果默认有特殊处理的字段，那么应该直接替换过来
                if (mTableName == "BusinessHours")
                {
                    // Imported BusinessHours rows are written with IsInActive set to true,
                    // whatever the source held.
                    mRow["IsInActive"] = true;
                }
                string subInsertString = targetInsertString;
                // Writing explicit values into an identity column needs IDENTITY_INSERT on. It is
                // set for numeric-key base tables and for Meal_Bills, and switched off again at
                // the end of the same batch.
                if (isIdNumber)
                {
                    subInsertString = "set IDENTITY_INSERT " + mTableName + " on;" + subInsertString;
                }
                else if (mTableName == "Bills")
                {
                    subInsertString = "set IDENTITY_INSERT Meal_Bills on;" + subInsertString;
                }
                foreach (DataColumn mCol in mSourceDT.Columns)
                {
                    // Serial-number columns of Meal_BalanceSerialNo are not copied. Each gets the
                    // next number for the business date recorded from the last bill row.
                    if (mSourceTableName.Contains("Meal_BalanceSerialNo") && mCol.ColumnName.Contains("SerialNo"))
                    {
                        string checkValue = GetBalanceSerialNo(mBillBusinessDate);
                        subInsertString = subInsertString + "'" + checkValue + "',";
                        continue;
                    }
                    // Records the bill's business date for GetBalanceSerialNo. The bill row is
                    // inserted before its importsort children run, so this value is already set
                    // when their serial numbers are generated.
                    if (mSourceTableName.Contains("Meal_Bills") && mCol.ColumnName.Contains("BusinessDate"))
                    {
                        mBillBusinessDate = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:yyyy-MM-ddTHH:mm:ss.fff}", mRow[mCol.ColumnName]);
                        subInsertString = subInsertString + "'" + mBillBusinessDate + "',";
                        continue;
                    }
                    // Values are rendered by runtime type. Guid, DateTime and escaped strings are
                    // quoted; integers, Decimal and Byte are written bare; Boolean becomes 1 or 0;
                    // DBNull and any unlisted type, such as a byte array, become NULL. DateTime
                    // is written in ISO 8601 form with milliseconds, Decimal with ToString.
                    switch (mRow[mCol.ColumnName].GetType().FullName)
                    {
                        case "System.Guid":
                            subInsertString = subInsertString + "'" + mRow[mCol.ColumnName].ToString() + "',";
                            continue;
                        case "System.String":
                            subInsertString = subInsertString + "'" + EscapeSql(mRow[mCol.ColumnName].ToString()) + "',";
                            continue;
                        case "System.Int32":
                            subInsertString = subInsertString + mRow[mCol.ColumnName].ToString() + ",";
                            continue;
                        case "System.Decimal":
                            subInsertString = subInsertString + mRow[mCol.ColumnName].ToString() + ",";
                            continue;
                        case "System.DateTime":
                            subInsertString = subInsertString + "'" + ((DateTime)mRow[mCol.ColumnName]).ToString("yyyy-MM-ddTHH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + "',";
                            continue;
                        case "System.Boolean":
                            if ((bool)mRow[mCol.ColumnName])
                            {
                                subInsertString = subInsertString + 1 + ",";
                            }
                            else
                            {
                                subInsertString = subInsertString + 0 + ",";
                            }

                            continue;
                        case "System.Byte":
                            subInsertString = subInsertString + mRow[mCol.ColumnName].ToString() + ",";
                            continue;
                        case "System.DBNull":
                            //开单的值可能会出现空的情况
                            subInsertString = subInsertString + "NULL,";
                            continue;
                        case "System.Int64":
                            subInsertString = subInsertString + mRow[mCol.ColumnName].ToString() + ",";
                            continue;
                        default:
                            subInsertString = subInsertString + "NULL,";
                            break;
                    }
                }
                // Drops the trailing comma left by the loop before the VALUES list is closed.
                subInsertString = subInsertString.Substring(0, subInsertString.Length - 1);
                subInsertString += ");\r\n";
                if (isIdNumber)
                {
                    subInsertString = subInsertString + "set IDENTITY_INSERT " + mTableName + " off;";
                }
                else if (mTableName == "Bills")
                {
                    subInsertString += "set IDENTITY_INSERT Meal_Bills off;";
                }
                // Each source row is sent as its own batch, before the importsort rows that depend
                // on it.
                SqlHelper.ExecuteNonQueryText(mTargetConnectionString, subInsertString);

                #region 对1v1的数据表进行修改
                // Once the row exists in the target, each importsort table is imported by matching
                // its ColumnName to this row's Id. These tables are treated as non-base, so both
                // their live and history tables are searched, and their return values are ignored.
                if (sortFirst != null && sortFirst.Length > 0)
                {
                    //当单号处理完毕后，那么便进行票据表的处理操作
                    foreach (DataRow dr in sortFirst)
                    {
                        string strTempId = string.Empty;
                        ImportData(dr["ForeignTable"].ToString(), false, dr["ColumnName"].ToString(), mRow["Id"].ToString(), false, out strTempId);
                    }
                }
                #endregion
            }
            #endregion
            // Reached after every source row has been inserted. It returns 0, the same code as for
            // a row that already existed.
            return 0;
        }

        /// <summary>
        /// 删除某个营业日的所有数据
        /// </summary>
        /// <param name="mBusinessDate">营业日期</param>
        public void DeleteBusinessOneDay(DateTime mBusinessDate)
        {
            // Like the relation file, the delete script is written from the resource only when
            // missing, so a local copy can be edited.
            string impfilename = Application.StartupPath + "\\DeleteBusiness.txt";
            //检查源文件是否存在，如果存在则不进行重新生成，如果不存在则在重新生成该文件
            if (!File.Exists(impfilename))
            {
                byte[] buff = new System.Text.UTF8Encoding(true).GetBytes(Properties.Resources.DeleteBusiness);
                FileStream fs = File.Create(impfilename, buff.Length);
                fs.Write(buff, 0, buff.Length);
                fs.Dispose();
            }
            StreamReader sReader = new StreamReader(impfilename, System.Text.Encoding.Default);
            string strValue = sReader.ReadToEnd();
            sReader.Close();
            string strDate = mBusinessDate.ToString("yyyy-MM-dd");
            // Every occurrence of the fixed date literal in the script is replaced by the chosen
            // day in yyyy-MM-dd form. A script without that literal runs unchanged for any day.
            strValue = strValue.Replace("2015-12-11", strDate);
            SqlConnection Connection = new SqlConnection(TargetConnectionString);
            Connection.Open();
            //开启事务
            SqlCommand Command = new SqlCommand();
            // The whole script runs as one command inside one transaction, so a failure rolls back
            // what the script had already done. The error is rethrown as an ApplicationException
            // carrying the server message.
            SqlTransaction Tx = Connection.BeginTransaction();
            try
            {
                Command.Connection = Connection;
                Command.Transaction = Tx;
                Command.CommandText = strValue;
                Command.ExecuteNonQuery();
                Tx.Commit();

            }
            catch (Exception e)
            {
                Tx.Rollback();
                throw new ApplicationException("事务操作出错，系统信息：" + e.Message);
            }
            finally
            {
                // Runs after both the commit path and the rollback path, so the connection is
                // closed either way.
                Connection.Close();
            }
        }
        #region 创建SQL语句
        /// <summary>
        /// 创建查询字符串
        /// </summary>
        /// <param name="mTableName">数据库的表名称</param>
        /// <param name="mColumnName">列的名称</param>
        /// <param name="mId">值</param>
        /// <param name="isNumber">是否是数字</param>
        /// <returns>返回的查询语句</returns>
        private string CreateQueryString(string mTableName, string mColumnName, string mId, bool isNumber)
        {
            string sTemp = string.Empty;
            // Numeric values are inserted bare, while others are escaped and quoted. For example,
            // column No with value O'1 gives "where No = 'O''1'".
            if (isNumber)
            {
                sTemp = "select * from " + mTableName + " where " + mColumnName + " = " + mId;
            }
            else
            {
                sTemp = "select * from " + mTableName + " where " + mColumnName + " = '" + EscapeSql(mId) + "'";
            }
            return sTemp;
        }
        /// <summary>
        /// 获取某个账单的编号Id
        /// </summary>
        /// <param name="mTableName">数据库的表名称</param>
        /// <returns>返回的查询语句</returns>
        private string CreateGetFirstIdString(string mTableName)
        {
            // Selects every column, ordered by No. The caller takes the scalar result of this
            // query as the substitute key.
            return "select * from " + mTableName + " Order By No ";
        }
        /// <summary>
        /// 创建检查字符串
        /// </summary>
        /// <param name="mTableName">数据库的表名称</param>
        /// <param name="mColumnName">列的名称</param>
        /// <param name="mId">查询值</param>
        /// <returns>返回的查询语句</returns>
        private string CreateCheckString(string mTableName, string mColumnName, string mId, bool isNumber)
        {
            string sTemp = string.Empty;
            if (isNumber)
            {
                // Builds the same filter as CreateQueryString but counts the rows;
                // SqlHelper.Exists judges the count.
                sTemp = "select count(*) from " + mTableName + " where " + mColumnName + " = " + mId;
            }
            else
            {
                sTemp = "select count(*) from " + mTableName + " where " + mColumnName + " = '" + EscapeSql(mId) + "'";
            }
            return sTemp;
        }

        /// <summary>
        /// 转义字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps the value inside its SQL literal, so it's becomes
            // it''s. A null value stays null.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 其他的辅助方法
        /// <summary>
        /// 检查单号的合法性，如果已经存在了那么便重新更换单号
        /// </summary>
        /// <param name="mTableName">需要检查的表名称</param>
        /// <param name="mNo">需要检查的单号</param>
        /// <param name="mNewNo">返回的最新的单号</param>
        /// <returns></returns>
        private bool CheckTableNo(string mTableName, string mNo, out string mNewNo)
        {
            bool isContinue = true;
            mNewNo = string.Empty;
            string strSqlSource = string.Empty;
            bool isSuccess = false;
            bool isHasChange = false;
            int addNo = 0;
            // The original number's width, used to pad every replacement number.
            int length = mNo.Length;
            mNewNo = mNo;
            // While the candidate exists in the target, a counter from 1 upward is tried,
            // left-padded with zeros to the original width. For example, if "0042" is taken,
            // "0001" is taken and "0002" is free, the method returns true with "0002". A counter
            // wider than the original is used unpadded.
            while (isContinue)
            {
                strSqlSource = CreateCheckString(mTableName, "No", mNewNo, false);
                isSuccess = SqlHelper.Exists(mTargetConnectionString, strSqlSource);
                if (isSuccess)
                {
                    isHasChange = true;
                    addNo++;
                    mNewNo = addNo.ToString();
                    while (mNewNo.Length < length)
                    {
                        mNewNo = "0" + mNewNo;
                    }
                }
                else
                {
                    isContinue = false;
                }
            }
            // Returns true only after at least one clash; otherwise mNewNo equals the input
            // number.
            return isHasChange;
        }
        /// <summary>
        /// 基于营业日期的账单流水号编辑的方法
        /// </summary>
        /// <param name="mBusinessDate">营业日期</param>
        /// <returns>当前的账单流水号</returns>
        public string GetBalanceSerialNo(string mBusinessDate)
        {
            string mValue = string.Empty;
            // Normalises the date text to yyyy-MM-dd so it matches the string comparison against
            // BusinessDate below.
            mBusinessDate = Convert.ToDateTime(mBusinessDate).ToString("yyyy-MM-dd");
            // Finds the highest serial number among target bills of that business date, joining
            // the two tables on BillId.
            string sCommandText = "SELECT MAX(bs.SerialNo) FROM dbo.Meal_Bills AS b,dbo.Meal_BalanceSerialNo AS bs  WHERE b.Id = bs.BillId AND  b.BusinessDate = '" + mBusinessDate + "'";         
            object obj = SqlHelper.ExecuteScalar(mTargetConnectionString, sCommandText);
            // With no serial yet (null, or the empty text DBNull gives), the day starts at
            // yyyyMMdd followed by 00001. Otherwise the result is the maximum plus one, so
            // 1234500012 becomes 1234500013. Serial numbers must therefore be numeric text that
            // fits in an Int64.
            if (obj == null || obj.ToString() == string.Empty)
            {
                mValue = mBusinessDate.Replace("-","") + "00001";
            }
            else
            {
                mValue = (Convert.ToInt64(obj.ToString()) + 1).ToString();
            }
            return mValue;
        }
        #endregion
    }
}
