/*
 * Shows the bills of the configured transfer day (CommonMethod.GetTransferData) that the filters
 * handed in by FrmMain let through, as GetTransferBills.GetOriginalSqlBills returns them.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TransferData
{
    /// <summary>
    /// 预览转移数据窗体
    /// </summary>
    public partial class FrmPreview : Form
    {
        /// <summary>
        /// 是否过滤开发票
        /// </summary>
        public bool IsInvoice = false;
        /// <summary>
        /// 结账金额区间
        /// </summary>
        public decimal PayAmountLow = 0;
        public decimal PayAmountHigh = 0;
        /// <summary>
        /// 不转移的结算方式Id，以 ',' 连接
        /// </summary>
        public string PayMethod = string.Empty;

        public FrmPreview()
        {
            InitializeComponent();
        }

        private void FrmPreview_Load(object sender, EventArgs e)
        {
            this.CancelButton = btnEsc;
            try
            {
                // With no stored day the first transfer date is used, as FrmManualOperation does.
                string mTransferData = CommonMethod.GetTransferData;
                if (mTransferData == "")
                {
                    mTransferData = GetTransferBills.FirstTransferDate();
                }
                DataSet ds = new GetTransferBills().GetOriginalSqlBills(Convert.ToDateTime(mTransferData), IsInvoice ? "1" : "", PayAmountLow, PayAmountHigh, PayMethod);
                dgvPreview.DataSource = ds.Tables[0];
                this.Text = "预览转移数据：" + Convert.ToDateTime(mTransferData).ToString("yyyy-MM-dd");
            }
            catch (Exception ex)
            {
                MessageBox.Show("预览数据失败：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Logs.Write(ex);
            }
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
