#region Using Directives

using System;
using System.Drawing;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace TransferData
{
	public partial class FrmMain: System.Windows.Forms.Form
	{
		#region Class Members
		// The control's container, if it exists
		System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox grboxFiltration;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Button btnEsc;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.CheckBox cbFiltrationInvoice;
		private System.Windows.Forms.GroupBox grboxFiltrationPayAmount;
		private System.Windows.Forms.CheckBox cbFiltrationPayAmount;
		private System.Windows.Forms.Label lbPayAmountHigh;
		private System.Windows.Forms.Label lbPayAmountLow;
		private System.Windows.Forms.TextBox txtPayAmountHigh;
		private System.Windows.Forms.TextBox txtPayAmountLow;
		private System.Windows.Forms.GroupBox grboxFiltrationInvoice;
		private System.Windows.Forms.GroupBox grboxLimitationSetting;
		private System.Windows.Forms.GroupBox grboxPaymentSetting;
		private System.Windows.Forms.GroupBox grboxTotalSetting;
		private System.Windows.Forms.GroupBox grboxPercentageSetting;
		private System.Windows.Forms.GroupBox grboxFristTime;
		private System.Windows.Forms.Label lbFristTimeBegin;
		private System.Windows.Forms.DateTimePicker dtpFristTimeBegin;
		private System.Windows.Forms.Label lbFristTimeEnd;
		private System.Windows.Forms.DateTimePicker dtpFristTimeEnd;
		private System.Windows.Forms.CheckedListBox cblistboxPayment;
		private System.Windows.Forms.RadioButton radbtnPercentage;
		private System.Windows.Forms.RadioButton radbtnTotal;
		private System.Windows.Forms.TextBox txtlbPercentageValue;
		private System.Windows.Forms.Label Percentagemesg;
		private System.Windows.Forms.Label lbPercentageMessage;
		private System.Windows.Forms.TextBox txtTotalValue;
		private System.Windows.Forms.Label lbTotalMesg;
		private System.Windows.Forms.Label lbTotalMessage;
		private System.Windows.Forms.Button btnSqlConnection;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.CheckBox cbTodaysdata;
        private System.Windows.Forms.GroupBox grboxTodaysdata;
        private System.Windows.Forms.Label lbTodaysdata;
        private System.Windows.Forms.DateTimePicker dtpTodaysdata;
        private System.Windows.Forms.Label label1;
        private Label label2;
        private Label label3;
		#endregion

		#region 生成的代码
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.grboxFiltration = new System.Windows.Forms.GroupBox();
            this.cbTodaysdata = new System.Windows.Forms.CheckBox();
            this.grboxTodaysdata = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbTodaysdata = new System.Windows.Forms.Label();
            this.dtpTodaysdata = new System.Windows.Forms.DateTimePicker();
            this.grboxFristTime = new System.Windows.Forms.GroupBox();
            this.lbFristTimeEnd = new System.Windows.Forms.Label();
            this.lbFristTimeBegin = new System.Windows.Forms.Label();
            this.dtpFristTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpFristTimeBegin = new System.Windows.Forms.DateTimePicker();
            this.cbFiltrationPayAmount = new System.Windows.Forms.CheckBox();
            this.grboxPaymentSetting = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cblistboxPayment = new System.Windows.Forms.CheckedListBox();
            this.grboxFiltrationInvoice = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbFiltrationInvoice = new System.Windows.Forms.CheckBox();
            this.grboxLimitationSetting = new System.Windows.Forms.GroupBox();
            this.radbtnPercentage = new System.Windows.Forms.RadioButton();
            this.radbtnTotal = new System.Windows.Forms.RadioButton();
            this.grboxTotalSetting = new System.Windows.Forms.GroupBox();
            this.txtTotalValue = new System.Windows.Forms.TextBox();
            this.lbTotalMesg = new System.Windows.Forms.Label();
            this.lbTotalMessage = new System.Windows.Forms.Label();
            this.grboxPercentageSetting = new System.Windows.Forms.GroupBox();
            this.txtlbPercentageValue = new System.Windows.Forms.TextBox();
            this.Percentagemesg = new System.Windows.Forms.Label();
            this.lbPercentageMessage = new System.Windows.Forms.Label();
            this.grboxFiltrationPayAmount = new System.Windows.Forms.GroupBox();
            this.txtPayAmountHigh = new System.Windows.Forms.TextBox();
            this.txtPayAmountLow = new System.Windows.Forms.TextBox();
            this.lbPayAmountHigh = new System.Windows.Forms.Label();
            this.lbPayAmountLow = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btnEsc = new System.Windows.Forms.Button();
            this.btnSqlConnection = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.grboxFiltration.SuspendLayout();
            this.grboxTodaysdata.SuspendLayout();
            this.grboxFristTime.SuspendLayout();
            this.grboxPaymentSetting.SuspendLayout();
            this.grboxFiltrationInvoice.SuspendLayout();
            this.grboxLimitationSetting.SuspendLayout();
            this.grboxTotalSetting.SuspendLayout();
            this.grboxPercentageSetting.SuspendLayout();
            this.grboxFiltrationPayAmount.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // grboxFiltration
            // 
            this.grboxFiltration.Controls.Add(this.cbTodaysdata);
            this.grboxFiltration.Controls.Add(this.grboxTodaysdata);
            this.grboxFiltration.Controls.Add(this.grboxFristTime);
            this.grboxFiltration.Controls.Add(this.cbFiltrationPayAmount);
            this.grboxFiltration.Controls.Add(this.grboxPaymentSetting);
            this.grboxFiltration.Controls.Add(this.grboxFiltrationInvoice);
            this.grboxFiltration.Controls.Add(this.grboxLimitationSetting);
            this.grboxFiltration.Controls.Add(this.grboxFiltrationPayAmount);
            this.grboxFiltration.Location = new System.Drawing.Point(6, 12);
            this.grboxFiltration.Name = "grboxFiltration";
            this.grboxFiltration.Size = new System.Drawing.Size(493, 535);
            this.grboxFiltration.TabIndex = 0;
            this.grboxFiltration.TabStop = false;
            this.grboxFiltration.Text = "自动转移过滤条件设置";
            // 
            // cbTodaysdata
            // 
            this.cbTodaysdata.AutoSize = true;
            this.cbTodaysdata.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbTodaysdata.Location = new System.Drawing.Point(20, 84);
            this.cbTodaysdata.Name = "cbTodaysdata";
            this.cbTodaysdata.Size = new System.Drawing.Size(13, 12);
            this.cbTodaysdata.TabIndex = 4;
            this.cbTodaysdata.UseVisualStyleBackColor = true;
            this.cbTodaysdata.CheckedChanged += new System.EventHandler(this.cbTodaysdata_CheckedChanged);
            // 
            // grboxTodaysdata
            // 
            this.grboxTodaysdata.Controls.Add(this.label1);
            this.grboxTodaysdata.Controls.Add(this.lbTodaysdata);
            this.grboxTodaysdata.Controls.Add(this.dtpTodaysdata);
            this.grboxTodaysdata.Enabled = false;
            this.grboxTodaysdata.Location = new System.Drawing.Point(11, 84);
            this.grboxTodaysdata.Name = "grboxTodaysdata";
            this.grboxTodaysdata.Size = new System.Drawing.Size(465, 54);
            this.grboxTodaysdata.TabIndex = 1;
            this.grboxTodaysdata.TabStop = false;
            this.grboxTodaysdata.Text = "   转移当天数据";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(229, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(221, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "注：是否转移当天数据，转移数据的时间";
            // 
            // lbTodaysdata
            // 
            this.lbTodaysdata.AutoSize = true;
            this.lbTodaysdata.Location = new System.Drawing.Point(22, 24);
            this.lbTodaysdata.Name = "lbTodaysdata";
            this.lbTodaysdata.Size = new System.Drawing.Size(53, 12);
            this.lbTodaysdata.TabIndex = 1;
            this.lbTodaysdata.Text = "转移时间";
            // 
            // dtpTodaysdata
            // 
            this.dtpTodaysdata.CustomFormat = "HH:mm:ss";
            this.dtpTodaysdata.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.dtpTodaysdata.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTodaysdata.Location = new System.Drawing.Point(79, 20);
            this.dtpTodaysdata.Name = "dtpTodaysdata";
            this.dtpTodaysdata.ShowUpDown = true;
            this.dtpTodaysdata.Size = new System.Drawing.Size(119, 21);
            this.dtpTodaysdata.TabIndex = 0;
            // 
            // grboxFristTime
            // 
            this.grboxFristTime.Controls.Add(this.lbFristTimeEnd);
            this.grboxFristTime.Controls.Add(this.lbFristTimeBegin);
            this.grboxFristTime.Controls.Add(this.dtpFristTimeEnd);
            this.grboxFristTime.Controls.Add(this.dtpFristTimeBegin);
            this.grboxFristTime.Location = new System.Drawing.Point(11, 19);
            this.grboxFristTime.Name = "grboxFristTime";
            this.grboxFristTime.Size = new System.Drawing.Size(465, 54);
            this.grboxFristTime.TabIndex = 0;
            this.grboxFristTime.TabStop = false;
            this.grboxFristTime.Text = "转移数据时段设置";
            // 
            // lbFristTimeEnd
            // 
            this.lbFristTimeEnd.AutoSize = true;
            this.lbFristTimeEnd.Location = new System.Drawing.Point(226, 26);
            this.lbFristTimeEnd.Name = "lbFristTimeEnd";
            this.lbFristTimeEnd.Size = new System.Drawing.Size(53, 12);
            this.lbFristTimeEnd.TabIndex = 1;
            this.lbFristTimeEnd.Text = "结束时间";
            // 
            // lbFristTimeBegin
            // 
            this.lbFristTimeBegin.AutoSize = true;
            this.lbFristTimeBegin.Location = new System.Drawing.Point(22, 27);
            this.lbFristTimeBegin.Name = "lbFristTimeBegin";
            this.lbFristTimeBegin.Size = new System.Drawing.Size(53, 12);
            this.lbFristTimeBegin.TabIndex = 1;
            this.lbFristTimeBegin.Text = "开始时间";
            // 
            // dtpFristTimeEnd
            // 
            this.dtpFristTimeEnd.CustomFormat = "HH:mm:ss";
            this.dtpFristTimeEnd.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.dtpFristTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFristTimeEnd.Location = new System.Drawing.Point(283, 22);
            this.dtpFristTimeEnd.Name = "dtpFristTimeEnd";
            this.dtpFristTimeEnd.ShowUpDown = true;
            this.dtpFristTimeEnd.Size = new System.Drawing.Size(119, 21);
            this.dtpFristTimeEnd.TabIndex = 1;
            // 
            // dtpFristTimeBegin
            // 
            this.dtpFristTimeBegin.CustomFormat = "HH:mm:ss";
            this.dtpFristTimeBegin.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.dtpFristTimeBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFristTimeBegin.Location = new System.Drawing.Point(79, 23);
            this.dtpFristTimeBegin.Name = "dtpFristTimeBegin";
            this.dtpFristTimeBegin.ShowUpDown = true;
            this.dtpFristTimeBegin.Size = new System.Drawing.Size(119, 21);
            this.dtpFristTimeBegin.TabIndex = 0;
            // 
            // cbFiltrationPayAmount
            // 
            this.cbFiltrationPayAmount.AutoSize = true;
            this.cbFiltrationPayAmount.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbFiltrationPayAmount.Location = new System.Drawing.Point(260, 149);
            this.cbFiltrationPayAmount.Name = "cbFiltrationPayAmount";
            this.cbFiltrationPayAmount.Size = new System.Drawing.Size(13, 12);
            this.cbFiltrationPayAmount.TabIndex = 4;
            this.cbFiltrationPayAmount.UseVisualStyleBackColor = true;
            this.cbFiltrationPayAmount.CheckedChanged += new System.EventHandler(this.cbFiltrationPayAmount_CheckedChanged);
            // 
            // grboxPaymentSetting
            // 
            this.grboxPaymentSetting.Controls.Add(this.label2);
            this.grboxPaymentSetting.Controls.Add(this.cblistboxPayment);
            this.grboxPaymentSetting.Location = new System.Drawing.Point(11, 364);
            this.grboxPaymentSetting.Name = "grboxPaymentSetting";
            this.grboxPaymentSetting.Size = new System.Drawing.Size(465, 162);
            this.grboxPaymentSetting.TabIndex = 6;
            this.grboxPaymentSetting.TabStop = false;
            this.grboxPaymentSetting.Text = "不需要转移的结算方式";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(311, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(145, 132);
            this.label2.TabIndex = 3;
            this.label2.Text = "注：选则不需要转移的结算方式。例如：选择储值卡结算方式，则使用储值卡，结算的数据都不会转移。\r\n此过滤条件，不支持两种以上结算方式的账单。";
            // 
            // cblistboxPayment
            // 
            this.cblistboxPayment.FormattingEnabled = true;
            this.cblistboxPayment.Location = new System.Drawing.Point(11, 21);
            this.cblistboxPayment.Name = "cblistboxPayment";
            this.cblistboxPayment.Size = new System.Drawing.Size(288, 132);
            this.cblistboxPayment.TabIndex = 0;
            this.cblistboxPayment.SelectedIndexChanged += new System.EventHandler(this.cblistboxPayment_SelectedIndexChanged);
            // 
            // grboxFiltrationInvoice
            // 
            this.grboxFiltrationInvoice.Controls.Add(this.label3);
            this.grboxFiltrationInvoice.Controls.Add(this.cbFiltrationInvoice);
            this.grboxFiltrationInvoice.Location = new System.Drawing.Point(11, 149);
            this.grboxFiltrationInvoice.Name = "grboxFiltrationInvoice";
            this.grboxFiltrationInvoice.Size = new System.Drawing.Size(226, 49);
            this.grboxFiltrationInvoice.TabIndex = 2;
            this.grboxFiltrationInvoice.TabStop = false;
            this.grboxFiltrationInvoice.Text = "开发票过滤";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(86, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(137, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "注：仅转移开发票的数据";
            // 
            // cbFiltrationInvoice
            // 
            this.cbFiltrationInvoice.AutoSize = true;
            this.cbFiltrationInvoice.Location = new System.Drawing.Point(23, 22);
            this.cbFiltrationInvoice.Name = "cbFiltrationInvoice";
            this.cbFiltrationInvoice.Size = new System.Drawing.Size(60, 16);
            this.cbFiltrationInvoice.TabIndex = 0;
            this.cbFiltrationInvoice.Text = "开发票";
            this.cbFiltrationInvoice.UseVisualStyleBackColor = true;
            // 
            // grboxLimitationSetting
            // 
            this.grboxLimitationSetting.Controls.Add(this.radbtnPercentage);
            this.grboxLimitationSetting.Controls.Add(this.radbtnTotal);
            this.grboxLimitationSetting.Controls.Add(this.grboxTotalSetting);
            this.grboxLimitationSetting.Controls.Add(this.grboxPercentageSetting);
            this.grboxLimitationSetting.Location = new System.Drawing.Point(11, 209);
            this.grboxLimitationSetting.Name = "grboxLimitationSetting";
            this.grboxLimitationSetting.Size = new System.Drawing.Size(465, 144);
            this.grboxLimitationSetting.TabIndex = 5;
            this.grboxLimitationSetting.TabStop = false;
            this.grboxLimitationSetting.Text = "日营业额上限过滤";
            // 
            // radbtnPercentage
            // 
            this.radbtnPercentage.AutoSize = true;
            this.radbtnPercentage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.radbtnPercentage.Location = new System.Drawing.Point(21, 20);
            this.radbtnPercentage.Name = "radbtnPercentage";
            this.radbtnPercentage.Size = new System.Drawing.Size(13, 12);
            this.radbtnPercentage.TabIndex = 2;
            this.radbtnPercentage.TabStop = true;
            this.radbtnPercentage.UseVisualStyleBackColor = true;
            this.radbtnPercentage.CheckedChanged += new System.EventHandler(this.radbtnPercentage_CheckedChanged);
            // 
            // radbtnTotal
            // 
            this.radbtnTotal.AutoSize = true;
            this.radbtnTotal.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.radbtnTotal.Location = new System.Drawing.Point(21, 81);
            this.radbtnTotal.Name = "radbtnTotal";
            this.radbtnTotal.Size = new System.Drawing.Size(13, 12);
            this.radbtnTotal.TabIndex = 0;
            this.radbtnTotal.TabStop = true;
            this.radbtnTotal.UseVisualStyleBackColor = true;
            this.radbtnTotal.CheckedChanged += new System.EventHandler(this.radbtnTotal_CheckedChanged);
            // 
            // grboxTotalSetting
            // 
            this.grboxTotalSetting.Controls.Add(this.txtTotalValue);
            this.grboxTotalSetting.Controls.Add(this.lbTotalMesg);
            this.grboxTotalSetting.Controls.Add(this.lbTotalMessage);
            this.grboxTotalSetting.Location = new System.Drawing.Point(11, 80);
            this.grboxTotalSetting.Name = "grboxTotalSetting";
            this.grboxTotalSetting.Size = new System.Drawing.Size(438, 51);
            this.grboxTotalSetting.TabIndex = 3;
            this.grboxTotalSetting.TabStop = false;
            this.grboxTotalSetting.Text = "   总金额限制";
            // 
            // txtTotalValue
            // 
            this.txtTotalValue.Location = new System.Drawing.Point(159, 19);
            this.txtTotalValue.MaxLength = 7;
            this.txtTotalValue.Name = "txtTotalValue";
            this.txtTotalValue.Size = new System.Drawing.Size(84, 21);
            this.txtTotalValue.TabIndex = 1;
            this.txtTotalValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPayAmountLow_KeyPress);
            // 
            // lbTotalMesg
            // 
            this.lbTotalMesg.AutoSize = true;
            this.lbTotalMesg.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTotalMesg.Location = new System.Drawing.Point(249, 23);
            this.lbTotalMesg.Name = "lbTotalMesg";
            this.lbTotalMesg.Size = new System.Drawing.Size(17, 12);
            this.lbTotalMesg.TabIndex = 2;
            this.lbTotalMesg.Text = "元";
            // 
            // lbTotalMessage
            // 
            this.lbTotalMessage.AutoSize = true;
            this.lbTotalMessage.Location = new System.Drawing.Point(17, 23);
            this.lbTotalMessage.Name = "lbTotalMessage";
            this.lbTotalMessage.Size = new System.Drawing.Size(137, 12);
            this.lbTotalMessage.TabIndex = 0;
            this.lbTotalMessage.Text = "转移数据的总金额不超过";
            // 
            // grboxPercentageSetting
            // 
            this.grboxPercentageSetting.Controls.Add(this.txtlbPercentageValue);
            this.grboxPercentageSetting.Controls.Add(this.Percentagemesg);
            this.grboxPercentageSetting.Controls.Add(this.lbPercentageMessage);
            this.grboxPercentageSetting.Location = new System.Drawing.Point(11, 19);
            this.grboxPercentageSetting.Name = "grboxPercentageSetting";
            this.grboxPercentageSetting.Size = new System.Drawing.Size(438, 51);
            this.grboxPercentageSetting.TabIndex = 1;
            this.grboxPercentageSetting.TabStop = false;
            this.grboxPercentageSetting.Text = "   百分比限制";
            // 
            // txtlbPercentageValue
            // 
            this.txtlbPercentageValue.Location = new System.Drawing.Point(247, 19);
            this.txtlbPercentageValue.MaxLength = 3;
            this.txtlbPercentageValue.Name = "txtlbPercentageValue";
            this.txtlbPercentageValue.Size = new System.Drawing.Size(24, 21);
            this.txtlbPercentageValue.TabIndex = 2;
            this.txtlbPercentageValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPayAmountLow_KeyPress);
            // 
            // Percentagemesg
            // 
            this.Percentagemesg.AutoSize = true;
            this.Percentagemesg.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Percentagemesg.Location = new System.Drawing.Point(276, 23);
            this.Percentagemesg.Name = "Percentagemesg";
            this.Percentagemesg.Size = new System.Drawing.Size(12, 12);
            this.Percentagemesg.TabIndex = 0;
            this.Percentagemesg.Text = "%";
            // 
            // lbPercentageMessage
            // 
            this.lbPercentageMessage.AutoSize = true;
            this.lbPercentageMessage.Location = new System.Drawing.Point(13, 23);
            this.lbPercentageMessage.Name = "lbPercentageMessage";
            this.lbPercentageMessage.Size = new System.Drawing.Size(233, 12);
            this.lbPercentageMessage.TabIndex = 0;
            this.lbPercentageMessage.Text = "转移数据的金额不超过当日营业额的百分之";
            // 
            // grboxFiltrationPayAmount
            // 
            this.grboxFiltrationPayAmount.Controls.Add(this.txtPayAmountHigh);
            this.grboxFiltrationPayAmount.Controls.Add(this.txtPayAmountLow);
            this.grboxFiltrationPayAmount.Controls.Add(this.lbPayAmountHigh);
            this.grboxFiltrationPayAmount.Controls.Add(this.lbPayAmountLow);
            this.grboxFiltrationPayAmount.Enabled = false;
            this.grboxFiltrationPayAmount.Location = new System.Drawing.Point(250, 149);
            this.grboxFiltrationPayAmount.Name = "grboxFiltrationPayAmount";
            this.grboxFiltrationPayAmount.Size = new System.Drawing.Size(226, 49);
            this.grboxFiltrationPayAmount.TabIndex = 3;
            this.grboxFiltrationPayAmount.TabStop = false;
            this.grboxFiltrationPayAmount.Text = "   结账金额过滤";
            // 
            // txtPayAmountHigh
            // 
            this.txtPayAmountHigh.Location = new System.Drawing.Point(144, 20);
            this.txtPayAmountHigh.MaxLength = 5;
            this.txtPayAmountHigh.Name = "txtPayAmountHigh";
            this.txtPayAmountHigh.Size = new System.Drawing.Size(45, 21);
            this.txtPayAmountHigh.TabIndex = 3;
            this.txtPayAmountHigh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPayAmountLow_KeyPress);
            // 
            // txtPayAmountLow
            // 
            this.txtPayAmountLow.Location = new System.Drawing.Point(60, 20);
            this.txtPayAmountLow.MaxLength = 3;
            this.txtPayAmountLow.Name = "txtPayAmountLow";
            this.txtPayAmountLow.Size = new System.Drawing.Size(45, 21);
            this.txtPayAmountLow.TabIndex = 1;
            this.txtPayAmountLow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPayAmountLow_KeyPress);
            // 
            // lbPayAmountHigh
            // 
            this.lbPayAmountHigh.AutoSize = true;
            this.lbPayAmountHigh.Location = new System.Drawing.Point(113, 24);
            this.lbPayAmountHigh.Name = "lbPayAmountHigh";
            this.lbPayAmountHigh.Size = new System.Drawing.Size(29, 12);
            this.lbPayAmountHigh.TabIndex = 2;
            this.lbPayAmountHigh.Text = "最高";
            // 
            // lbPayAmountLow
            // 
            this.lbPayAmountLow.AutoSize = true;
            this.lbPayAmountLow.Location = new System.Drawing.Point(28, 24);
            this.lbPayAmountLow.Name = "lbPayAmountLow";
            this.lbPayAmountLow.Size = new System.Drawing.Size(29, 12);
            this.lbPayAmountLow.TabIndex = 0;
            this.lbPayAmountLow.Text = "最低";
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBottom.Controls.Add(this.btnEsc);
            this.panelBottom.Controls.Add(this.btnSqlConnection);
            this.panelBottom.Controls.Add(this.btnPreview);
            this.panelBottom.Controls.Add(this.btnSave);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 553);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(509, 40);
            this.panelBottom.TabIndex = 1;
            // 
            // btnEsc
            // 
            this.btnEsc.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEsc.Location = new System.Drawing.Point(423, 8);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(75, 23);
            this.btnEsc.TabIndex = 1;
            this.btnEsc.Text = "退出";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // btnSqlConnection
            // 
            this.btnSqlConnection.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSqlConnection.Location = new System.Drawing.Point(5, 8);
            this.btnSqlConnection.Name = "btnSqlConnection";
            this.btnSqlConnection.Size = new System.Drawing.Size(99, 23);
            this.btnSqlConnection.TabIndex = 2;
            this.btnSqlConnection.Text = "数据库连接配置";
            this.btnSqlConnection.UseVisualStyleBackColor = true;
            this.btnSqlConnection.Click += new System.EventHandler(this.btnSqlConnection_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPreview.Location = new System.Drawing.Point(261, 8);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 3;
            this.btnPreview.Text = "预览数据";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.Location = new System.Drawing.Point(342, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "确定";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(509, 593);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.grboxFiltration);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "配置界面";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.grboxFiltration.ResumeLayout(false);
            this.grboxFiltration.PerformLayout();
            this.grboxTodaysdata.ResumeLayout(false);
            this.grboxTodaysdata.PerformLayout();
            this.grboxFristTime.ResumeLayout(false);
            this.grboxFristTime.PerformLayout();
            this.grboxPaymentSetting.ResumeLayout(false);
            this.grboxFiltrationInvoice.ResumeLayout(false);
            this.grboxFiltrationInvoice.PerformLayout();
            this.grboxLimitationSetting.ResumeLayout(false);
            this.grboxLimitationSetting.PerformLayout();
            this.grboxTotalSetting.ResumeLayout(false);
            this.grboxTotalSetting.PerformLayout();
            this.grboxPercentageSetting.ResumeLayout(false);
            this.grboxPercentageSetting.PerformLayout();
            this.grboxFiltrationPayAmount.ResumeLayout(false);
            this.grboxFiltrationPayAmount.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
