/*
 * Picks, for one business day, the bills to transfer out of the source database, and also reads
 * bills from the backup and source databases on request. GetBillsDataByAuto sets the invoice and
 * payment-method filters and may derive a percentage from a fixed total. It then calls
 * TransferDataByPercent, which splits the day into three periods. For each period it queries the
 * total, sets a target of that total times the percentage, queries the bills that pass the
 * filters, and copies them into a result table until the target is met. Query text, parameters,
 * result sets and running sums all live in instance fields, so each query must be built and read
 * before the next one is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace TransferData
{
    /// <summary>
    /// 获取转移账单逻辑类
    /// </summary>
    public class GetTransferBills
    {
        /// <summary>
        /// Settings are copied from CommonMethod when the instance is created, and the amount
        /// settings are cast to decimal for the sums below.
        /// </summary>
        string cnn = CommonMethod.OriginalSqlConnection;
        string cnnBack = CommonMethod.BackupSqlConnection;
        bool filtrationInvoice = CommonMethod.FiltrationInvoice;
        bool isOpenIntervalFilter = CommonMethod.IsOpenIntervalFilter;
        decimal payAmountLow = (decimal)CommonMethod.PayAmountLow;
        decimal payAmountHigh = (decimal)CommonMethod.PayAmountHigh;
        int limitationSettingType = CommonMethod.LimitationSettingType;
        decimal percentageValue = (decimal)CommonMethod.PercentageValue;
        decimal totalValue = (decimal)CommonMethod.TotalValue;
        string FiltrationMethod = CommonMethod.FiltrationMethod;
        List<string> paymentMethod = CommonMethod.PaymentMethod;
        /// <summary>
        /// Holds the total PayAmount of the last "All" query, set by GetPayAmountSum; the day total
        /// and each period's total pass through this field in turn.
        /// </summary>
        private decimal SumPayAmount;
        private decimal SumAllPayAmount;
        private decimal SumTransferAmount;
        /// <summary>
        /// The amount to reach in the current period: the period total times percentageValue over
        /// 100.
        /// </summary>
        private decimal SumNeedTransferAmount;
        private string IsInvoice;
        /// <summary>
        /// dsSum and dsPart hold the last "All" and "Part" query results; each is cleared before it
        /// is refilled.
        /// </summary>
        DataSet dsSum = new DataSet();
        /// <summary>
        /// ds and dstable form the result of TransferDataByPercent; ds is also reused by
        /// GetOriginalSqlBills, so a DataSet returned by one method is emptied by the next call to
        /// either.
        /// </summary>
        DataSet ds = new DataSet();
        DataSet dsPart = new DataSet();
        DataTable dstable = new DataTable();
        private string sqlStrSum = "";
        string TransferData = CommonMethod.GetTransferData;

        /// <summary>
        /// sqlStr and sqlParams are rebuilt together by sqlStrCommon and read right after by
        /// GetBillsByBusinessHour; GetOriginalSqlBills also overwrites sqlStr.
        /// </summary>
        string sqlStr = "";
        private List<SqlParameter> sqlParams = new List<SqlParameter>();
        /// <summary>
        /// Holds the payment methods joined by a quote, comma, quote separator;
        /// AddPayMethodParameters splits on that same separator to make one parameter per method.
        /// </summary>
        private string payMethodsId = "";
        /// <summary>
        /// Each period is queried with inclusive BETWEEN on these bounds, so a bill paid exactly at
        /// 08:00 or 16:00 falls into two periods. The last period ends at the day's last
        /// millisecond that SQL Server's datetime holds.
        /// </summary>
        private string FristTime = "00:00";
        private string SeconTime = "08:00";
        private string ThirdTime = "16:00";
        private string FourthTime = "23:59:59.997";

        /// <summary>
        /// 获取自动转移的账单
        /// </summary>
        /// <param name="Paydatetime"></param>
        /// <returns></returns>
        public DataSet GetBillsDataByAuto(DateTime Paydatetime)
        {
            // IsInvoice becomes "1" only when invoice filtering is on, and the query builders add
            // the IsInvoiced = 1 condition only for "1".
            if (filtrationInvoice)
            {
                IsInvoice = "1";
            }
            else if (!filtrationInvoice)
            {
                IsInvoice = "";
            }

            // An empty method list joins to an empty string, which later becomes one parameter
            // holding an empty value.
            payMethodsId = string.Join("','", paymentMethod.ToArray()) ??  "";
            sqlStrSum = "";

            // Type 1 turns a fixed amount into a percentage of the day's sales, while type 0 uses
            // the configured percentage as is. For any other value nothing is queried and ds is
            // returned as it was.
            if (limitationSettingType == 1)
            {
                // The day total uses the range 0 to 100000 and empty method and invoice filters.
                // The end bound is the day's last second, written as yyyy-MM-dd HH:mm:ss.
                GetBillsByBusinessHour(Paydatetime.ToString("yyyy-MM-dd"), Paydatetime.ToString("yyyy-MM-dd"), Convert.ToDateTime(Paydatetime.ToString("yyyy-MM-dd")).AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), 0, 100000, "", "", "All");
                // With no sales the percentage is set to 0 instead of dividing by zero, so every
                // period target becomes 0.
                if (SumPayAmount == 0)
                {
                    percentageValue = 0;
                }
                else
                {
                    // For example, a totalValue of 2000 over a day total of 10000 gives 20, and
                    // each period then aims at 20% of its own total. The field keeps this value
                    // for later calls on the instance.
                    percentageValue = totalValue / SumPayAmount * 100;
                }

                TransferDataByPercent(Paydatetime);
            }
            else if (limitationSettingType == 0)
            {
                TransferDataByPercent(Paydatetime);
            }

            // The returned DataSet is the shared field, not a copy.
            return ds;
        }

        /// <summary>
        /// 为交易方式列表生成参数
        /// </summary>
        /// <param name="parameters">参数集合</param>
        /// <param name="payMethods">交易方式</param>
        /// <returns>参数名列表</returns>
        private static string AddPayMethodParameters(List<SqlParameter> parameters, string payMethods)
        {
            // Splits on the quote-comma-quote separator. For example, "A','B" gives the names
            // @PayMethod0,@PayMethod1 with the values A and B. Null or an empty string gives one
            // parameter @PayMethod0 with an empty value, so the IN list is never empty.
            string[] methods = (payMethods ?? "").Split(new string[] { "','" }, StringSplitOptions.None);
            string[] names = new string[methods.Length];
            for (int i = 0; i < methods.Length; i++)
            {
                // Numbering starts at 0 on every call, so a list must get these parameters only
                // once; the same names serve every IN list of the query.
                names[i] = "@PayMethod" + i;
                parameters.Add(new SqlParameter(names[i], methods[i]));
            }
            return string.Join(",", names);
        }

        private void sqlStrCommon(string businessDate, string beginTime, string endTime, decimal PayLow, decimal PayHigh, string PayMethods, string IsInvoice)
        {
            // The list is emptied and filled with new SqlParameter objects on each call. A
            // SqlParameter can belong to only one command's collection, so adding the old objects
            // to a new adapter would throw.
            sqlParams.Clear();
            // Dates and times are passed as strings; SQL Server compares businessDate with
            // BusinessDate and the period bounds with PayDatetime.
            sqlParams.Add(new SqlParameter("@BusinessDate", businessDate ?? ""));
            sqlParams.Add(new SqlParameter("@BeginTime", beginTime ?? ""));
            sqlParams.Add(new SqlParameter("@EndTime", endTime ?? ""));
            sqlParams.Add(new SqlParameter("@PayLow", PayLow));
            sqlParams.Add(new SqlParameter("@PayHigh", PayHigh));
            string payMethodParams = AddPayMethodParameters(sqlParams, PayMethods);

            // The derived table b lists the bills in the period that have at least one payment in
            // the given methods. The LEFT JOIN plus b.id IS NULL keeps only bills with none of
            // them, and because only unmatched rows survive, each bill appears once. The amount
            // bounds are inclusive.
            sqlStr = @" SELECT a.Id ,
                            No ,
                            a.PayAmount ,
                            a.PayDatetime
                    FROM    dbo.Meal_Bills a
                    LEFT JOIN ( SELECT  a.Id
                                FROM    dbo.Meal_Bills AS a
                                LEFT JOIN dbo.Meal_PaymentList b ON a.Id = b.BillId
                                WHERE   a.PayDatetime BETWEEN @BeginTime AND @EndTime
                                AND b.PaymentMethodId IN ( " + payMethodParams + @" ) 
                                ) b ON a.Id = b.Id
                    WHERE   a.PayDatetime IS NOT NULL
                            AND a.BusinessDate = @BusinessDate
                            AND a.PayDatetime BETWEEN @BeginTime AND @EndTime
                            AND a.PayAmount BETWEEN @PayLow AND @PayHigh AND b.id IS NULL";

            // This checks the parameter, which hides the field of the same name. The "All" calls
            // pass "", so their totals cover invoiced and non-invoiced bills alike.
            if (IsInvoice == "1")
            {
                sqlStr += " AND a.IsInvoiced = 1";
            }

            // The history subquery matches on business date rather than pay time, and the outer
            // history filter uses pay time and amount. UNION ALL keeps rows from both tables
            // without removing duplicates.
            sqlStr = sqlStr + @" UNION ALL
                                    SELECT  a.Id ,
                                            No ,
                                            a.PayAmount ,
                                            a.PayDatetime
                                    FROM    dbo.Meal_History_Bills a
                                    LEFT JOIN ( SELECT  a.Id
                                                FROM    dbo.Meal_History_Bills AS a
                                                LEFT JOIN dbo.Meal_History_PaymentList b ON a.Id = b.BillId
                                                WHERE   a.BusinessDate = @BusinessDate
                                                AND b.PaymentMethodId IN ( " + payMethodParams + @" )) AS b ON a.Id = b.Id
                                    WHERE   a.PayDatetime BETWEEN @BeginTime AND @EndTime
                                            AND a.PayAmount BETWEEN @PayLow AND @PayHigh AND b.id IS NULL";
            if (IsInvoice == "1")
            {
                sqlStr += " AND a.IsInvoiced = 1";
            }
        }

        /// <summary>
        /// 根据营业日时段获取转账账单
        /// </summary>
        /// <param name="businessDate">营业日</param>
        /// <param name="beginTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="PayLow">区间筛选金额下标</param>
        /// <param name="PayHigh">区间筛选金额上标</param>
        /// <param name="PayMethods">交易方式</param>
        /// <param name="IsInvoice">发票</param>
        /// <param name="type">总金额及分段金额标识</param>
        private void GetBillsByBusinessHour(string businessDate, string beginTime, string endTime, decimal PayLow, decimal PayHigh, string PayMethods, string IsInvoice, string type)
        {
            // type chooses the target: "All" fills dsSum and sets SumPayAmount, "Part" fills
            // dsPart, and any other value does nothing.
            if (type == "All")
            {
                try
                {
                    // Without this clear, Fill would append rows to the existing table and the sum
                    // would include the previous query's rows.
                    dsSum.Tables.Clear();

                    sqlStrCommon(businessDate, beginTime, endTime, PayLow, PayHigh, PayMethods, IsInvoice);
                    // The adapter opens and closes the connection itself during Fill.
                    SqlDataAdapter da = new SqlDataAdapter(sqlStr, cnn);
                    da.SelectCommand.Parameters.AddRange(sqlParams.ToArray());
                    da.Fill(dsSum);
                    GetPayAmountSum(dsSum, "All");
                }
                catch (Exception ex)
                {
                    // The error is logged and swallowed, so dsSum is left empty and SumPayAmount
                    // keeps the value from the previous query.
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
                    GetPayAmountSum(dsPart, "Part");
                }
                catch (Exception ex)
                {
                    // On error dsPart is left without tables, so the caller's later read of
                    // dsPart.Tables[0] throws.
                    Logs.Write(ex.Message);
                }
            }
        }

        /// <summary>
        /// 账单金额总和
        /// </summary>
        /// <param name="dsSum"></param>
        /// <param name="type"></param>
        private void GetPayAmountSum(DataSet dsSum, string type)
        {
            // Sums PayAmount row by row from each value's string form: rows of 10 and 25.5 give
            // 35.5, and an empty table gives 0.
            if (type == "All")
            {
                SumPayAmount = 0;
                for (int i = 0; i < dsSum.Tables[0].Rows.Count; i++)
                {
                    SumPayAmount = SumPayAmount + decimal.Parse(dsSum.Tables[0].Rows[i]["PayAmount"].ToString());
                }
            }
            if (type == "Part")
            {
                // TransferDataByPercent does not read the value set here, because it resets
                // SumTransferAmount to 0 after each "Part" query.
                SumTransferAmount = 0;
                for (int j = 0; j < dsSum.Tables[0].Rows.Count; j++)
                {
                    SumTransferAmount = SumPayAmount + decimal.Parse(dsSum.Tables[0].Rows[j]["PayAmount"].ToString());
                }
            }

        }

        /// <summary>
        /// 百分比转移时间分段数据
        /// </summary>
        /// <param name="Paydatetime"></param>
        private void TransferDataByPercent(DateTime Paydatetime)
        {
            // ds is emptied first because dstable is added to it again at the end, and a DataSet
            // rejects a table it already holds. All four columns are added without a type, so they
            // hold strings.
            ds.Tables.Clear();
            dstable.Clear();
            dstable.Columns.Clear();
            dstable.Columns.Add("Id");
            dstable.Columns.Add("No");
            dstable.Columns.Add("PayAmount");
            dstable.Columns.Add("PayDatetime");

            //获取0点到8点的总金额
            GetBillsByBusinessHour(Paydatetime.ToString("yyyy-MM-dd"), Paydatetime.ToString("yyyy-MM-dd") + " " + FristTime, Paydatetime.ToString("yyyy-MM-dd") + " " + SeconTime, 0, 100000, "", "", "All");
            //获取0点到8点的"应转移"金额
            SumNeedTransferAmount = SumPayAmount * percentageValue / 100;

            //获取0点到8点的"满足筛选条件"的账单
            GetBillsByBusinessHour(Paydatetime.ToString("yyyy-MM-dd"), Paydatetime.ToString("yyyy-MM-dd") + " " + FristTime, Paydatetime.ToString("yyyy-MM-dd") + " " + SeconTime, payAmountLow, payAmountHigh, payMethodsId, IsInvoice, "Part");

            // Copies filtered bills, in the order the query returns them, until the running sum
            // passes the target, and keeps the bill that crosses it. For example, a target of 300
            // with bills of 100, 150 and 120 keeps all three for 370. A target of 0 still keeps
            // the first bill.
            SumTransferAmount = 0;
            int count = 0;
            for (int i = 0; i < dsPart.Tables[0].Rows.Count; i++)
            {
                SumTransferAmount += decimal.Parse(dsPart.Tables[0].Rows[i]["PayAmount"].ToString());
                // Rows.Add with one value fills only Id and appends the row; the table starts
                // empty here, so index i is the new row.
                dstable.Rows.Add(dsPart.Tables[0].Rows[i]["Id"]);
                dstable.Rows[i]["No"] = dsPart.Tables[0].Rows[i]["No"];
                dstable.Rows[i]["PayAmount"] = dsPart.Tables[0].Rows[i]["PayAmount"];
                dstable.Rows[i]["PayDatetime"] = dsPart.Tables[0].Rows[i]["PayDatetime"];
                if (SumTransferAmount > SumNeedTransferAmount)
                    break;
            }

            //获取8点到16点的总金额
            GetBillsByBusinessHour(Paydatetime.ToString("yyyy-MM-dd"), Paydatetime.ToString("yyyy-MM-dd") + " " + SeconTime, Paydatetime.ToString("yyyy-MM-dd") + " " + ThirdTime, 0, 100000, "", "", "All");
            //获取8点到16点的“应转移”金额
            SumNeedTransferAmount = SumPayAmount * percentageValue / 100;
            //获取8点到16电的“满足筛选条件”的账单
            GetBillsByBusinessHour(Paydatetime.ToString("yyyy-MM-dd"), Paydatetime.ToString("yyyy-MM-dd") + " " + SeconTime, Paydatetime.ToString("yyyy-MM-dd") + " " + ThirdTime, payAmountLow, payAmountHigh, payMethodsId, IsInvoice, "Part");
            SumTransferAmount = 0;
            if (dstable.Rows.Count > 0)
            {
                // count is the number of rows from earlier periods, so count + i indexes the row
                // just appended.
                count = dstable.Rows.Count;
            }
            for (int i = 0; i < dsPart.Tables[0].Rows.Count; i++)
            {
                SumTransferAmount += decimal.Parse(dsPart.Tables[0].Rows[i]["PayAmount"].ToString());
                dstable.Rows.Add(dsPart.Tables[0].Rows[i]["Id"]);
                dstable.Rows[count + i]["No"] = dsPart.Tables[0].Rows[i]["No"];
                dstable.Rows[count + i]["PayAmount"] = dsPart.Tables[0].Rows[i]["PayAmount"];
                dstable.Rows[count + i]["PayDatetime"] = dsPart.Tables[0].Rows[i]["PayDatetime"];
                // This loop stops once the sum reaches the target, so a target of 300 with bills
                // of 100 and 200 keeps both, and a target of 0 still keeps the first bill.
                if (SumTransferAmount >= SumNeedTransferAmount)
                    break;
            }

            //获取16点到0点的总金额
            GetBillsByBusinessHour(Paydatetime.ToString("yyyy-MM-dd"), Paydatetime.ToString("yyyy-MM-dd") + " " + ThirdTime, Paydatetime.ToString("yyyy-MM-dd") + " " + FourthTime, 0, 100000, "", "", "All");
            //获取16点到0电的“应转移”金额
            SumNeedTransferAmount = SumPayAmount * percentageValue / 100;
            //获取16点到0电的“满足筛选条件”的账单
            GetBillsByBusinessHour(Paydatetime.ToString("yyyy-MM-dd"), Paydatetime.ToString("yyyy-MM-dd") + " " + ThirdTime, Paydatetime.ToString("yyyy-MM-dd") + " " + FourthTime, payAmountLow, payAmountHigh, payMethodsId, IsInvoice, "Part");
            SumTransferAmount = 0;
            if (dstable.Rows.Count > 0)
            {
                count = dstable.Rows.Count;
            }
            for (int i = 0; i < dsPart.Tables[0].Rows.Count; i++)
            {
                SumTransferAmount += decimal.Parse(dsPart.Tables[0].Rows[i]["PayAmount"].ToString());
                // In the last period a bill is kept only while the running sum stays at or under
                // the target, so this period never exceeds it. A target of 300 with 100, 150 and
                // 120 keeps 100 and 150 and stops at 370. A target of 0 keeps no bill with a
                // positive amount.
                if (SumTransferAmount <= SumNeedTransferAmount)
                {
                    dstable.Rows.Add(dsPart.Tables[0].Rows[i]["Id"]);
                    // Rows are appended only before the first rejected bill, so count + i still
                    // indexes the new row.
                    dstable.Rows[count + i]["No"] = dsPart.Tables[0].Rows[i]["No"];
                    dstable.Rows[count + i]["PayAmount"] = dsPart.Tables[0].Rows[i]["PayAmount"];
                    dstable.Rows[count + i]["PayDatetime"] = dsPart.Tables[0].Rows[i]["PayDatetime"];
                }
                else
                {
                    break;
                }

            }
            // The result holds the bills chosen in all three periods, each period within its own
            // stopping rule.
            ds.Tables.Add(dstable);
        }


        /// <summary>
        /// 获取首次账单日期
        /// </summary>
        /// <returns></returns>
        public static string FirstTransferDate()
        {
            DataSet ds = new DataSet();
            string strSql = @"SELECT MIN(PayDatetime)AS FirstTransferDate FROM dbo.Meal_History_Bills";
            SqlDataAdapter da = new SqlDataAdapter(strSql, CommonMethod.OriginalSqlConnection);
            da.Fill(ds);
            // MIN over an empty table still returns one NULL row, which ToString gives as "". That
            // is why an empty history table falls back to the current table. If both tables are
            // empty, today is returned.
            if (ds.Tables[0].Rows[0][0].ToString() == "")
            {
                ds.Tables.Clear();
                strSql = "SELECT MIN(PayDatetime) AS FirstTransferDate FROM dbo.Meal_Bills";
                da = new SqlDataAdapter(strSql, CommonMethod.OriginalSqlConnection);
                da.Fill(ds);
            }
            string FirstTransferDate = ds.Tables[0].Rows[0][0].ToString();
            if (FirstTransferDate == "")
                return DateTime.Today.ToString("yyyy-MM-dd");
            // The value's string form is parsed back and reformatted as a date only, which drops
            // the time.
            return (Convert.ToDateTime(FirstTransferDate)).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 获取备份表账单
        /// </summary>
        /// <param name="mBusinessDate"></param>
        /// <returns></returns>
        public DataSet GetBackupBills(DateTime mBusinessDate)
        {
            // Reads every bill of the business date from both tables of the backup database, with
            // no amount, method or invoice filter. A new DataSet is returned on each call.
            DataSet ds = new DataSet();
            string strSql = "SELECT Id,No,PayAmount,PayDatetime FROM dbo.Meal_Bills WHERE BusinessDate = @BusinessDate" +
                            " UNION ALL " +
                            "SELECT Id,No,PayAmount,PayDatetime FROM dbo.Meal_History_Bills WHERE BusinessDate = @BusinessDate";
            SqlDataAdapter da = new SqlDataAdapter(strSql, CommonMethod.BackupSqlConnection);
            da.SelectCommand.Parameters.Add(new SqlParameter("@BusinessDate", mBusinessDate.ToString("yyyy-MM-dd")));
            da.Fill(ds);
            return ds;
        }

        /// <summary>
        /// 获取原始库账单
        /// </summary>
        /// <param name="begin">营业日</param>
        /// <param name="IsInvoiced">发票</param>
        /// <param name="payAmountLow">区间筛选金额下标</param>
        /// <param name="payAmountHigh">区间筛选金额上标</param>
        /// <param name="payMethods">排除的交易方式</param>
        /// <returns></returns>
        public DataSet GetOriginalSqlBills(DateTime begin, string IsInvoiced, decimal payAmountLow, decimal payAmountHigh, string payMethods)
        {
            // Clearing the shared ds also empties the result that an earlier GetBillsDataByAuto
            // call returned.
            ds.Tables.Clear();
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@BusinessDate", begin.ToString("yyyy-MM-dd")));
            parameters.Add(new SqlParameter("@PayAmountLow", payAmountLow));
            parameters.Add(new SqlParameter("@PayAmountHigh", payAmountHigh));
            // payMethods is split on the same quote-comma-quote separator that GetBillsDataByAuto
            // uses.
            string payMethodParams = AddPayMethodParameters(parameters, payMethods);
            // A bill with any excluded payment is left out by the NOT IN subquery. DISTINCT
            // collapses the rows the join gives a bill with several payments. A bill with no
            // payment rows has a NULL method, so NOT IN is not true and the bill is left out. In
            // this table only checked-out bills are returned.
            sqlStr = "SELECT DISTINCT a.Id,a.No,a.PayAmount,a.PayDatetime FROM dbo.Meal_Bills a LEFT JOIN dbo.Meal_PaymentList b ON a.Id = b.BillId WHERE a.IsCheckedOut = 1 AND a.BusinessDate = @BusinessDate AND a.PayAmount BETWEEN @PayAmountLow AND @PayAmountHigh AND b.PaymentMethodId NOT IN(" + payMethodParams + ")";
            // This subquery excludes a bill that has an excluded payment alongside other payments;
            // the join condition alone would still keep such a bill through its other payment
            // rows.
            sqlStr += " AND a.Id NOT IN (SELECT BillId FROM dbo.Meal_PaymentList WHERE PaymentMethodId IN (" + payMethodParams + "))";
            if (IsInvoiced == "1")
            {
                sqlStr += " AND a.IsInvoiced = 1";
            }
            // The history part has the same filters apart from IsCheckedOut, and UNION ALL does
            // not remove a bill that is found in both tables.
            sqlStr += " UNION ALL "
                    + " SELECT DISTINCT a.Id,a.No,a.PayAmount,a.PayDatetime FROM dbo.Meal_History_Bills a LEFT JOIN dbo.Meal_History_PaymentList b ON a.Id = b.BillId WHERE a.BusinessDate = @BusinessDate AND a.PayAmount BETWEEN @PayAmountLow AND @PayAmountHigh AND b.PaymentMethodId NOT IN(" + payMethodParams + ")";
            sqlStr += " AND a.Id NOT IN (SELECT BillId FROM dbo.Meal_History_PaymentList WHERE PaymentMethodId IN (" + payMethodParams + "))";
            if (IsInvoiced == "1")
            {
                sqlStr += "AND a.IsInvoiced =1";
            }
            SqlDataAdapter da = new SqlDataAdapter(sqlStr, cnn);
            // The parameter list is local to this method, so these objects belong only to this
            // command.
            da.SelectCommand.Parameters.AddRange(parameters.ToArray());
            da.Fill(ds);
            return ds;
        }
    }
}
