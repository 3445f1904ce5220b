namespace TransferData
{
    partial class FrmManualOperation
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmManualOperation));
            this.btnSearch = new System.Windows.Forms.Button();
            this.grboxPayMent = new System.Windows.Forms.GroupBox();
            this.txtPayAmountHigh = new System.Windows.Forms.TextBox();
            this.lbPayAmountHigh = new System.Windows.Forms.Label();
            this.txtPayAmountLow = new System.Windows.Forms.TextBox();
            this.lbPayAmountLow = new System.Windows.Forms.Label();
            this.grboxInvoice = new System.Windows.Forms.GroupBox();
            this.cbFiltrationInvoice = new System.Windows.Forms.CheckBox();
            this.grboxTimes = new System.Windows.Forms.GroupBox();
            this.dtpbegin = new System.Windows.Forms.DateTimePicker();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgvTransfer = new System.Windows.Forms.DataGridView();
            this.Checkeddata = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.idDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.payAmountDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.payDatetimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.lbSummaryCheck = new System.Windows.Forms.Label();
            this.cbAllChecked = new System.Windows.Forms.CheckBox();
            this.lbCheckCount = new System.Windows.Forms.Label();
            this.lbSummary = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnEsc = new System.Windows.Forms.Button();
            this.btnDeleteBackData = new System.Windows.Forms.Button();
            this.btnManualTranfer = new System.Windows.Forms.Button();
            this.cblistboxPayment = new System.Windows.Forms.CheckedListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grboxPayMent.SuspendLayout();
            this.grboxInvoice.SuspendLayout();
            this.grboxTimes.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransfer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSearch
            // 
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSearch.Location = new System.Drawing.Point(12, 460);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(126, 43);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "查询";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // grboxPayMent
            // 
            this.grboxPayMent.Controls.Add(this.txtPayAmountHigh);
            this.grboxPayMent.Controls.Add(this.lbPayAmountHigh);
            this.grboxPayMent.Controls.Add(this.txtPayAmountLow);
            this.grboxPayMent.Controls.Add(this.lbPayAmountLow);
            this.grboxPayMent.Location = new System.Drawing.Point(6, 118);
            this.grboxPayMent.Name = "grboxPayMent";
            this.grboxPayMent.Size = new System.Drawing.Size(135, 76);
            this.grboxPayMent.TabIndex = 2;
            this.grboxPayMent.TabStop = false;
            this.grboxPayMent.Text = "结账金额";
            // 
            // txtPayAmountHigh
            // 
            this.txtPayAmountHigh.Location = new System.Drawing.Point(61, 50);
            this.txtPayAmountHigh.MaxLength = 5;
            this.txtPayAmountHigh.Name = "txtPayAmountHigh";
            this.txtPayAmountHigh.Size = new System.Drawing.Size(68, 21);
            this.txtPayAmountHigh.TabIndex = 1;
            // 
            // lbPayAmountHigh
            // 
            this.lbPayAmountHigh.AutoSize = true;
            this.lbPayAmountHigh.Location = new System.Drawing.Point(7, 54);
            this.lbPayAmountHigh.Name = "lbPayAmountHigh";
            this.lbPayAmountHigh.Size = new System.Drawing.Size(53, 12);
            this.lbPayAmountHigh.TabIndex = 13;
            this.lbPayAmountHigh.Text = "最高金额";
            // 
            // txtPayAmountLow
            // 
            this.txtPayAmountLow.Location = new System.Drawing.Point(61, 23);
            this.txtPayAmountLow.MaxLength = 3;
            this.txtPayAmountLow.Name = "txtPayAmountLow";
            this.txtPayAmountLow.Size = new System.Drawing.Size(68, 21);
            this.txtPayAmountLow.TabIndex = 0;
            // 
            // lbPayAmountLow
            // 
            this.lbPayAmountLow.AutoSize = true;
            this.lbPayAmountLow.Location = new System.Drawing.Point(7, 27);
            this.lbPayAmountLow.Name = "lbPayAmountLow";
            this.lbPayAmountLow.Size = new System.Drawing.Size(53, 12);
            this.lbPayAmountLow.TabIndex = 12;
            this.lbPayAmountLow.Text = "最低金额";
            // 
            // grboxInvoice
            // 
            this.grboxInvoice.Controls.Add(this.cbFiltrationInvoice);
            this.grboxInvoice.Location = new System.Drawing.Point(6, 66);
            this.grboxInvoice.Name = "grboxInvoice";
            this.grboxInvoice.Size = new System.Drawing.Size(135, 47);
            this.grboxInvoice.TabIndex = 1;
            this.grboxInvoice.TabStop = false;
            this.grboxInvoice.Text = "开发票";
            // 
            // cbFiltrationInvoice
            // 
            this.cbFiltrationInvoice.AutoSize = true;
            this.cbFiltrationInvoice.Location = new System.Drawing.Point(23, 21);
            this.cbFiltrationInvoice.Name = "cbFiltrationInvoice";
            this.cbFiltrationInvoice.Size = new System.Drawing.Size(60, 16);
            this.cbFiltrationInvoice.TabIndex = 3;
            this.cbFiltrationInvoice.Text = "开发票";
            this.cbFiltrationInvoice.UseVisualStyleBackColor = true;
            // 
            // grboxTimes
            // 
            this.grboxTimes.Controls.Add(this.dtpbegin);
            this.grboxTimes.Location = new System.Drawing.Point(6, 6);
            this.grboxTimes.Name = "grboxTimes";
            this.grboxTimes.Size = new System.Drawing.Size(135, 55);
            this.grboxTimes.TabIndex = 0;
            this.grboxTimes.TabStop = false;
            this.grboxTimes.Text = "选择营业日";
            // 
            // dtpbegin
            // 
            this.dtpbegin.Location = new System.Drawing.Point(12, 23);
            this.dtpbegin.Name = "dtpbegin";
            this.dtpbegin.Size = new System.Drawing.Size(107, 21);
            this.dtpbegin.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgvTransfer);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(456, 652);
            this.panel1.TabIndex = 2;
            // 
            // dgvTransfer
            // 
            this.dgvTransfer.AllowUserToAddRows = false;
            this.dgvTransfer.AllowUserToDeleteRows = false;
            this.dgvTransfer.AutoGenerateColumns = false;
            this.dgvTransfer.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTransfer.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTransfer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTransfer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Checkeddata,
            this.idDataGridViewTextBoxColumn,
            this.noDataGridViewTextBoxColumn,
            this.payAmountDataGridViewTextBoxColumn,
            this.payDatetimeDataGridViewTextBoxColumn});
            this.dgvTransfer.DataSource = this.bindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTransfer.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTransfer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTransfer.Location = new System.Drawing.Point(0, 53);
            this.dgvTransfer.Name = "dgvTransfer";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTransfer.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTransfer.RowHeadersWidth = 20;
            this.dgvTransfer.RowTemplate.Height = 23;
            this.dgvTransfer.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTransfer.Size = new System.Drawing.Size(456, 599);
            this.dgvTransfer.TabIndex = 1;
            this.dgvTransfer.Click += new System.EventHandler(this.dgvTransfer_Click);
            // 
            // Checkeddata
            // 
            this.Checkeddata.HeaderText = "";
            this.Checkeddata.Name = "Checkeddata";
            this.Checkeddata.Width = 20;
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "Id";
            this.idDataGridViewTextBoxColumn.HeaderText = "Id";
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            this.idDataGridViewTextBoxColumn.ReadOnly = true;
            this.idDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.idDataGridViewTextBoxColumn.Visible = false;
            // 
            // noDataGridViewTextBoxColumn
            // 
            this.noDataGridViewTextBoxColumn.DataPropertyName = "No";
            this.noDataGridViewTextBoxColumn.HeaderText = "账单编号";
            this.noDataGridViewTextBoxColumn.Name = "noDataGridViewTextBoxColumn";
            this.noDataGridViewTextBoxColumn.ReadOnly = true;
            this.noDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // payAmountDataGridViewTextBoxColumn
            // 
            this.payAmountDataGridViewTextBoxColumn.DataPropertyName = "PayAmount";
            this.payAmountDataGridViewTextBoxColumn.HeaderText = "结账金额";
            this.payAmountDataGridViewTextBoxColumn.Name = "payAmountDataGridViewTextBoxColumn";
            this.payAmountDataGridViewTextBoxColumn.ReadOnly = true;
            this.payAmountDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // payDatetimeDataGridViewTextBoxColumn
            // 
            this.payDatetimeDataGridViewTextBoxColumn.DataPropertyName = "PayDatetime";
            dataGridViewCellStyle4.Format = "yyyy-MM-dd HH:mm:ss";
            dataGridViewCellStyle4.NullValue = null;
            this.payDatetimeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.payDatetimeDataGridViewTextBoxColumn.HeaderText = "结账时间";
            this.payDatetimeDataGridViewTextBoxColumn.Name = "payDatetimeDataGridViewTextBoxColumn";
            this.payDatetimeDataGridViewTextBoxColumn.ReadOnly = true;
            this.payDatetimeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.payDatetimeDataGridViewTextBoxColumn.Width = 180;
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(TransferData.DAL.ImportDataSet.BillsDataTableDataTable);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lbSummaryCheck);
            this.panel4.Controls.Add(this.cbAllChecked);
            this.panel4.Controls.Add(this.lbCheckCount);
            this.panel4.Controls.Add(this.lbSummary);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(456, 53);
            this.panel4.TabIndex = 0;
            // 
            // lbSummaryCheck
            // 
            this.lbSummaryCheck.AutoSize = true;
            this.lbSummaryCheck.Location = new System.Drawing.Point(285, 10);
            this.lbSummaryCheck.Name = "lbSummaryCheck";
            this.lbSummaryCheck.Size = new System.Drawing.Size(119, 12);
            this.lbSummaryCheck.TabIndex = 0;
            this.lbSummaryCheck.Text = "已勾选数据金额：0元";
            // 
            // cbAllChecked
            // 
            this.cbAllChecked.AutoSize = true;
            this.cbAllChecked.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbAllChecked.Location = new System.Drawing.Point(9, 22);
            this.cbAllChecked.Name = "cbAllChecked";
            this.cbAllChecked.Size = new System.Drawing.Size(56, 23);
            this.cbAllChecked.TabIndex = 2;
            this.cbAllChecked.Text = "全选";
            this.cbAllChecked.UseVisualStyleBackColor = true;
            this.cbAllChecked.CheckedChanged += new System.EventHandler(this.cbAllChecked_CheckedChanged);
            // 
            // lbCheckCount
            // 
            this.lbCheckCount.AutoSize = true;
            this.lbCheckCount.Location = new System.Drawing.Point(166, 10);
            this.lbCheckCount.Name = "lbCheckCount";
            this.lbCheckCount.Size = new System.Drawing.Size(95, 12);
            this.lbCheckCount.TabIndex = 0;
            this.lbCheckCount.Text = "已勾选数据：0条";
            // 
            // lbSummary
            // 
            this.lbSummary.AutoSize = true;
            this.lbSummary.ForeColor = System.Drawing.Color.Red;
            this.lbSummary.Location = new System.Drawing.Point(285, 29);
            this.lbSummary.Name = "lbSummary";
            this.lbSummary.Size = new System.Drawing.Size(119, 12);
            this.lbSummary.TabIndex = 0;
            this.lbSummary.Text = "结账金额总合计：0元";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.grboxPayMent);
            this.panel2.Controls.Add(this.btnSearch);
            this.panel2.Controls.Add(this.grboxInvoice);
            this.panel2.Controls.Add(this.btnEsc);
            this.panel2.Controls.Add(this.btnDeleteBackData);
            this.panel2.Controls.Add(this.grboxTimes);
            this.panel2.Controls.Add(this.btnManualTranfer);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(456, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(148, 652);
            this.panel2.TabIndex = 0;
            // 
            // btnEsc
            // 
            this.btnEsc.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEsc.Location = new System.Drawing.Point(12, 604);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(126, 43);
            this.btnEsc.TabIndex = 2;
            this.btnEsc.Text = "退 出";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // btnDeleteBackData
            // 
            this.btnDeleteBackData.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDeleteBackData.Location = new System.Drawing.Point(12, 508);
            this.btnDeleteBackData.Name = "btnDeleteBackData";
            this.btnDeleteBackData.Size = new System.Drawing.Size(126, 43);
            this.btnDeleteBackData.TabIndex = 0;
            this.btnDeleteBackData.Text = "删除已转移的数据";
            this.btnDeleteBackData.UseVisualStyleBackColor = true;
            this.btnDeleteBackData.Click += new System.EventHandler(this.btnDeleteBackData_Click);
            // 
            // btnManualTranfer
            // 
            this.btnManualTranfer.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnManualTranfer.Location = new System.Drawing.Point(12, 556);
            this.btnManualTranfer.Name = "btnManualTranfer";
            this.btnManualTranfer.Size = new System.Drawing.Size(126, 43);
            this.btnManualTranfer.TabIndex = 1;
            this.btnManualTranfer.Text = "手动转移数据";
            this.btnManualTranfer.UseVisualStyleBackColor = true;
            this.btnManualTranfer.Click += new System.EventHandler(this.btnManualTranfer_Click);
            // 
            // cblistboxPayment
            // 
            this.cblistboxPayment.FormattingEnabled = true;
            this.cblistboxPayment.Location = new System.Drawing.Point(5, 20);
            this.cblistboxPayment.Name = "cblistboxPayment";
            this.cblistboxPayment.Size = new System.Drawing.Size(126, 196);
            this.cblistboxPayment.TabIndex = 3;
            this.cblistboxPayment.SelectedIndexChanged += new System.EventHandler(this.cblistboxPayment_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cblistboxPayment);
            this.groupBox1.Location = new System.Drawing.Point(6, 199);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(135, 253);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "结账方式";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(7, 219);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 31);
            this.label1.TabIndex = 4;
            this.label1.Text = "注：选择不需要显示的结算方式";
            // 
            // FrmManualOperation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.OldLace;
            this.ClientSize = new System.Drawing.Size(604, 652);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmManualOperation";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "手动转移数据";
            this.Load += new System.EventHandler(this.FrmManualOperation_Load);
            this.grboxPayMent.ResumeLayout(false);
            this.grboxPayMent.PerformLayout();
            this.grboxInvoice.ResumeLayout(false);
            this.grboxInvoice.PerformLayout();
            this.grboxTimes.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransfer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox grboxTimes;
        private System.Windows.Forms.DateTimePicker dtpbegin;
        private System.Windows.Forms.CheckBox cbAllChecked;
        private System.Windows.Forms.Label lbSummary;
        private System.Windows.Forms.Label lbSummaryCheck;
        private System.Windows.Forms.Label lbCheckCount;
        private System.Windows.Forms.Button btnManualTranfer;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.GroupBox grboxInvoice;
        private System.Windows.Forms.CheckBox cbFiltrationInvoice;
        private System.Windows.Forms.TextBox txtPayAmountHigh;
        private System.Windows.Forms.TextBox txtPayAmountLow;
        private System.Windows.Forms.Label lbPayAmountHigh;
        private System.Windows.Forms.Label lbPayAmountLow;
        private System.Windows.Forms.GroupBox grboxPayMent;
        private System.Windows.Forms.Button btnEsc;
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.DataGridView dgvTransfer;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Checkeddata;
        private System.Windows.Forms.DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn noDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn payAmountDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn payDatetimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.Button btnDeleteBackData;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckedListBox cblistboxPayment;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
    }
}
