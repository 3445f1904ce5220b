/*
 * Picks which paid bills of one business day should be copied, and reads bill lists from the
 * source and backup databases. GetBillsDataByAuto first fixes the share to take, then
 * TransferDataByPercent runs three time slots. For each slot it sums all bills, reads the filtered
 * bills and takes them in order until their running total reaches the slot's share. Every query is
 * built by sqlStrCommon into the shared sqlStr and sqlParams fields, run by GetBillsByBusinessHour
 * into dsSum or dsPart, and summed into the Sum fields, so calls on one instance must run one
 * after another.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Management;

namespace TransferData
{
    /// <summary>
    /// 获取需归档账单
    /// </summary>
    public class GetTransferBills
    {

        /// <summary>
        /// Settings are copied from CommonMethod when the instance is made, so later changes to
        /// them are not seen by this instance.
        /// </summary>
        private string cnn = CommonMethod.OriginalSqlConnection;//database Server connectiong
        private string cnnBack = CommonMethod.BackupSqlConnection;//backup database connection
        bool filtrationInvoice = CommonMethod.FiltrationInvoice;

        bool isOpenIntervalFilter = CommonMethod.IsOpenIntervalFilter;//isOpenIntervalFilter
        decimal payAmountLow = CommonMethod.PayAmountLow;
        decimal payAmountHigh = CommonMethod.PayAmountHigh;
        int limitationSettingType = CommonMethod.LimitationSettingType;
        /// <summary>
        /// Share in percent; with LimitationSettingType 1 it is replaced by a share computed from
        /// totalValue for the day.
        /// </summary>
        decimal percentageValue = CommonMethod.PercentageValue;
        decimal totalValue = CommonMethod.TotalValue;
        string FiltrationMethod = CommonMethod.FiltrationMethod;
        List<string> paymentMethod = CommonMethod.PaymentMethod;

        private DataSet dsSum = new DataSet();
        private DataSet ds = new DataSet();
        private DataSet dsPart = new DataSet();
        private DataTable dstable = new DataTable();
        /// <summary>
        /// sqlStr and sqlParams are rebuilt by every query and shared by all methods, so one
        /// instance must not run two queries at once.
        /// </summary>
        private string sqlStrSum = "";
        string TransferData = CommonMethod.GetTransferData;//filter data time
        private string sqlStr = "";
        private List<SqlParameter> sqlParams = new List<SqlParameter>();
        string IsInvoice;
        string payMethodsId = "";
        /// <summary>
        /// SumPayAmount holds the unfiltered total of the last All query, SumNeedTransferAmount the
        /// share of it to take, and SumTransferAmount the running total of rows taken.
        /// </summary>
        decimal SumPayAmount = 0;
        decimal SumAllPayAmount = 0;
        decimal SumTransferAmount = 0;
        decimal SumNeedTransferAmount = 0;
        /// <summary>
        /// Slot bounds are joined to the date as yyyy-MM-dd HH:mm; BETWEEN includes both ends, so a
        /// pay time of exactly 08:00 or 16:00 matches the bounds of two slots. The last slot ends
        /// at the day's last millisecond that SQL Server's datetime holds.
        /// </summary>
        string FristTime = "00:00";
        string SeconTime = "08:00";
        string ThirdTime = "16:00";
        string FourthTime = "23:59:59.997";

        #region auto
        /// <summary>
        /// 自动获取归档账单
        /// </summary>
        /// <param name="Paydatetime"></param>
        /// <returns></returns>
        public DataSet GetBillsDataByAuto(DateTime Paydatetime)
        {
            // IsInvoice "1" adds an IsInvoiced = 1 condition to the filtered queries; an empty
            // value adds none.
            if(filtrationInvoice == true)
            {
                IsInvoice = "1";

            }
            else if(filtrationInvoice == false)
            {
                IsInvoice = "";
            }
            // Joined with ',' so AddInParameters can split it back into one parameter per method;
            // e.g. methods A and B give A','B.
            payMethodsId = string.Join("','", paymentMethod.ToArray()) ?? "";
            sqlStrSum = "";

            // Type 1 turns a fixed amount into a share. It sums all bills of the whole day, then
            // sets percentageValue = totalValue / day total * 100; e.g. 2,000 of 10,000 gives 20.
            // A day total of 0 gives a share of 0 instead of dividing by zero. Type 0 uses the
            // configured percentage as it is.
            if (limitationSettingType == 1)
            {
                string mBusinessDate = Paydatetime.ToString("yyyy-MM-dd");//当前营业日
                string mBeginTime = Paydatetime.ToString("yyyy-MM-dd");//当前营业日
                // Midnight of the day plus one day minus one second gives 23:59:59 of the same day
                // as the upper bound, formatted as yyyy-MM-dd HH:mm:ss.
                DateTime mEndTime=Convert.ToDateTime(Paydatetime.ToString("yyyy-MM-dd"));
                mEndTime = mEndTime.AddDays(1);
                mEndTime = mEndTime.AddSeconds(-1);
                // Whole-day unfiltered sum: amounts 0 to 100,000, no payment method list and no
                // invoice condition.
                GetBillsByBusinessHour(mBusinessDate, mBeginTime, mEndTime.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), 0, 100000, "","","All");
                if (SumPayAmount == 0)
                {
                    percentageValue = 0;
                }
                else
                {
                    percentageValue = totalValue / SumPayAmount * 100;
                }
                TransferDataByPercent(Paydatetime);
            }
            else if(limitationSettingType==0)
            {
                TransferDataByPercent(Paydatetime);
            }

            // Only the type 0 and 1 branches fill ds; for any other type the DataSet is returned
            // as it stood.
            return ds;
        }

        /// <summary>
        /// 为以 ',' 连接的取值生成 IN 子句参数
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="joinedValues"></param>
        /// <returns></returns>
        private string AddInParameters(string prefix, string joinedValues)
        {
            // Splits on ',' and adds one named parameter per value to sqlParams, then returns
            // their names for an IN list, so the values never enter the SQL text. E.g. prefix
            // PayMethod and A','B add @PayMethod0 = A and @PayMethod1 = B and return
            // @PayMethod0,@PayMethod1. A null or empty input still yields one parameter holding an
            // empty string.
            string[] values = (joinedValues ?? "").Split(new string[] { "','" }, StringSplitOptions.None);
            List<string> names = new List<string>();
            for (int i = 0; i < values.Length; i++)
            {
                string name = "@" + prefix + i;
                sqlParams.Add(new SqlParameter(name, values[i]));
                names.Add(name);
            }
            return string.Join(",", names.ToArray());
        }

        private void sqlStrCommon(string businessDate,string beginTime, string endTime, decimal PayLow, decimal PayHigh, string PayMethods, string IsInvoice)
        {
            // Clearing first matters: the same list feeds every query, and leftover parameters
            // would be added to the next command.
            sqlParams.Clear();
            string payMethodsIn = AddInParameters("PayMethod", PayMethods);
            sqlParams.Add(new SqlParameter("@BusinessDate", businessDate));
            sqlParams.Add(new SqlParameter("@BeginTime", beginTime));
            sqlParams.Add(new SqlParameter("@EndTime", endTime));
            sqlParams.Add(new SqlParameter("@PayLow", PayLow));
            sqlParams.Add(new SqlParameter("@PayHigh", PayHigh));

            // Both halves return Id, No, PayAmount and PayDatetime and keep only bills paid within
            // the slot with an amount in range. The LEFT JOIN to the subquery with
            // b.id IS NULL drops every bill that has at least one payment whose method is in the
            // list.
            sqlStr = " SELECT  a.Id ,"
                                          + "No ,"
                                          + "a.PayAmount ,"
                                          + "a.PayDatetime "
                                        + "FROM    dbo.Meal_Bills a "
                                                + "LEFT JOIN ( SELECT   a.Id "
                                                            + "FROM     dbo.Meal_Bills AS a "
                                                                    + "LEFT JOIN dbo.Meal_PaymentList b ON a.Id = b.BillId "
                                                            + "WHERE    a.PayDatetime BETWEEN  @BeginTime "
                                                                    + "AND  @EndTime "
                                                                    + "AND b.PaymentMethodId IN ( " + payMethodsIn + " )  "
                                                    + ") b ON a.Id = b.Id "
                                        + "WHERE   a.PayDatetime IS NOT NULL "
                                                + "AND a.BusinessDate = @BusinessDate "
                                                + "AND a.PayDatetime BETWEEN @BeginTime AND @EndTime "
                                                + "AND a.PayAmount BETWEEN @PayLow AND @PayHigh "
                                                + "AND b.id IS NULL";
            // The invoice condition is appended to each half separately, because the first half's
            // condition must sit before UNION ALL.
            if (IsInvoice=="1")
            {
                sqlStr += " AND a.IsInvoiced = 1";
            }
            

            // UNION ALL keeps rows from both the current and the history bill tables without
            // removing duplicates.
            sqlStr += " UNION ALL "
                    + "SELECT  a.Id ,"
                            + "No ,"
                            + "a.PayAmount ,"
                            + "a.PayDatetime "
                    + "FROM    dbo.Meal_History_Bills a "
                            + "LEFT JOIN ( SELECT  a.Id "
                                        + "FROM    dbo.Meal_History_Bills AS a "
                                                + "LEFT JOIN dbo.Meal_History_PaymentList b ON a.Id = b.BillId "
                                        + "WHERE   a.BusinessDate = @BusinessDate "
                                                + "AND b.PaymentMethodId IN ( " + payMethodsIn + " ))  AS b ON a.Id = b.Id "
                    + "WHERE   a.PayDatetime BETWEEN @BeginTime "
                            + "AND @EndTime "
                            + "AND a.PayAmount BETWEEN @PayLow AND @PayHigh "
                            + "AND b.id IS NULL";

            if (IsInvoice == "1")
            {
                sqlStr += " AND a.IsInvoiced = 1";
            }

        }

        private void GetBillsByBusinessHour(string businessDate, string beginTime, string endTime, decimal PayLow, decimal PayHigh, string PayMethods, string IsInvoice, string type)
        {
            // All fills dsSum and sets SumPayAmount to the total of every returned bill; Part
            // fills dsPart for the caller to walk. A failure is only logged, so the caller goes on
            // with the fields as they stand; any other type does nothing.
            if (type == "All")
            {
                try
                {
                    // The tables are cleared first so that Fill adds the result as Tables[0],
                    // which GetPayAmountSum and the callers read.
                    dsSum.Tables.Clear();
                    sqlStrCommon(businessDate, beginTime, endTime, PayLow, PayHigh, PayMethods, IsInvoice);
                    SqlDataAdapter da = new SqlDataAdapter(sqlStr, cnn);
                    da.SelectCommand.Parameters.AddRange(sqlParams.ToArray());
                    da.Fill(dsSum);
                    GetPayAmountSum(dsSum, type);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            } 
            else if (type == "Part")
            {
                try
                {
                    dsPart.Tables.Clear();
                    sqlStrCommon(businessDate, beginTime, endTime, PayLow, PayHigh, PayMethods, IsInvoice);
                    SqlDataAdapter da = new SqlDataAdapter(sqlStr, cnn);
                    da.SelectCommand.Parameters.AddRange(sqlParams.ToArray());
                    da.Fill(dsPart);
                    GetPayAmountSum(dsPart, type);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
           
        }

        private void GetPayAmountSum(DataSet dsBills, string type)
        {
            if (type == "All")
            {
                // Reset before summing so each All query stands alone; e.g. rows of 120, 80 and
                // 300 give 500.
                SumPayAmount = 0;
                for (int i = 0; i < dsBills.Tables[0].Rows.Count; i++)
                {
                    SumPayAmount = SumPayAmount + decimal.Parse(dsBills.Tables[0].Rows[i]["PayAmount"].ToString());
                }
            }
            if (type == "Part")
            {
                SumTransferAmount = 0;
                for (int i = 0; i < dsBills.Tables[0].Rows.Count; i++)
                {
                    SumTransferAmount = SumPayAmount + decimal.Parse(dsBills.Tables[0].Rows[i]["PayAmount"].ToString());
                }
            }
            
        }

        /// <summary>
        /// 按比例获取各时段需归档的账单
        /// </summary>
        /// <param name="Paydatetime"></param>
        private void TransferDataByPercent(DateTime Paydatetime)
        {
            // The result table is cleared and refilled on each call, and ds then receives it as
            // its only table.
            ds.Tables.Clear();
            //定义搜索到需要迁移账单的Table
            dstable.Clear();
            dstable.Columns.Clear();
            //table加入字段
            dstable.Columns.Add("Id");
            dstable.Columns.Add("No");
            dstable.Columns.Add("PayAmount");
            dstable.Columns.Add("PayDatetime");
            // Slot 00:00 to 08:00: the unfiltered slot total sets the target, e.g. 3,000 at 20
            // gives SumNeedTransferAmount 600. Then the filtered bills of the slot are read into
            // dsPart.
            GetBillsByBusinessHour(Paydatetime.ToString("yyyy-MM-dd"), Paydatetime.ToString("yyyy-MM-dd") + ' ' + FristTime, Paydatetime.ToString("yyyy-MM-dd") + ' ' + SeconTime, 0, 100000,"", "", "All");
            SumNeedTransferAmount = SumPayAmount * percentageValue / 100;
            GetBillsByBusinessHour(Paydatetime.ToString("yyyy-MM-dd"), Paydatetime.ToString("yyyy-MM-dd") + ' ' + FristTime, Paydatetime.ToString("yyyy-MM-dd") + ' ' + SeconTime, payAmountLow, payAmountHigh, payMethodsId, IsInvoice, "Part");
            // Reset because the running total below alone decides how many rows of this slot are
            // taken.
            SumTransferAmount = 0;
            int count = 0;
            for (int i = 0; i < dsPart.Tables[0].Rows.Count; i++)
            {
                SumTransferAmount += decimal.Parse(dsPart.Tables[0].Rows[i]["PayAmount"].ToString());
                // Rows.Add with one value fills Id; the other columns are set on the row just
                // added, which sits at index i because this is the first slot.
                dstable.Rows.Add(dsPart.Tables[0].Rows[i]["Id"]);
                dstable.Rows[i]["No"] = dsPart.Tables[0].Rows[i]["No"];
                dstable.Rows[i]["PayAmount"] = dsPart.Tables[0].Rows[i]["PayAmount"];
                dstable.Rows[i]["PayDatetime"] = dsPart.Tables[0].Rows[i]["PayDatetime"];
                // The row is added before the test, so the bill that crosses the target is kept:
                // with a target of 600 and amounts 250, 250 and 200, all three are taken for 700.
                if (SumTransferAmount > SumNeedTransferAmount)
                {
                    break;
                }
            }

            // 8:00~16:00
            GetBillsByBusinessHour(Paydatetime.ToString("yyyy-MM-dd"), Paydatetime.ToString("yyyy-MM-dd") + ' ' + SeconTime, Paydatetime.ToString("yyyy-MM-dd") + ' ' + ThirdTime, 0, 100000, "", "", "All");
            SumNeedTransferAmount = SumPayAmount * percentageValue / 100;
            GetBillsByBusinessHour(Paydatetime.ToString("yyyy-MM-dd"), Paydatetime.ToString("yyyy-MM-dd") + ' ' + SeconTime, Paydatetime.ToString("yyyy-MM-dd") + ' ' + ThirdTime, payAmountLow, payAmountHigh, payMethodsId, IsInvoice, "Part");
            SumTransferAmount = 0;
            // count is the number of rows already taken, so row count + i is the row just added
            // for this slot's i.
            if (dstable.Rows.Count > 0)
            {
                count = dstable.Rows.Count;
            }
            for (int i = 0; i < dsPart.Tables[0].Rows.Count; i++)
            {
                
                SumTransferAmount += decimal.Parse(dsPart.Tables[0].Rows[i]["PayAmount"].ToString());
                dstable.Rows.Add(dsPart.Tables[0].Rows[i]["Id"]);
                dstable.Rows[count + i]["No"] = dsPart.Tables[0].Rows[i]["No"];
                dstable.Rows[count + i]["PayAmount"] = dsPart.Tables[0].Rows[i]["PayAmount"];
                dstable.Rows[count + i]["PayDatetime"] = dsPart.Tables[0].Rows[i]["PayDatetime"];
                // Same as the first slot, but this slot also stops when the total equals the
                // target exactly.
                if (SumTransferAmount >= SumNeedTransferAmount)
                {
                    break;
                }
            }

            // 16:00~23:59
            GetBillsByBusinessHour(Paydatetime.ToString("yyyy-MM-dd"), Paydatetime.ToString("yyyy-MM-dd") + ' ' + ThirdTime, Paydatetime.ToString("yyyy-MM-dd") + ' ' + FourthTime, 0, 100000, "", "", "All");
            SumNeedTransferAmount = SumPayAmount * percentageValue / 100;
            GetBillsByBusinessHour(Paydatetime.ToString("yyyy-MM-dd"), Paydatetime.ToString("yyyy-MM-dd") + ' ' + ThirdTime, Paydatetime.ToString("yyyy-MM-dd") + ' ' + FourthTime, payAmountLow, payAmountHigh, payMethodsId, IsInvoice, "Part");
            SumTransferAmount = 0;
            if (dstable.Rows.Count > 0)
            {
                count = dstable.Rows.Count;
            }
            for (int i = 0; i < dsPart.Tables[0].Rows.Count; i++)
            {
                SumTransferAmount += decimal.Parse(dsPart.Tables[0].Rows[i]["PayAmount"].ToString());
                // Here the test comes before adding, so the crossing bill is left out: with a
                // target of 600 and amounts 250, 250 and 200, only the first two are taken for
                // 500.
                if (SumTransferAmount <= SumNeedTransferAmount)
                {
                    dstable.Rows.Add(dsPart.Tables[0].Rows[i]["Id"]);
                    dstable.Rows[count + i]["No"] = dsPart.Tables[0].Rows[i]["No"];
                    dstable.Rows[count + i]["PayAmount"] = dsPart.Tables[0].Rows[i]["PayAmount"];
                    dstable.Rows[count + i]["PayDatetime"] = dsPart.Tables[0].Rows[i]["PayDatetime"];
                }
                else
                {
                    break;
                }
            }
            ds.Tables.Add(dstable);


        }

        /// <summary>
        /// 最早的账单交易时间
        /// </summary>
        /// <returns></returns>
        public static string FirstTransferDate()
        {
            // Returns the earliest pay date as yyyy-MM-dd. It checks the history bill table first
            // and the current bill table only when the history has none, since MIN over no rows
            // gives NULL, which ToString turns into an empty string. Both queries run against the
            // original database; with no bills at all, today is returned.
            DataSet mDS = new DataSet();
             string cnOriginal =CommonMethod.OriginalSqlConnection;
             string sqlStrFirstDate = "SELECT MIN(PayDatetime)AS FirstTransferDate FROM dbo.Meal_History_Bills";
             SqlDataAdapter da = new SqlDataAdapter(sqlStrFirstDate, cnOriginal);
            da.Fill(mDS);
            if (mDS.Tables[0].Rows[0][0].ToString() == "")
            {
                mDS.Tables.Clear();
                sqlStrFirstDate = "SELECT MIN(PayDatetime) AS FirstTransferDate FROM dbo.Meal_Bills";
                da = new SqlDataAdapter(sqlStrFirstDate, cnOriginal);
                da.Fill(mDS);
            }
            string firstDate = mDS.Tables[0].Rows[0][0].ToString();
            if (firstDate == "")
                return DateTime.Today.ToString("yyyy-MM-dd");
            return Convert.ToDateTime(firstDate).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 获取备份库中某天的账单资料
        /// </summary>
        /// <param name="mBusinessDate"></param>
        /// <returns></returns>
        public DataSet GetBackupBills(DateTime mBusinessDate)
        {
            // Reads all bills of one business date from both bill tables of the backup database,
            // with the date passed as a yyyy-MM-dd parameter.
            DataSet mDS = new DataSet();
            string sqlStrBack = "SELECT Id,No,PayAmount,PayDatetime FROM dbo.Meal_Bills WHERE BusinessDate = @BusinessDate "+
                                                                                   "UNION ALL "+
                                                                             "SELECT Id,No,PayAmount,PayDatetime FROM dbo.Meal_History_Bills WHERE BusinessDate = @BusinessDate";
            SqlDataAdapter da = new SqlDataAdapter(sqlStrBack, cnnBack);
            da.SelectCommand.Parameters.AddWithValue("@BusinessDate", mBusinessDate.ToString("yyyy-MM-dd"));
            da.Fill(mDS);
            return mDS;
        }


        /// <summary>
        /// 获取指定金额区间与支付方式的账单
        /// </summary>
        /// <param name="begin">指定业务日</param>
        /// <param name="IsInvoiced">是否进行开发票筛选(0/1)</param>
        /// <param name="payAmountLow">金额区间</param>
        /// <param name="payAmountHigh"></param>
        /// <param name="payMethods">需要进行筛选支付方式</param>
        /// <returns></returns>
        public DataSet GetOriginalSqlBills(DateTime begin, string IsInvoiced, decimal payAmountLow, decimal payAmountHigh, string payMethods)
        {

            // ds is the same DataSet that GetBillsDataByAuto returns, so clearing it here also
            // empties a result a caller may still hold from this instance.
            ds.Tables.Clear();
            sqlParams.Clear();
            string payMethodsIn = AddInParameters("PayMethod", payMethods);
            sqlParams.Add(new SqlParameter("@BusinessDate", begin));
            sqlParams.Add(new SqlParameter("@PayLow", payAmountLow));
            sqlParams.Add(new SqlParameter("@PayHigh", payAmountHigh));
            // As in sqlStrCommon, a bill with any payment by a listed method is left out.
            // DISTINCT collapses the repeated rows the join gives a bill with several payments. A
            // bill with no payment rows has NULL there, and NOT IN drops it. Only the current
            // table requires IsCheckedOut = 1.
            sqlStr = "SELECT  DISTINCT a.Id ,"
                                        + "a.No ,"
                                        + "a.PayAmount ,"
                                        + "a.PayDatetime "
                                + "FROM    dbo.Meal_Bills a "
                                        + "LEFT JOIN dbo.Meal_PaymentList b ON a.Id = b.BillId "
                                + "WHERE   a.IsCheckedOut = 1 "
                                        + "AND a.BusinessDate = @BusinessDate "
                                        + "AND a.PayAmount BETWEEN @PayLow AND @PayHigh "
                                        + "AND b.PaymentMethodId NOT IN(" + payMethodsIn + ")";
            sqlStr += " AND a.Id NOT IN (SELECT BillId FROM dbo.Meal_PaymentList WHERE PaymentMethodId IN (" + payMethodsIn + "))";
            
            if (IsInvoiced == "1")
            {
                sqlStr += " AND a.IsInvoiced = 1";
            }

            // DISTINCT works within each half; UNION ALL keeps a bill found in both tables twice.
            sqlStr += " UNION ALL  SELECT  DISTINCT a.Id ,"
                                            + "a.No ,"
                                            + "a.PayAmount ,"
                                            + "a.PayDatetime "
                                    + "FROM    dbo.Meal_History_Bills a "
                                            + "LEFT JOIN dbo.Meal_History_PaymentList b ON a.Id = b.BillId "
                                    + "WHERE   a.BusinessDate = @BusinessDate "
                                            + "AND a.PayAmount BETWEEN @PayLow AND @PayHigh "
                                            + "AND b.PaymentMethodId NOT IN(" + payMethodsIn + ")";
            sqlStr += " AND a.Id NOT IN (SELECT BillId FROM dbo.Meal_History_PaymentList WHERE PaymentMethodId IN (" + payMethodsIn + "))";
            // 有无发票情况
            if (IsInvoiced == "1")
            {
                sqlStr += "AND a.IsInvoiced =1";
            }


            SqlDataAdapter da = new SqlDataAdapter(sqlStr, cnn);
            da.SelectCommand.Parameters.AddRange(sqlParams.ToArray());
            da.Fill(ds);
            return ds;
        }
        #endregion
    }
}
