/*
 * Lists one business day's bills from the source database, marks the ones already in the backup
 * database, and lets staff copy ticked bills across or delete the day's copied data. Load restores
 * the date and filters, builds the payment-method list and its name-to-Id map, then runs
 * GetBindData. A search rereads the filter controls and calls GetBindData again. GetBindData fills
 * the bound table and always ends in SetBindDataGridView, which locks every row whose Id is found
 * in the backup. mBusinessDate and the filter fields are shared by the queries, the transfer and
 * the delete, so they must be set before those run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace TransferData
{
    public partial class FrmManualOperation : Form
    {
        public FrmManualOperation()
        {
            InitializeComponent();
        }

        private DataTable mSearch = new DataTable();
        private DataTable dtBackTable = new DataTable();
        private GetTransferBills mGetTransferBills = null;
        /// <summary>
        /// Typed table behind bindingSource and the grid. Each grid row's DataBoundItem wraps one
        /// of its rows, which the click, total and transfer code cast back to BillsDataTableRow.
        /// </summary>
        private DAL.ImportDataSet.BillsDataTableDataTable mBillsTable = new DAL.ImportDataSet.BillsDataTableDataTable();
        private DAL.ImportDataSet.BillsDataTableRow mBillRow = null;
        /// <summary>
        /// Rebuilt on each transfer click from the ticked, unlocked rows only, then handed to
        /// TransferProcess.TransferDataProcess.
        /// </summary>
        private DAL.ImportDataSet.BillsDataTableDataTable mNewBillsTable = new DAL.ImportDataSet.BillsDataTableDataTable();
        private DAL.ImportDataSet.BillsDataTableRow mNewBillRow = null;
        /// <summary>
        /// Business day used by every source query, backup query and delete. Only SetData on load
        /// and btnSearch set it; moving the date picker alone does not.
        /// </summary>
        private DateTime mBusinessDate = DateTime.Now;
        private string IsInvoice = "";
        private decimal mPayAmountLow= 0 ;
        /// <summary>
        /// Upper pay-amount bound. It is 99999 when no value is given, which is also the largest
        /// number the five-character high box can hold.
        /// </summary>
        private decimal mPayAmountHigh = 0;
        /// <summary>
        /// Ids of ticked payment methods joined by ',' as built in btnSearch, or empty when none
        /// are ticked.
        /// </summary>
        private string mPayMethodIds = string.Empty;
        /// <summary>
        /// Ids passed to SetPaymentList; a method whose Id is in this list starts ticked.
        /// </summary>
        private List<string> mPaymentMethod = new List<string>();
        /// <summary>
        /// Maps a payment method's display name to its Id. SetPaymentList fills it, and btnSearch
        /// looks ticked items up by their text here.
        /// </summary>
        private Dictionary<string, string> mDictionary = new Dictionary<string, string>();
        private string mPaymentMethodId = string.Empty ;

        /// <summary>
        /// Order matters: SetData sets the date and filters, SetPaymentList fills mDictionary and
        /// the list, and only then does GetBindData query with them. Setting CancelButton lets the
        /// Esc key close the form through btnEsc.
        /// </summary>
        private void FrmManualOperation_Load(object sender, EventArgs e)
        {
            this.CancelButton = this.btnEsc;
            mGetTransferBills = new GetTransferBills();
            SetData();

            SetPaymentList(CommonMethod.OriginalSqlConnection, mPaymentMethod);
            GetBindData();
        }

        #region 查询
        private void btnSearch_Click(object sender, EventArgs e)
        {
            mPayMethodIds = string.Empty;
            // .Date drops the time of day. The date string is kept in CommonMethod.GetTransferData
            // so that SetData restores it the next time the form loads.
            mBusinessDate = dtpbegin.Value.Date;
            CommonMethod.GetTransferData = mBusinessDate.ToString("yyyy-MM-dd");

            if (cbFiltrationInvoice.Checked)
            {
                IsInvoice = "1";
            }
            else
            {
                IsInvoice = "";
            }
            // Empty boxes fall back to 0 and 99999, the same defaults SetData uses; other text
            // that is no number is refused.
            if (txtPayAmountLow.Text.Trim().Length > 0)
            {
                if (!decimal.TryParse(txtPayAmountLow.Text.Trim(), out mPayAmountLow))
                {
                    MessageBox.Show("结账金额只能为数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                mPayAmountLow = 0;
            }
            if (txtPayAmountHigh.Text.Trim().Length > 0)
            {
                if (!decimal.TryParse(txtPayAmountHigh.Text.Trim(), out mPayAmountHigh))
                {
                    MessageBox.Show("结账金额只能为数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                mPayAmountHigh = 99999;
            }

            // Each ticked item's text is mapped to its Id through mDictionary and appended with
            // the separator "','". Text without an entry adds nothing.
            if (cblistboxPayment.Items.Count > 0)
            {
                for (int i = 0; i < cblistboxPayment.Items.Count; i++)
                {
                    if (cblistboxPayment.GetItemChecked(i))
                    {
                        for (int j = 0; j < mDictionary.Count; j++)
                        {
                            if (mDictionary.TryGetValue(cblistboxPayment.GetItemText(cblistboxPayment.Items[i]), out mPaymentMethodId))
                            {
                                mPayMethodIds += mPaymentMethodId + "','";
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                mPayMethodIds = "";
            }

            // Trims the trailing three-character separator. Example: ticked Ids 2 and 5 give
            // "2','5','", which becomes "2','5".
            if (mPayMethodIds != "")
            {
                mPayMethodIds = mPayMethodIds.Substring(0, mPayMethodIds.Length - 3);
            }

            GetBindData();

        }
        #endregion

        #region 手动转移数据
        private void btnManualTranfer_Click(object sender, EventArgs e)
        {
            // Cleared first so bills picked on an earlier click are not sent again.
            mNewBillsTable.Clear();
            try
            {
                if (dgvTransfer.Rows.Count > 0 )
                {
                    for (int i = 0; i < dgvTransfer.Rows.Count; i++)
                    {
                        // Ticks live in the unbound Checkeddata column, so a row that was never
                        // ticked has a null value and is skipped.
                        if (dgvTransfer.Rows[i].Cells["Checkeddata"].Value == null)
                            continue;
                        // Read-only rows are those SetBindDataGridView found in the backup; they
                        // stay ticked but are never sent again.
                        if ((bool)dgvTransfer.Rows[i].Cells["Checkeddata"].Value && (!dgvTransfer.Rows[i].Cells["Checkeddata"].ReadOnly))
                        {
                            DataRowView drv = dgvTransfer.Rows[i].DataBoundItem as DataRowView;
                            mBillRow = (DAL.ImportDataSet.BillsDataTableRow)drv.Row;
                            mNewBillRow = mNewBillsTable.NewBillsDataTableRow();
                            mNewBillRow.Id = mBillRow.Id;
                            mNewBillRow.No = mBillRow.No;
                            mNewBillRow.PayAmount = mBillRow.PayAmount;
                            mNewBillRow.PayDatetime = mBillRow.PayDatetime;
                            mNewBillsTable.AddBillsDataTableRow(mNewBillRow);
                        }
                    }
                    // Runs even when nothing is ticked, passing an empty table. It is reached only
                    // when the grid has rows; otherwise the click does nothing.
                    TransferProcess.TransferDataProcess(mNewBillsTable);
                    MessageBox.Show("数据转移成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Rereads the backup so the rows just copied turn red and read-only.
                    SetBindDataGridView();
                }
                else
                {
                    return;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show("数据转移失败:"+er.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Logs.Write(er);
            }
        }
        #endregion

        #region 退出取消转移数据的操作
        private void btnEsc_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region 查询数据
        //查询数据
        private void GetBindData()
        {
            // Detaching before Clear and reattaching afterwards rebuilds the grid rows. Ticks and
            // colours from the previous day are therefore dropped before SetBindDataGridView
            // reapplies the locks.
            bindingSource.DataSource = null;
            mBillsTable.Clear();
            decimal mSummary = 0;
            DataSet ds = mGetTransferBills.GetOriginalSqlBills(mBusinessDate, IsInvoice, mPayAmountLow, mPayAmountHigh, mPayMethodIds);

            if (ds.Tables[0].Rows.Count > 0)
            {
                // Sorting the view by PayDatetime and copying it with ToTable lists the rows
                // oldest payment first.
                DataView dv = ds.Tables[0].DefaultView;  
                dv.Sort = "PayDatetime";
                DataTable dtView = dv.ToTable(); 

                for (int i = 0; i < dtView.Rows.Count; i++)
                {
                    mBillRow = mBillsTable.NewBillsDataTableRow();
                    mBillRow.Id = dtView.Rows[i]["Id"].ToString();
                    mBillRow.No = dtView.Rows[i]["No"].ToString();
                    // PayAmount is stored as text in the typed row; the totals convert it back
                    // with Convert.ToDecimal.
                    mBillRow.PayAmount = dtView.Rows[i]["PayAmount"].ToString();
                    mBillRow.PayDatetime = Convert.ToDateTime(dtView.Rows[i]["PayDatetime"]);
                    mBillsTable.AddBillsDataTableRow(mBillRow);
                    mSummary += Convert.ToDecimal(dtView.Rows[i]["PayAmount"]);
                }
            }
            // Total of every listed bill, shown to two decimals: 12.5 and 30 show as 42.50.
            lbSummary.Text = "结账金额总合计：" + mSummary.ToString("0.00") + "元";
            bindingSource.DataSource = mBillsTable;
            SetBindDataGridView();
        }
        #endregion

        #region 绑定GridView数据
        //绑定GridView数据
        private void SetBindDataGridView()
        {
            // Each backup row is matched by Id text against every grid row, so the work grows with
            // backup rows times grid rows. A match is painted red, ticked and made read-only,
            // which keeps it out of later transfers and out of the select-all and click toggles.
            DataSet dsdata = mGetTransferBills.GetBackupBills(mBusinessDate);
            DAL.ImportDataSet.BillsDataTableRow bRow = null;
            string strId = string.Empty;
            int iCheckcount = 0;
            decimal mSummarycheck = 0;

            if (dsdata.Tables[0].Rows.Count > 0)
            {
                dtBackTable = dsdata.Tables[0];
                foreach (DataRow drSearch in dtBackTable.Rows)
                {
                    strId = drSearch["Id"].ToString();
                    for (int j = 0; j < dgvTransfer.Rows.Count; j++)
                    {
                        DataRowView drv = dgvTransfer.Rows[j].DataBoundItem as DataRowView;
                        bRow = (DAL.ImportDataSet.BillsDataTableRow)drv.Row;
                        if (bRow.Id == strId)
                        {
                            dgvTransfer.Rows[j].DefaultCellStyle.ForeColor = Color.Red;
                            dgvTransfer.Rows[j].DefaultCellStyle.BackColor = Color.White;
                            dgvTransfer.Rows[j].Cells["Checkeddata"].Value = true;
                            dgvTransfer.Rows[j].Cells["Checkeddata"].ReadOnly = true;
                            // These counts cover only locked rows and use the backup amounts; an
                            // Id matching two grid rows is counted twice. This method never
                            // unlocks a row that is no longer in the backup.
                            mSummarycheck += Convert.ToDecimal(drSearch["PayAmount"]);
                            iCheckcount++;
                        }
                    }
                }
            }
            lbCheckCount.Text = "已勾选数据：" + iCheckcount.ToString() + "条";
            lbSummaryCheck.Text = "已勾选数据金额：" + mSummarycheck.ToString("0.00") + "元";
            dsdata.Tables.Clear();
        }
        #endregion

        #region 设置初始数据
        /// <summary>
        /// 设置初始数据
        /// </summary>
        private void SetData()
        {
            // A stored date string wins, and an unparsable one falls back to the current time.
            // With none stored, the first transfer date from GetTransferBills is used and saved
            // for later loads.
            if (CommonMethod.GetTransferData != "")
            {
                if (DateTime.TryParse(CommonMethod.GetTransferData, out mBusinessDate))
                {
                    dtpbegin.Value = mBusinessDate;
                }
                else
                {
                    mBusinessDate = System.DateTime.Now;
                    dtpbegin.Value = System.DateTime.Now;
                }
            }
            else
            {
                mBusinessDate = Convert.ToDateTime(GetTransferBills.FirstTransferDate());
                dtpbegin.Value = mBusinessDate;
                CommonMethod.GetTransferData = mBusinessDate.ToString("yyyy-MM-dd");
            }
            #region 是否开发票
            // IsInvoice becomes "1" or "0" from CommonMethod.FiltrationInvoice.
            if (CommonMethod.FiltrationInvoice)
            {
                IsInvoice = "1";
            }
            else
            {
                IsInvoice = "0";
            }
            #endregion
            #region 设置结账金额
            //设置结账金额
            if (CommonMethod.PayAmountLow != 0)
            {
                mPayAmountLow = CommonMethod.PayAmountLow;
            }
            else
            {
                mPayAmountLow = 0;
            }
            // A stored bound of 0 means unset, so the high bound then becomes 99999, as in
            // btnSearch.
            if (CommonMethod.PayAmountHigh != 0)
            {
                mPayAmountHigh = CommonMethod.PayAmountHigh;
            }
            else
            {
                mPayAmountHigh = 99999;
            }
            #endregion
        }
        #endregion

        #region 全选
        /// <summary>
        /// Only unlocked rows change: ticking select-all ticks them and paints them SkyBlue, and
        /// unticking clears them to white. Locked red rows keep their tick. SetDataGridViewDefault
        /// then recounts.
        /// </summary>
        private void cbAllChecked_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvTransfer.Rows.Count; i++)
            {
                if (!cbAllChecked.Checked)
                {
                    if (!dgvTransfer.Rows[i].Cells["Checkeddata"].ReadOnly)
                    {
                        dgvTransfer.Rows[i].Cells["Checkeddata"].Value = cbAllChecked.Checked;
                        dgvTransfer.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                }
                else
                {
                    if (!dgvTransfer.Rows[i].Cells["Checkeddata"].ReadOnly)
                    {
                        dgvTransfer.Rows[i].Cells["Checkeddata"].Value = cbAllChecked.Checked;
                        dgvTransfer.Rows[i].DefaultCellStyle.BackColor = Color.SkyBlue;
                    }
                }
            }
            SetDataGridViewDefault();
        }
        #endregion

        #region 勾选使用鼠标单击
        private void dgvTransfer_Click(object sender, EventArgs e)
        {
            if (dgvTransfer.Rows.Count <= 0)
                return;
            // The row holding the current cell is the one toggled, so a click anywhere in a row
            // flips its tick.
            int rowIndex = dgvTransfer.CurrentRow.Index;
            // EditedFormattedValue includes a tick change not yet committed to Value.
            bool mCheckeddata = (bool)dgvTransfer.Rows[rowIndex].Cells["Checkeddata"].EditedFormattedValue;
            if (mCheckeddata)
            {
                if (!dgvTransfer.Rows[rowIndex].Cells["Checkeddata"].ReadOnly)
                {
                    dgvTransfer.Rows[rowIndex].Cells["Checkeddata"].Value = false;
                    dgvTransfer.Rows[rowIndex].DefaultCellStyle.BackColor = Color.White;
                }
            }
            else
            {
                if (!dgvTransfer.Rows[rowIndex].Cells["Checkeddata"].ReadOnly)
                {
                    dgvTransfer.Rows[rowIndex].Cells["Checkeddata"].Value = true;
                    dgvTransfer.Rows[rowIndex].DefaultCellStyle.BackColor = Color.SkyBlue;
                }
            }
            SetDataGridViewDefault();
        }
        #endregion

        #region 计总以勾选的账单数量与金额
        /// <summary>
        /// 计总以勾选的账单数量与金额
        /// </summary>
        private void SetDataGridViewDefault()
        {
            // Counts every ticked row, locked ones included, so after a click the labels show
            // backup rows plus new picks, whereas SetBindDataGridView counts locked rows only.
            // Example: one locked 20.00 bill and one picked 15.00 bill give 2 rows and 35.00.
            int iCheckcount = 0;
            decimal mSummarycheck = 0;
            for (int i = 0; i < dgvTransfer.Rows.Count; i++)
            {
                if ((dgvTransfer.Rows[i].Cells["Checkeddata"].Value != null) && (bool)dgvTransfer.Rows[i].Cells["Checkeddata"].Value)
                {
                    DataRowView drv = dgvTransfer.Rows[i].DataBoundItem as DataRowView;
                    mBillRow = (DAL.ImportDataSet.BillsDataTableRow)drv.Row;
                    mSummarycheck += Convert.ToDecimal(mBillRow.PayAmount);
                    iCheckcount++;
                }
            }
            lbCheckCount.Text = "已勾选数据：" + iCheckcount.ToString() + "条";
            lbSummaryCheck.Text = "已勾选数据金额：" + mSummarycheck.ToString("0.00") + "元";
        }
        #endregion

        #region 删除已转移的数据
        /// <summary>
        /// 删除已转移的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteBackData_Click(object sender, EventArgs e)
        {
            // The day shown and deleted is mBusinessDate, the last searched or loaded day. It can
            // differ from the picker if the picker was changed without searching.
            DialogResult dr=MessageBox.Show("确定要删除已转移“"+ mBusinessDate.ToString("yyyy-MM-dd") +"”营业日的数据吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            try
            {
                if (dr == DialogResult.OK)
                {
                    BillTransfer bill = new BillTransfer();
                    bill.SourceConnectionString = CommonMethod.OriginalSqlConnection;
                    bill.TargetConnectionString = CommonMethod.BackupSqlConnection;
                    bill.DeleteBusinessOneDay(mBusinessDate);
                    MessageBox.Show("删除数据成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    SetBindDataGridView();
                    // SetBindDataGridView only adds locks, so every row still read-only here is
                    // unlocked, unticked and set back to black on white by hand.
                    for (int i = 0; i < dgvTransfer.Rows.Count; i++)
                    {
                        if (dgvTransfer.Rows[i].Cells["Checkeddata"].ReadOnly)
                        {
                            dgvTransfer.Rows[i].DefaultCellStyle.BackColor = Color.White;
                            dgvTransfer.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                            dgvTransfer.Rows[i].Cells["Checkeddata"].Value = false;
                            dgvTransfer.Rows[i].Cells["Checkeddata"].ReadOnly = false;
                        }
                    }

                }
            }
            catch (Exception er)
            {
                MessageBox.Show("删除数据失败："+er.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Logs.Write(er);
            }
        }
        #endregion

        #region 设置支付方式list和查询Dictionary
        private void SetPaymentList(string strSqlConn, List<string> PaymentMethod)
        {

            // Reads active payment methods (IsInActive = 0) from the source database. Fill opens
            // and closes the connection itself, and the Close in finally covers the failure path.
            SqlConnection conn = new SqlConnection(strSqlConn);
            try
            {

                DataSet ds = new DataSet();
                string sql = "SELECT Id ,PaymentMethodName FROM dbo.PaymentMethods WHERE IsInActive = 0";
                SqlDataAdapter da = new SqlDataAdapter(sql, conn);
                da.Fill(ds);

               
                cblistboxPayment.DisplayMember = "PaymentMethodName"; 
                cblistboxPayment.ValueMember = "Id";


                DataTableReader dr;
                dr = ds.CreateDataReader();
                bool isChecked = false;
                while (dr.Read())
                {
                    isChecked = false;

                    // A method whose Id appears in PaymentMethod is added ticked; any other method
                    // is added unticked.
                    for (int i = 0; i < PaymentMethod.Count; i++)
                    {
                        if (dr.GetValue(0).ToString() == PaymentMethod[i])
                        {
                            cblistboxPayment.Items.Add(dr.GetValue(1).ToString(), true);
                            isChecked = true;
                            break;
                        }
                    }
                    if (!isChecked)
                    {
                        cblistboxPayment.Items.Add(dr.GetValue(1).ToString(), false);  
                    }
                    // The name is the key, so of two methods with the same name the later Id is
                    // kept.
                    mDictionary[dr.GetValue(1).ToString()] = dr.GetValue(0).ToString();
                }
                dr.Dispose();
                da.Dispose();
            }
            catch (System.Exception er)
            {
                Logs.Write("FrmMain.cs SetPaymentList" + er.Message);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion

        private void cblistboxPayment_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both branches set the opposite of the current tick, so each selection change flips
            // the selected method.
            bool isChecked = cblistboxPayment.GetItemChecked(cblistboxPayment.SelectedIndex);
            if (isChecked)
            {
                cblistboxPayment.SetItemChecked(cblistboxPayment.SelectedIndex, !isChecked);
            }
            else
            {
                cblistboxPayment.SetItemChecked(cblistboxPayment.SelectedIndex, !isChecked);
            }
        }
    }
}
