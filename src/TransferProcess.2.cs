/*
 * Copies bills from the source database to the target one, one bill at a time by Id, through
 * BillTransfer.ImportABill. Three TransferDataProcess overloads are provided. One takes an
 * AutoResetEvent as its object state and reads the date from settings. One takes an explicit
 * business date. One takes an already-loaded ImportDataSet table. All three keep their working
 * objects in the shared static fields and null them in finally. Only the first overload adds
 * PayAmount into SumPayAmount and logs the total.
 */
using System;
using System.Data;
using System.Threading;
using TransferData.DAL;

namespace TransferData
{
    /// <summary>
    /// 数据转移类
    /// </summary>
    public static class TransferProcess
    {
        #region 变量声明
        /// <summary>
        /// 获取待转移单据的类
        /// </summary>
        private static GetTransferBills mGetTransferBills;
        /// <summary>
        /// 单据转移的类
        /// </summary>
        private static BillTransfer mBillTransfer;
        /// <summary>
        /// 待导入的单据数据集合
        /// </summary>
        private static DataSet mDTSet;
        /// <summary>
        /// 待导入的单据列表
        /// </summary>
        private static DataTable mDTable;
        /// <summary>
        /// 本次处理的支付金额合计
        /// </summary>
        public static decimal SumPayAmount;
        #endregion

        /// <summary>
        /// 数据转移处理
        /// </summary>
        public static void TransferDataProcess(object stateInfo)
        {
            try
            {
                mGetTransferBills = new GetTransferBills();
                mBillTransfer = new BillTransfer();
                mBillTransfer.SourceConnectionString = CommonMethod.OriginalSqlConnection;
                mBillTransfer.TargetConnectionString = CommonMethod.BackupSqlConnection;
                // GetTransferData is parsed with Convert.ToDateTime under the current culture. An
                // empty or unparsable value throws FormatException, which the catch logs, and no
                // bill is moved.
                mDTSet = mGetTransferBills.GetBillsDataByAuto(Convert.ToDateTime(CommonMethod.GetTransferData));
                // Only the first table of the returned DataSet is read.
                mDTable = mDTSet.Tables[0];
                if (mDTable.Rows.Count > 0)
                {
                    // The total is reset before summing. For example, rows with PayAmount 10.50
                    // and 4.50 leave SumPayAmount at 15.00.
                    SumPayAmount = 0;
                    foreach (DataRow item in mDTable.Rows)
                    {
                        SumPayAmount += Convert.ToDecimal(item["PayAmount"]);
                        // The Id column must hold a Guid string. A bad value throws, which stops
                        // the loop, while bills imported before it stay imported.
                        Guid id = new Guid(item["Id"].ToString());//单据Id
                        mBillTransfer.ImportABill(id);
                    }
                    Logs.Write("TransferDataProcess处理时金额:" + SumPayAmount);
                }
                else
                {
                    SumPayAmount = 0;
                    Logs.Write("TransferDataProcess处理时数据时:" + SumPayAmount);
                    // When there are no rows, this waits half a second before finally signals the
                    // event.
                    Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            finally
            {
                ((AutoResetEvent)(stateInfo)).Set();
                // The event is signalled first in finally, so a waiting thread resumes even after
                // a failure. The static fields are cleared afterwards.
                mGetTransferBills = null;
                mBillTransfer = null;
                mDTable = null;
                mDTSet = null;
            }
        }
        /// <summary>
        /// 数据转移处理
        /// </summary>
        public static void TransferDataProcess(DateTime mBusinessDate)
        {
            GetTransferBills _Get = new GetTransferBills();
            mBillTransfer = new BillTransfer();
            try
            {
                // No connection strings are assigned to mBillTransfer in this overload.
                mDTSet = _Get.GetBillsDataByAuto(mBusinessDate);
                mDTable = mDTSet.Tables[0];
                if (mDTable.Rows.Count > 0)
                {
                    // SumPayAmount is set to 0 but not summed in this overload, so it reads 0 even
                    // after rows are imported.
                    SumPayAmount = 0;
                    foreach (DataRow item in mDTable.Rows)
                    {
                        Guid id = new Guid(item["Id"].ToString());//单据Id
                        mBillTransfer.ImportABill(id);
                    }
                }
                else
                {
                    Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            finally
            {
                _Get = null;
                mBillTransfer = null;
                mDTable = null;
                mDTSet = null;
            }
        }
        /// <summary>
        /// 以数据源形式数据转移处理
        /// </summary>
        public static void TransferDataProcess(ImportDataSet.BillsDataTableDataTable mtable)
        {
            try
            {
                mBillTransfer = new BillTransfer();
                mBillTransfer.SourceConnectionString = CommonMethod.OriginalSqlConnection;
                mBillTransfer.TargetConnectionString = CommonMethod.BackupSqlConnection;
                if (mtable.Rows.Count > 0)
                {
                    SumPayAmount = 0;
                    foreach (ImportDataSet.BillsDataTableRow item in mtable)
                    {
                        // Parses the typed Id column as a Guid. A malformed Id throws and is
                        // rethrown below.
                        Guid id = new Guid(item.Id);  
                        mBillTransfer.ImportABill(id);
                    }
                }
                else
                {
                    Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
                // Unlike the other overloads, this one rethrows after logging, so the caller sees
                // the failure. The finally block still clears the fields.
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
    }
}
