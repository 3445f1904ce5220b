/*
 * Shows the product number and registration state held by ManageClass and lets the user enter a
 * registration code. Load fills the fields from ManageClass. Save stores the trimmed code in
 * ManageClass and asks ManageClass to check it. It writes the code only when that check leaves
 * IsRegisterOk true.
 */
using System;
using System.Windows.Forms;

namespace TransferData
{
    /// <summary>
    /// 注册窗体
    /// </summary>
    public partial class FrmRegist : Form
    {
        public FrmRegist()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 退出按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmRegist_Load(object sender, EventArgs e)
        {
            // The product number is shown read-only and borderless in the form's own back colour,
            // so it reads like a label but can still be selected.
            txtMainBoardNo.BackColor = System.Drawing.Color.OldLace;
            txtMainBoardNo.BorderStyle = BorderStyle.None;
            txtMainBoardNo.ReadOnly = true;

            // Esc triggers btnEsc, which only closes the form.
            this.CancelButton = this.btnEsc;
            txtMainBoardNo.Text = ManageClass.MainBoardNo;
            // When already registered, the code box is locked; both branches show the stored code.
            if (ManageClass.IsRegisterOk == true)
            {
                tbSerialNo.Enabled = false;
                lbMessage.Text = "软件已注册";
                tbSerialNo.Text = ManageClass.SerialNo;
            }
            else
            {
                tbSerialNo.Enabled = true;
                lbMessage.Text = "软件尚未注册";
                tbSerialNo.Text = ManageClass.SerialNo;
            }
        }

        /// <summary>
        /// 保存按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string serialno = tbSerialNo.Text.Trim();

            // Trim makes a code made only of spaces count as empty.
            if (serialno == string.Empty)
            {
                MessageBox.Show("请录入注册码", "提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                tbSerialNo.Focus();
                return;
            }
            // Order matters: SerialNo is set before CheckSerialno, and IsRegisterOk is read after
            // it. The typed code stays in SerialNo even when the check fails.
            ManageClass.SerialNo = serialno;//保存注册信息
            //检查注册状态
            ManageClass.CheckSerialno();
            if (ManageClass.IsRegisterOk == false)
            {
                MessageBox.Show("注册码错误，请重新录入", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tbSerialNo.Focus();
                return;
            }
            else
            {
                ManageClass.WriteSerialno();//写注册信息
                MessageBox.Show("注册成功！","提示", MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                this.Close();
            }

        }
    }
}
