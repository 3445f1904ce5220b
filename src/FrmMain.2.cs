/*
 * Backs the settings dialog. On load it seeds the time pickers with defaults and overwrites them
 * with values held in CommonMethod's static members. It then fills the checked list with active
 * payment methods read from SQL Server, pre-checking those whose Id is in
 * CommonMethod.PaymentMethod. The change handlers keep each filter's controls enabled or disabled
 * and put placeholder values in the inactive boxes. btnSave validates through CheckedData, then
 * writes every control back to CommonMethod. btnSave and btnPreview turn checked names into Ids
 * through mDictionary, so SetPaymentList must have run first, because it is the only code that
 * fills that map.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TransferData
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Read only in FrmMain_Load, so a caller must set it before the form loads; when true the
        /// database-connection button is hidden.
        /// </summary>
        public bool IsFrist = false;

        /// <summary>
        /// Ids gathered by btnSave. The list object itself is assigned to
        /// CommonMethod.PaymentMethod, so both names refer to one list, and entries are only
        /// appended to it.
        /// </summary>
        List<string> mPaymentMethod = new List<string>();
        /// <summary>
        /// Payment method display name to Id, filled row by row in SetPaymentList.
        /// </summary>
        Dictionary<string, string> mDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Receives the out value of mDictionary.TryGetValue in both btnSave_Click and
        /// btnPreview_Click.
        /// </summary>
        private string mPaymentMethodId = string.Empty;

        string[] strFiltrationMethod = new string[] { "开发票过滤优先", "结账金额过滤优先","百分比过滤优先", "最高金额过滤优先", "不包含结算方式过滤优先" };
        public FrmMain()
        {
            InitializeComponent();
        }

        #region 事件
        private void FrmMain_Load(object sender, EventArgs e)
        {
            if (IsFrist)
            {
                btnSqlConnection.Visible = false;
            }
            else
            {
                btnSqlConnection.Visible = true;
            }

            // Pressing Esc now clicks btnEsc, which closes the form.
            CancelButton = btnEsc;
            // A time-only string converts to today's date at that time; the pickers show only
            // HH:mm:ss. These defaults are set before BindingINISetting so stored values can
            // replace them.
            dtpFristTimeBegin.Value = Convert.ToDateTime("21:00:00");
            dtpFristTimeEnd.Value = Convert.ToDateTime("21:45:00");
            dtpTodaysdata.Value = Convert.ToDateTime("21:30:00");

            CommonMethod.CreateINIFile();
            BindingINISetting();
            SetPaymentList(CommonMethod.OriginalSqlConnection, CommonMethod.PaymentMethod);
        } 

        /// <summary>
        /// 设置结账金额过滤条件状态
        /// </summary>
        private void cbFiltrationPayAmount_CheckedChanged(object sender, EventArgs e)
        {
            // Checking restores the stored bounds. Unchecking puts 0 and 99999 in the boxes, and
            // btnSave still stores those as PayAmountLow and PayAmountHigh. 99999 fills the five
            // characters the high box allows.
            if (cbFiltrationPayAmount.Checked)
            {
                txtPayAmountLow.Text = CommonMethod.PayAmountLow.ToString();
                txtPayAmountHigh.Text = CommonMethod.PayAmountHigh.ToString();
                grboxFiltrationPayAmount.Enabled = true;
            }
            else
            {
                txtPayAmountLow.Text = "0";
                txtPayAmountHigh.Text = "99999";
                grboxFiltrationPayAmount.Enabled = false;
            }
        } 

        /// <summary>
        /// 设置占营业额百分比
        /// </summary>
        private void radbtnPercentage_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when this button is unchecked, so the guard limits the
            // work to the newly chosen mode. The other mode's box gets a placeholder: 9999999
            // fills the total box's 7 characters.
            if (radbtnPercentage.Checked)
            {
                radbtnTotal.Checked = false;
                grboxTotalSetting.Enabled = false;
                txtTotalValue.Text = "9999999";
                txtlbPercentageValue.Text = CommonMethod.PercentageValue.ToString();
                grboxPercentageSetting.Enabled = true;
            }
        }

        /// <summary>
        /// 设置总金额
        /// </summary>
        private void radbtnTotal_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the percentage handler: the percentage box gets the neutral placeholder
            // 100, and the stored total is loaded.
            if (radbtnTotal.Checked)
            {
                radbtnPercentage.Checked = false;
                grboxPercentageSetting.Enabled = false;
                txtTotalValue.Text = CommonMethod.TotalValue.ToString();
                txtlbPercentageValue.Text = "100";
                grboxTotalSetting.Enabled = true;
            }
        } 

        /// <summary>
        /// 保存配置信息
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string errorMessage = string.Empty;
            // CheckedData stops at its first failing rule, sets the message and moves focus to the
            // offending box, so nothing is written back on failure.
            if (!CheckedData(out errorMessage))
            {
                MessageBox.Show(errorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            try
            {
                //保存数据转移时段
                CommonMethod.FristTimeBegin = dtpFristTimeBegin.Value.ToString("HH:mm:ss");
                CommonMethod.FristTimeEnd = dtpFristTimeEnd.Value.ToString("HH:mm:ss");
                
                
                //保存是否转移当天数据
                CommonMethod.IsTransferTodayData = cbTodaysdata.Checked;
                CommonMethod.TransferTodaysData = dtpTodaysdata.Value.ToString("HH:mm:ss");
                
                //保存开发票过滤条件状态
                CommonMethod.FiltrationInvoice = cbFiltrationInvoice.Checked;
                //保存结账金额过滤条件状态
                CommonMethod.IsOpenIntervalFilter = cbFiltrationPayAmount.Checked;
                //保存结账金额高低值
                CommonMethod.PayAmountLow = Convert.ToInt32(txtPayAmountLow.Text.Trim());
                // The boxes accept only digits through the shared KeyPress handler, and their
                // MaxLength of at most 7 keeps every value below Int32.MaxValue, for example
                // 9999999.
                CommonMethod.PayAmountHigh = Convert.ToInt32(txtPayAmountHigh.Text.Trim());
                //保存营业额上限过滤方式状态
                if (radbtnPercentage.Checked)
                {
                    // 0 selects the percentage mode and 1 the total mode. Only the active mode's
                    // value is written; the other stored value keeps whatever it held before.
                    CommonMethod.LimitationSettingType = 0;
                    CommonMethod.PercentageValue = Convert.ToInt32(txtlbPercentageValue.Text.Trim());
                }
                else
                {
                    CommonMethod.LimitationSettingType = 1;
                    CommonMethod.TotalValue = Convert.ToInt32(txtTotalValue.Text.Trim());
                }
                //保存不转移的结算方式
                if (cblistboxPayment.Items.Count > 0)
                {
                    // Each checked row's text is looked up in mDictionary. The lookup is the same
                    // on every pass of the inner loop, so a match ends that loop on its first
                    // pass.
                    for (int i = 0; i < cblistboxPayment.Items.Count; i++)
                    {
                        if (cblistboxPayment.GetItemChecked(i))
                        {
                            for (int j = 0; j < mDictionary.Count; j++)
                            {
                                if (mDictionary.TryGetValue(cblistboxPayment.GetItemText(cblistboxPayment.Items[i]), out mPaymentMethodId))
                                {
                                    mPaymentMethod.Add(mPaymentMethodId);
                                    break;
                                }
                            }
                        }
                    }
                }
                else 
                {
                    // With no rows, because the query failed or returned nothing, the saved list
                    // gets one empty-string entry instead of Ids.
                    mPaymentMethod.Add("");
                }
                CommonMethod.PaymentMethod = mPaymentMethod;
                CommonMethod.SaveSettings = true;
                // Setting DialogResult on a modally shown form closes it once this handler
                // returns, that is, after the message box is dismissed.
                DialogResult = DialogResult.OK;
                MessageBox.Show("保存数据成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // The error is logged and shown, and the form stays open. CheckedData has ruled
                // out empty boxes before anything is assigned.
                Logs.Write(ex.Message);
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void btnEsc_Click(object sender, EventArgs e)
        {
            Close();
        } 
        #endregion

        /// <summary>
        /// 绑定配置信息
        /// </summary>
        private void BindingINISetting()
        {
            // Any exception is only logged, leaving later controls at their Load defaults. Setting
            // Checked on a checkbox or radio button here fires its CheckedChanged handler when the
            // value changes, and those handlers assign the same values this method does.
            try
            {
                //数据转移时段设置
                if (CommonMethod.FristTimeBegin != "" && CommonMethod.FristTimeEnd != "")
                {
                    dtpFristTimeBegin.Value = Convert.ToDateTime(CommonMethod.FristTimeBegin);
                    dtpFristTimeEnd.Value = Convert.ToDateTime(CommonMethod.FristTimeEnd);
                }
                //是否转移当天数据类型
                cbTodaysdata.Checked=CommonMethod.IsTransferTodayData;
                if (CommonMethod.IsTransferTodayData)
                {
                    grboxTodaysdata.Enabled = true;
                    // An unparsable stored time throws here, and the catch skips every binding
                    // below it.
                    dtpTodaysdata.Value = Convert.ToDateTime(CommonMethod.TransferTodaysData);
                }
                else {
                    grboxTodaysdata.Enabled = false;
                }
                //开发票过滤条件类型
                cbFiltrationInvoice.Checked = CommonMethod.FiltrationInvoice;
                //结账金额过滤类型
                cbFiltrationPayAmount.Checked = CommonMethod.IsOpenIntervalFilter;
                
                if (cbFiltrationPayAmount.Checked)
                {
                    grboxFiltrationPayAmount.Enabled = true;
                    txtPayAmountLow.Text = CommonMethod.PayAmountLow.ToString();
                    txtPayAmountHigh.Text = CommonMethod.PayAmountHigh.ToString();
                }
                else
                {
                    grboxFiltrationPayAmount.Enabled = false;
                    txtPayAmountLow.Text = "0";
                    txtPayAmountHigh.Text = "99999";
                }
                //营业额上限过滤方式
                if (CommonMethod.LimitationSettingType == 0)
                {
                    radbtnPercentage.Checked = true;
                    txtlbPercentageValue.Text = CommonMethod.PercentageValue.ToString();
                    radbtnTotal.Checked = false;
                    txtTotalValue.Text = "9999999";
                }
                else
                {
                    radbtnTotal.Checked = true;
                    txtTotalValue.Text = CommonMethod.TotalValue.ToString();
                    radbtnPercentage.Checked = false;
                    txtlbPercentageValue.Text = "100";
                }
            }
            catch (Exception ex)
            {
                Logs.Write("FrmMain.cs BindingINISetting" + ex.Message);
            }
        }

        /// <summary>
        /// Rules in order: amount bounds present and low not above high (only when the amount
        /// filter is on), percentage present and at most 100, total present. Equal bounds pass, for
        /// example low 200 and high 200. Low 500 with high 200 fails.
        /// </summary>
        private bool CheckedData(out string errorMessage)
        {
            errorMessage = string.Empty;
            if (cbFiltrationPayAmount.Checked && (txtPayAmountLow.Text.Trim().Length <= 0 || txtPayAmountHigh.Text.Trim().Length <= 0))
            {
                errorMessage = "请设置结账金额区间";
                txtPayAmountLow.Focus();
                return false;
            }
            if (cbFiltrationPayAmount.Checked && Convert.ToInt32(txtPayAmountLow.Text.Trim()) > Convert.ToInt32(txtPayAmountHigh.Text))
            {
                errorMessage = "最低金额应小于最高金额";
                txtPayAmountLow.Focus();
                return false;
            }
            if (radbtnPercentage.Checked)
            {
                if (txtlbPercentageValue.Text.Trim().Length <= 0)
                {
                    errorMessage = "请设置转移当日营业额的最高百分之百";
                    txtlbPercentageValue.Focus();
                    return false;
                }
                if (Convert.ToInt32(txtlbPercentageValue.Text.Trim()) > 100)
                {
                    errorMessage = "转移当日营业额最高不得超过百分之百";
                    txtlbPercentageValue.Focus();
                    return false;
                }
            }
            if (radbtnTotal.Checked && txtTotalValue.Text.Trim().Length <= 0)
            {
                errorMessage = "请设置转移当日营业额的最高金额";
                txtTotalValue.Focus();
                return false;
            }
            return true;
        }


        /// <summary>
        /// 设置结账金额的金额只能为数字输入
        /// </summary>
        private void txtPayAmountLow_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Shared by all four numeric boxes (low, high, total, percentage). Key code 8 is
            // backspace, kept so digits can be deleted.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 将数据转移保存在列表中，显示数据
        /// </summary>
        private void SetPaymentList(string strSqlConn, List<string> PaymentMethod)
        {
            // SqlDataAdapter.Fill opens and closes the connection itself; the finally block closes
            // it again in case of failure. Errors are only logged, leaving the list empty or
            // partly filled.
            SqlConnection conn = new SqlConnection(strSqlConn);
            try
            {
                DataSet ds = new DataSet();
                string selStr = "SELECT Id ,PaymentMethodName FROM dbo.PaymentMethods WHERE IsInActive = 0";
                SqlDataAdapter sda = new SqlDataAdapter(selStr, conn);
                sda.Fill(ds);
                cblistboxPayment.DisplayMember = "PaymentMethodName";
                cblistboxPayment.ValueMember = "Id";
                DataTableReader dr = ds.CreateDataReader();
                bool IsChecked = false;
                while (dr.Read())
                {
                    IsChecked = false;
                    for (int i = 0; i < PaymentMethod.Count; i++)
                    {
                        // Ids are compared as strings. For example, a row with Id 3 is added
                        // checked when the saved list holds "3".
                        if (dr.GetValue(0).ToString() == PaymentMethod[i].ToString())
                        {
                            cblistboxPayment.Items.Add(dr.GetValue(1).ToString(), true);
                            IsChecked = true;
                            break;
                        }
                    }
                    if (!IsChecked)
                    {
                        cblistboxPayment.Items.Add(dr.GetValue(1).ToString(), false);
                    }
                    // Maps each display name to its Id for Save and Preview. Of two methods with
                    // one name, the later Id is kept.
                    mDictionary[dr.GetValue(1).ToString()] = dr.GetValue(0).ToString();
                }
                dr.Dispose();
                sda.Dispose();
            }
            catch (Exception ex)
            {
                Logs.Write("FrmMain.cs SetPaymentList" + ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }

        private void cblistboxPayment_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a row flips its check state: a checked row becomes unchecked and the
            // reverse.
            bool IsChecked = cblistboxPayment.GetItemChecked(cblistboxPayment.SelectedIndex);
            if(IsChecked)
            {
                cblistboxPayment.SetItemChecked(cblistboxPayment.SelectedIndex, !IsChecked);
            }
            else
            {
                cblistboxPayment.SetItemChecked(cblistboxPayment.SelectedIndex, !IsChecked);
            }
        }

        private void 配置ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// SQL数据库连接
        /// </summary>
        private void btnSqlConnection_Click(object sender, EventArgs e)
        {
            // Opens the connection settings dialog modally; this form waits until it closes.
            FrmConnectionSetting mFrmConnectionSetting = new FrmConnectionSetting();
            mFrmConnectionSetting.ShowDialog();
        }

        /// <summary>
        /// 显示转移的数据
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Both amount boxes are required even when the amount filter is off; in that case they
            // hold 0 and 99999 from the unchecked state.
            if (txtPayAmountLow.Text.Trim().Length <= 0 || txtPayAmountHigh.Text.Trim().Length <= 0)
            {
                MessageBox.Show("请设置结账金额区间", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtPayAmountLow.Focus();
                return;
            }

            string PayMethod = string.Empty;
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
                                // Ids are joined with a quote-comma-quote separator. Checked Ids 3
                                // and 7 give 3','7',' here.
                                PayMethod = PayMethod + mPaymentMethodId + "','";
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                PayMethod = "";
            }
            if (PayMethod != "")
            {
                // Dropping the last three characters removes the trailing separator: 3','7','
                // becomes 3','7.
                PayMethod = PayMethod.Substring(0, PayMethod.Length - 3);
            }
            FrmPreview mFrmPreview = new FrmPreview();
            mFrmPreview.IsInvoice = cbFiltrationInvoice.Checked;
            // These are passed as decimals straight from the boxes, whether or not the amount
            // filter is checked.
            mFrmPreview.PayAmountLow = Convert.ToDecimal(txtPayAmountLow.Text);
            mFrmPreview.PayAmountHigh = Convert.ToDecimal(txtPayAmountHigh.Text);
            mFrmPreview.PayMethod = PayMethod;
            mFrmPreview.ShowDialog();

        }

        private void cbTodaysdata_CheckedChanged(object sender, EventArgs e)
        {
            // With no stored time, toggling resets the picker to 21:30:00; otherwise it resets to
            // the stored time. Either way, only the group's enabled state differs between checked
            // and unchecked.
            if (CommonMethod.TransferTodaysData == "")
            {
                if (cbTodaysdata.Checked)
                {
                    grboxTodaysdata.Enabled = true;
                    dtpTodaysdata.Value = Convert.ToDateTime("21:30:00");
                }
                else 
                {
                    grboxTodaysdata.Enabled = false;
                    dtpTodaysdata.Value = Convert.ToDateTime("21:30:00");
                }
            }
            else 
            {
                if (cbTodaysdata.Checked)
                {
                    grboxTodaysdata.Enabled = true;
                    dtpTodaysdata.Value = Convert.ToDateTime(CommonMethod.TransferTodaysData);
                }
                else
                {
                    grboxTodaysdata.Enabled = false;
                    dtpTodaysdata.Value = Convert.ToDateTime(CommonMethod.TransferTodaysData);
                }
            }
        }

    }
}
