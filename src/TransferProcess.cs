/*
 * Copies bills from the original database to the backup by handing each selected bill Id to
 * BillTransfer.ImportABill. The three overloads differ in where the Ids come from: the date
 * configured in CommonMethod, a given business date, or a typed table of bills. They share static
 * fields that are set during a run and cleared in finally, so only one run should be active at a
 * time.
 */
using System;
using System.Data;

namespace TransferData
{
    public static class TransferProcess
    {

        static GetTransferBills mGetTransferBills=null;
        static BillTransfer mBillTransfer = null;
        static DataSet mDTSet = null;
        static DataTable mDTable = null;
        /// <summary>
        /// Total PayAmount of the bills handled by the first overload; the other overloads reset it
        /// to 0 and do not add to it.
        /// </summary>
        public static decimal SumPayAmount=0;
        #region 进度0~100
        /// <summary>
        /// Written as a thread callback: stateInfo must be an AutoResetEvent, which is set in
        /// finally so a waiting thread is released even when the run fails.
        /// </summary>
        public static void TransferDataProcess(System.Object stateInfo)
        {
            try
            {
                mGetTransferBills = new GetTransferBills();
                mBillTransfer = new BillTransfer();
                mBillTransfer.SourceConnectionString = CommonMethod.OriginalSqlConnection;
                mBillTransfer.TargetConnectionString = CommonMethod.BackupSqlConnection;
                // The business date comes from CommonMethod.GetTransferData as text; Tables[0] is
                // the result table built by GetBillsDataByAuto.
                mDTSet = mGetTransferBills.GetBillsDataByAuto(Convert.ToDateTime(CommonMethod.GetTransferData));
                mDTable = mDTSet.Tables[0];
                if (mDTable.Rows.Count > 0)
                {
                    SumPayAmount = 0;
                    foreach (DataRow row in mDTable.Rows)
                    {
                        SumPayAmount += Convert.ToDecimal(row["PayAmount"]);
                        // Each Id must be a GUID string, else the constructor throws, the
                        // remaining rows are skipped and the catch logs the error.
                        Guid mBillId = new Guid(row["Id"].ToString());
                        mBillTransfer.ImportABill(mBillId);
                    }
                    Logs.Write("TransferDataProcess处理时金额:" + SumPayAmount);
                }
                else
                {
                    SumPayAmount=0;
                    Logs.Write("TransferDataProcess处理时数据时:"+ SumPayAmount);
                    // With nothing to copy, the thread only pauses half a second before
                    // signalling.
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            finally
            {
                ((System.Threading.AutoResetEvent)stateInfo).Set();//线程状态置为终止
                mGetTransferBills = null;
                mBillTransfer = null;
                mDTable = null;
                mDTSet = null;
            }
        }
        #endregion

        #region 指定时间
        /// <summary>
        /// 进行自动迁移账单
        /// </summary>
        public static void TransferDataProcess(System.DateTime mBusinessDate)
        {
            // This local hides the static field of the same name, so the finally clears only the
            // local.
            GetTransferBills mGetTransferBills = new GetTransferBills();
            mBillTransfer = new BillTransfer();
            mBillTransfer.SourceConnectionString = CommonMethod.OriginalSqlConnection;
            mBillTransfer.TargetConnectionString = CommonMethod.BackupSqlConnection;

            try
            {
                mDTSet = mGetTransferBills.GetBillsDataByAuto(mBusinessDate);
                mDTable = mDTSet.Tables[0];
                if (mDTable.Rows.Count > 0)
                {
                    SumPayAmount = 0;
                    foreach (DataRow row in mDTable.Rows)
                    {
                        Guid mBillId = new Guid(row["Id"].ToString());
                        mBillTransfer.ImportABill(mBillId);
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            finally
            {
                mGetTransferBills = null;
                mBillTransfer = null;
                mDTable = null;
                mDTSet = null;
            }
        }
        #endregion

        #region 迁移指定资料
        /// <summary>
        /// 按指定账单资料进行迁移
        /// </summary>
        public static void TransferDataProcess(DAL.ImportDataSet.BillsDataTableDataTable mtable)
        {
            
            try
            {
                mBillTransfer = new BillTransfer();
                mBillTransfer.SourceConnectionString = CommonMethod.OriginalSqlConnection;
                mBillTransfer.TargetConnectionString = CommonMethod.BackupSqlConnection;
                if (mtable.Rows.Count > 0)
                {
                    SumPayAmount = 0;
                    // Ids come from the typed rows as text and are parsed as GUIDs; unlike the
                    // other overloads, errors are logged and then thrown on to the caller.
                    foreach (DAL.ImportDataSet.BillsDataTableRow row in mtable)
                    {
                        Guid mBillId = new Guid(row.Id);
                        mBillTransfer.ImportABill(mBillId);
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
                throw ex;
            }
            finally
            {
                mGetTransferBills = null;
                mBillTransfer = null;
                mDTable = null;
                mDTSet = null;
            }
        }
        #endregion
    }
}
