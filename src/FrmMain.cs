/*
 * Edits the automatic transfer settings held in the static CommonMethod properties. On load the
 * form sets default times and calls CommonMethod.CreateINIFile. It then copies the stored values
 * into the controls and fills the payment list from the database's active payment methods, keeping
 * a name-to-Id map in mDictionary. Checkbox and radio handlers enable one group at a time and put
 * placeholder values into the disabled fields. Save validates through CheckedData, writes every
 * control value back to CommonMethod and turns the checked payment names into Ids. Preview builds
 * the same Id list as one separated string and hands it, with the invoice flag and amount range,
 * to FrmPreview.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace TransferData
{
    public partial class FrmMain : Form
    {
        #region "变量"

        /// <summary>
        /// 自动转移比对结算方式
        /// </summary>
        private List<string> mPaymentMethod = new List<string>();
        /// <summary>
        /// Maps each payment method's display name to its Id as text. SetPaymentList fills it, and
        /// save and preview read it to turn checked list items back into Ids, so two methods with
        /// the same name cannot be told apart.
        /// </summary>
        private Dictionary<string, string> mDictionary = new Dictionary<string, string>();
        /// <summary>
        /// 结算方式编号
        /// </summary>
        private string mPaymentMethodId = string.Empty;

        /// <summary>
        /// 过滤方式
        /// </summary>
        private string[] strFiltrationMethod = new string[] { "开发票过滤优先", "结账金额过滤优先", "百分比过滤优先", "最高金额过滤优先", "不包含结算方式过滤优先" };

        /// <summary>
        /// 第一次保存数据
        /// </summary>
        public bool IsFrist = false;

        #endregion

        public FrmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: the hard-coded picker defaults come first, then BindingINISetting
        /// overwrites them with stored values, and only then is the payment list built, using
        /// CommonMethod.PaymentMethod to decide which items start checked.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            // IsFrist has to be set before the form is shown, because this handler reads it once
            // to decide whether the connection-settings button is offered.
            if (IsFrist)
            {
                btnSqlConnection.Visible = false;
            }
            else
            {
                btnSqlConnection.Visible = true;
            }

            this.CancelButton = btnEsc;

            // Convert.ToDateTime on a time-only string gives today's date at that time; these
            // values stay only if BindingINISetting finds nothing stored.
            dtpFristTimeBegin.Value = Convert.ToDateTime("21:00:00");
            dtpFristTimeEnd.Value = Convert.ToDateTime("21:45:00");
            dtpTodaysdata.Value = Convert.ToDateTime("21:30:00");

            //开启时，重新写入一次订转移配置文件
            CommonMethod.CreateINIFile();

            //文件已经建完了,并写入原始值,直接读取其中的值,并初始化,如果存储在数据库中,只能跟原始文件中的数据保持一致
            BindingINISetting();

            //初始化过滤结算方式中的checkedListbox
            SetPaymentList(CommonMethod.OriginalSqlConnection, CommonMethod.PaymentMethod);
        }

        /// <summary>
        /// With the range filter off, the boxes get 0 and 99999, the widest range the high box's
        /// five-character limit allows. Save therefore still writes valid numbers, and preview
        /// still sends them.
        /// </summary>
        private void cbFiltrationPayAmount_CheckedChanged(object sender, EventArgs e)
        {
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
        /// Only the newly checked button does any work: it disables the other group, puts a
        /// placeholder in that group's box (9999999 here, seven digits to match that box's limit)
        /// and reloads its own value from CommonMethod.
        /// </summary>
        private void radbtnPercentage_CheckedChanged(object sender, EventArgs e)
        {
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
        /// Mirror of the percentage handler; the percentage box gets 100, the largest value
        /// CheckedData accepts.
        /// </summary>
        private void radbtnTotal_CheckedChanged(object sender, EventArgs e)
        {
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
        /// Validation runs before anything is written, so a rejected form leaves CommonMethod
        /// untouched.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string strMessage = string.Empty;
            if (!CheckedData(out strMessage))
            {
                MessageBox.Show(strMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            try
            {
                CommonMethod.FristTimeBegin = dtpFristTimeBegin.Value.ToString("HH:mm:ss");
                CommonMethod.FristTimeEnd = dtpFristTimeEnd.Value.ToString("HH:mm:ss");

                CommonMethod.IsTransferTodayData = cbTodaysdata.Checked;
                CommonMethod.TransferTodaysData = dtpTodaysdata.Value.ToString("HH:mm:ss");

                CommonMethod.FiltrationInvoice = cbFiltrationInvoice.Checked;

                CommonMethod.IsOpenIntervalFilter = cbFiltrationPayAmount.Checked;
                // CheckedData has ruled out empty boxes. Any other failure is logged and shown
                // below, and SaveSettings and DialogResult stay unset.
                CommonMethod.PayAmountLow = Convert.ToInt32(txtPayAmountLow.Text.Trim());
                CommonMethod.PayAmountHigh = Convert.ToInt32(txtPayAmountHigh.Text.Trim());

                // LimitationSettingType 0 means percentage and 1 means total; BindingINISetting
                // reads it back the same way.
                if (radbtnPercentage.Checked)
                {
                    CommonMethod.LimitationSettingType = 0;
                    CommonMethod.PercentageValue = Convert.ToInt32(txtlbPercentageValue.Text.Trim());
                }
                else
                {
                    CommonMethod.LimitationSettingType = 1;
                    CommonMethod.TotalValue = Convert.ToInt32(txtTotalValue.Text.Trim());
                }

                // Each checked item's display text is looked up in mDictionary and its Id
                // appended, so payment methods are stored by Id, not by name.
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
                                    mPaymentMethod.Add(mPaymentMethodId);
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no payment methods loaded, the saved list holds a single empty string.
                    mPaymentMethod.Add("");
                }

                CommonMethod.PaymentMethod = mPaymentMethod;

                // Set only after every value above has been written, so it marks a complete save.
                CommonMethod.SaveSettings = true;
                // On a form shown with ShowDialog, assigning DialogResult ends the dialog with OK
                // once this handler returns.
                this.DialogResult = DialogResult.OK;

                MessageBox.Show("保存数据成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Logs.Write(ex.Message);
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Copies the stored settings into the controls; any conversion failure is logged and the
        /// remaining controls keep their current values.
        /// </summary>
        private void BindingINISetting()
        {
            try
            {
                // Both times are applied only when both are non-empty; otherwise the load-time
                // defaults of 21:00:00 to 21:45:00 remain.
                if (CommonMethod.FristTimeBegin != "" && CommonMethod.FristTimeEnd != "")
                {
                    dtpFristTimeBegin.Value = Convert.ToDateTime(CommonMethod.FristTimeBegin);
                    dtpFristTimeEnd.Value = Convert.ToDateTime(CommonMethod.FristTimeEnd);
                }

                // Changing Checked here raises cbTodaysdata_CheckedChanged, which also sets the
                // picker; the lines below then set it again.
                cbTodaysdata.Checked = CommonMethod.IsTransferTodayData; 
                if (CommonMethod.IsTransferTodayData)
                {
                    this.grboxTodaysdata.Enabled = true;
                    this.dtpTodaysdata.Value = Convert.ToDateTime(CommonMethod.TransferTodaysData);
                }
                else
                {
                    this.grboxTodaysdata.Enabled = false;
                }

                cbFiltrationInvoice.Checked = CommonMethod.FiltrationInvoice;

                // Changing Checked raises cbFiltrationPayAmount_CheckedChanged, which fills the
                // same boxes the branch below fills.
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

                // Any value other than 0 selects the total-amount mode.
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
            catch (Exception err)
            {
                Logs.Write("FrmMain.cs BindingINISetting" + err.Message);
            }
        }

        /// <summary>
        /// Returns false with a message and focuses the offending box. Only the amount range (when
        /// enabled), the percentage and the total (when selected) are checked.
        /// </summary>
        private bool CheckedData(out string errorMessage)
        {
            errorMessage = string.Empty;

            if (cbFiltrationPayAmount.Checked)
            {
                if (txtPayAmountLow.Text.Trim().Length <= 0 || txtPayAmountHigh.Text.Trim().Length <= 0)
                {
                    errorMessage = "请设置结账金额区间";
                    txtPayAmountLow.Focus();
                    return false;
                }
                // Example: a low of 500 and a high of 300 gives 500 > 300 and is rejected; equal
                // values pass.
                if (Convert.ToInt32(txtPayAmountLow.Text.Trim()) > Convert.ToInt32(txtPayAmountHigh.Text))
                {
                    errorMessage = "最低金额应小于最高金额";
                    txtPayAmountLow.Focus();
                    return false;
                }
            }

            if (radbtnPercentage.Checked)
            {
                if (txtlbPercentageValue.Text.Trim().Length <= 0)
                {
                    errorMessage = "请设置转移当日营业额的最高百分之百";
                    txtlbPercentageValue.Focus();
                    return false;
                }
                // Empty text was already caught above. 100 passes and 101 fails; the box's
                // three-character limit caps input at 999.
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
        /// Shared by the low, high, total and percentage boxes. It lets through digits and
        /// backspace (char 8) and drops every other key.
        /// </summary>
        private void txtPayAmountLow_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)//只允许输入数字，char(8)是退格键
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 初始化结算方式列表
        /// </summary>
        /// <param name="strSqlConn"></param>
        private void SetPaymentList(string strSqlConn, List<string> PaymentMethod)
        {
            // Loads the active payment methods, adds one list item per row (checked when its Id is
            // in PaymentMethod) and records name-to-Id pairs in mDictionary. Of two methods with
            // one name, the later Id is kept.
            SqlConnection aConn = new SqlConnection(strSqlConn);

            try
            {
                DataSet aDataSet = new DataSet();

                string aSQL = "SELECT Id ,PaymentMethodName FROM dbo.PaymentMethods WHERE IsInActive = 0";

                SqlDataAdapter aDataAdapter = new SqlDataAdapter(aSQL, aConn);
                // Fill opens the connection itself when it is closed; the finally block still
                // closes it.
                aDataAdapter.Fill(aDataSet);

                cblistboxPayment.DisplayMember = "PaymentMethodName";
                cblistboxPayment.ValueMember = "Id";

                DataTableReader dataTableReader = aDataSet.CreateDataReader();

                bool IsChecked = false;
                while (dataTableReader.Read())
                {
                    IsChecked = false;

                    for (int i = 0; i < PaymentMethod.Count; i++)
                    {
                        // Ids are compared as strings, so a stored "3" matches an Id column value
                        // of 3.
                        if (dataTableReader.GetValue(0).ToString() == PaymentMethod[i])
                        {
                            cblistboxPayment.Items.Add(dataTableReader.GetValue(1).ToString(), true);
                            IsChecked = true;
                            break;
                        }
                    }

                    if (!IsChecked)
                    {
                        cblistboxPayment.Items.Add(dataTableReader.GetValue(1).ToString(), false);
                    }

                    //记录下结算名称和它的Id
                    mDictionary[dataTableReader.GetValue(1).ToString()] = dataTableReader.GetValue(0).ToString();
                }

                dataTableReader.Dispose();
                aDataAdapter.Dispose();
            }
            catch (Exception ex)
            {
                Logs.Write("FrmMain.cs SetPaymentList" + ex.Message);
            }
            finally
            {
                aConn.Close();
            }
        }

        /// <summary>
        /// Both branches set the selected item to the opposite of its current state, so selecting
        /// an item flips its check mark.
        /// </summary>
        private void cblistboxPayment_SelectedIndexChanged(object sender, EventArgs e)
        {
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

        private void 配置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the connection settings as a modal dialog; this form does not reload the payment
        /// list afterwards.
        /// </summary>
        private void btnSqlConnection_Click(object sender, EventArgs e)
        {
            FrmConnectionSetting frmConnSetting = new FrmConnectionSetting();
            frmConnSetting.ShowDialog();
        }

        /// <summary>
        /// Builds the excluded-Id string the same way save builds its list, then opens the preview
        /// with the current control values rather than the saved ones.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            //预览转移的数据
            if (txtPayAmountLow.Text.Trim().Length <= 0 || txtPayAmountHigh.Text.Trim().Length <= 0)
            {
                MessageBox.Show("请设置结账金额区间", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtPayAmountLow.Focus();
                return;
            }

            string PayMethodIds = string.Empty;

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
                                // Each Id is followed by the three-character separator ','.
                                PayMethodIds += mPaymentMethodId + "','";
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                PayMethodIds = "";
            }

            if (PayMethodIds != "")
            {
                // Removes the trailing separator. Example: Ids 3 and 7 give "3','7','" (8
                // characters); Substring(0, 5) leaves "3','7".
                PayMethodIds = PayMethodIds.Substring(0, PayMethodIds.Length - 3);
            }

            FrmPreview frmPreview = new FrmPreview();
            frmPreview.IsInvoice = cbFiltrationInvoice.Checked;
            // When the range filter is off these boxes hold 0 and 99999, so the preview still gets
            // a range.
            frmPreview.PayAmountLow = Convert.ToDecimal(txtPayAmountLow.Text);
            frmPreview.PayAmountHigh = Convert.ToDecimal(txtPayAmountHigh.Text);
            frmPreview.PayMethod = PayMethodIds;

            frmPreview.ShowDialog();
        }

        /// <summary>
        /// The picker is reset in both states: to 21:30:00 when no time is stored, otherwise to the
        /// stored time. Only the group's enabled state follows the checkbox.
        /// </summary>
        private void cbTodaysdata_CheckedChanged(object sender, EventArgs e)
        {
            if (CommonMethod.TransferTodaysData == "")
            {
                if (cbTodaysdata.Checked)
                {
                    this.grboxTodaysdata.Enabled = true;
                    this.dtpTodaysdata.Value = Convert.ToDateTime("21:30:00");
                }
                else
                {
                    this.grboxTodaysdata.Enabled = false;
                    this.dtpTodaysdata.Value = Convert.ToDateTime("21:30:00");
                }
            }
            else
            {
                if (cbTodaysdata.Checked)
                {
                    this.grboxTodaysdata.Enabled = true;
                    this.dtpTodaysdata.Value = Convert.ToDateTime(CommonMethod.TransferTodaysData);
                }
                else
                {
                    this.grboxTodaysdata.Enabled = false;
                    this.dtpTodaysdata.Value = Convert.ToDateTime(CommonMethod.TransferTodaysData);
                }
            }
        }
    }
}
