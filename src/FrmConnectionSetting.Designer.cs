namespace TransferData
{
    partial class FrmConnectionSetting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConnectionSetting));
            this.grboxServiceSetting = new System.Windows.Forms.GroupBox();
            this.grboxBackUpSetting = new System.Windows.Forms.GroupBox();
            this.lbBackupDatabaseName = new System.Windows.Forms.Label();
            this.comboxBackupDatabaseName = new System.Windows.Forms.ComboBox();
            this.txtBackupUserPassword = new System.Windows.Forms.TextBox();
            this.txtBackupUserName = new System.Windows.Forms.TextBox();
            this.lbBackupUserPassword = new System.Windows.Forms.Label();
            this.lbBackupUserName = new System.Windows.Forms.Label();
            this.comboxBackupServiceName = new System.Windows.Forms.ComboBox();
            this.lbBackupServiceName = new System.Windows.Forms.Label();
            this.btnBackup = new System.Windows.Forms.Button();
            this.grboxOriginalSetting = new System.Windows.Forms.GroupBox();
            this.lbOriginalDatabaseName = new System.Windows.Forms.Label();
            this.comboxOriginalDatabaseName = new System.Windows.Forms.ComboBox();
            this.txtOriginalUserPassword = new System.Windows.Forms.TextBox();
            this.txtOriginalUserName = new System.Windows.Forms.TextBox();
            this.lbOriginalUserPassword = new System.Windows.Forms.Label();
            this.lbOriginalUserName = new System.Windows.Forms.Label();
            this.comboxOriginalServiceName = new System.Windows.Forms.ComboBox();
            this.lboriginalServiceName = new System.Windows.Forms.Label();
            this.btnOriginal = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnEsc = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.grboxServiceSetting.SuspendLayout();
            this.grboxBackUpSetting.SuspendLayout();
            this.grboxOriginalSetting.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grboxServiceSetting
            // 
            this.grboxServiceSetting.Controls.Add(this.grboxBackUpSetting);
            this.grboxServiceSetting.Controls.Add(this.grboxOriginalSetting);
            this.grboxServiceSetting.Location = new System.Drawing.Point(6, 7);
            this.grboxServiceSetting.Name = "grboxServiceSetting";
            this.grboxServiceSetting.Size = new System.Drawing.Size(474, 401);
            this.grboxServiceSetting.TabIndex = 0;
            this.grboxServiceSetting.TabStop = false;
            this.grboxServiceSetting.Text = "数据库连接配置";
            // 
            // grboxBackUpSetting
            // 
            this.grboxBackUpSetting.Controls.Add(this.lbBackupDatabaseName);
            this.grboxBackUpSetting.Controls.Add(this.comboxBackupDatabaseName);
            this.grboxBackUpSetting.Controls.Add(this.txtBackupUserPassword);
            this.grboxBackUpSetting.Controls.Add(this.txtBackupUserName);
            this.grboxBackUpSetting.Controls.Add(this.lbBackupUserPassword);
            this.grboxBackUpSetting.Controls.Add(this.lbBackupUserName);
            this.grboxBackUpSetting.Controls.Add(this.comboxBackupServiceName);
            this.grboxBackUpSetting.Controls.Add(this.lbBackupServiceName);
            this.grboxBackUpSetting.Controls.Add(this.btnBackup);
            this.grboxBackUpSetting.Location = new System.Drawing.Point(16, 210);
            this.grboxBackUpSetting.Name = "grboxBackUpSetting";
            this.grboxBackUpSetting.Size = new System.Drawing.Size(441, 177);
            this.grboxBackUpSetting.TabIndex = 1;
            this.grboxBackUpSetting.TabStop = false;
            this.grboxBackUpSetting.Text = "对外数据库连接配置";
            // 
            // lbBackupDatabaseName
            // 
            this.lbBackupDatabaseName.AutoSize = true;
            this.lbBackupDatabaseName.Location = new System.Drawing.Point(25, 118);
            this.lbBackupDatabaseName.Name = "lbBackupDatabaseName";
            this.lbBackupDatabaseName.Size = new System.Drawing.Size(65, 12);
            this.lbBackupDatabaseName.TabIndex = 16;
            this.lbBackupDatabaseName.Text = "数据库名称";
            // 
            // comboxBackupDatabaseName
            // 
            this.comboxBackupDatabaseName.FormattingEnabled = true;
            this.comboxBackupDatabaseName.Location = new System.Drawing.Point(97, 114);
            this.comboxBackupDatabaseName.Name = "comboxBackupDatabaseName";
            this.comboxBackupDatabaseName.Size = new System.Drawing.Size(300, 20);
            this.comboxBackupDatabaseName.TabIndex = 3;
            this.comboxBackupDatabaseName.Enter += new System.EventHandler(this.comboxBackupDatabaseName_Enter);
            // 
            // txtBackupUserPassword
            // 
            this.txtBackupUserPassword.Location = new System.Drawing.Point(97, 83);
            this.txtBackupUserPassword.MaxLength = 40;
            this.txtBackupUserPassword.Name = "txtBackupUserPassword";
            this.txtBackupUserPassword.PasswordChar = '*';
            this.txtBackupUserPassword.Size = new System.Drawing.Size(300, 21);
            this.txtBackupUserPassword.TabIndex = 2;
            // 
            // txtBackupUserName
            // 
            this.txtBackupUserName.Location = new System.Drawing.Point(97, 52);
            this.txtBackupUserName.MaxLength = 20;
            this.txtBackupUserName.Name = "txtBackupUserName";
            this.txtBackupUserName.Size = new System.Drawing.Size(300, 21);
            this.txtBackupUserName.TabIndex = 1;
            // 
            // lbBackupUserPassword
            // 
            this.lbBackupUserPassword.AutoSize = true;
            this.lbBackupUserPassword.Location = new System.Drawing.Point(61, 87);
            this.lbBackupUserPassword.Name = "lbBackupUserPassword";
            this.lbBackupUserPassword.Size = new System.Drawing.Size(29, 12);
            this.lbBackupUserPassword.TabIndex = 14;
            this.lbBackupUserPassword.Text = "密码";
            // 
            // lbBackupUserName
            // 
            this.lbBackupUserName.AutoSize = true;
            this.lbBackupUserName.Location = new System.Drawing.Point(49, 56);
            this.lbBackupUserName.Name = "lbBackupUserName";
            this.lbBackupUserName.Size = new System.Drawing.Size(41, 12);
            this.lbBackupUserName.TabIndex = 13;
            this.lbBackupUserName.Text = "登录名";
            // 
            // comboxBackupServiceName
            // 
            this.comboxBackupServiceName.FormattingEnabled = true;
            this.comboxBackupServiceName.Location = new System.Drawing.Point(97, 21);
            this.comboxBackupServiceName.Name = "comboxBackupServiceName";
            this.comboxBackupServiceName.Size = new System.Drawing.Size(300, 20);
            this.comboxBackupServiceName.TabIndex = 0;
            this.comboxBackupServiceName.DropDown += new System.EventHandler(this.comboxBackupServiceName_DropDown);
            // 
            // lbBackupServiceName
            // 
            this.lbBackupServiceName.AutoSize = true;
            this.lbBackupServiceName.Location = new System.Drawing.Point(25, 25);
            this.lbBackupServiceName.Name = "lbBackupServiceName";
            this.lbBackupServiceName.Size = new System.Drawing.Size(65, 12);
            this.lbBackupServiceName.TabIndex = 9;
            this.lbBackupServiceName.Text = "服务器名称";
            // 
            // btnBackup
            // 
            this.btnBackup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBackup.Location = new System.Drawing.Point(322, 140);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(75, 23);
            this.btnBackup.TabIndex = 4;
            this.btnBackup.Text = "测试连接";
            this.btnBackup.UseVisualStyleBackColor = true;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // grboxOriginalSetting
            // 
            this.grboxOriginalSetting.Controls.Add(this.lbOriginalDatabaseName);
            this.grboxOriginalSetting.Controls.Add(this.comboxOriginalDatabaseName);
            this.grboxOriginalSetting.Controls.Add(this.txtOriginalUserPassword);
            this.grboxOriginalSetting.Controls.Add(this.txtOriginalUserName);
            this.grboxOriginalSetting.Controls.Add(this.lbOriginalUserPassword);
            this.grboxOriginalSetting.Controls.Add(this.lbOriginalUserName);
            this.grboxOriginalSetting.Controls.Add(this.comboxOriginalServiceName);
            this.grboxOriginalSetting.Controls.Add(this.lboriginalServiceName);
            this.grboxOriginalSetting.Controls.Add(this.btnOriginal);
            this.grboxOriginalSetting.Location = new System.Drawing.Point(16, 23);
            this.grboxOriginalSetting.Name = "grboxOriginalSetting";
            this.grboxOriginalSetting.Size = new System.Drawing.Size(441, 181);
            this.grboxOriginalSetting.TabIndex = 0;
            this.grboxOriginalSetting.TabStop = false;
            this.grboxOriginalSetting.Text = "营业数据库连接配置";
            // 
            // lbOriginalDatabaseName
            // 
            this.lbOriginalDatabaseName.AutoSize = true;
            this.lbOriginalDatabaseName.Location = new System.Drawing.Point(28, 118);
            this.lbOriginalDatabaseName.Name = "lbOriginalDatabaseName";
            this.lbOriginalDatabaseName.Size = new System.Drawing.Size(65, 12);
            this.lbOriginalDatabaseName.TabIndex = 7;
            this.lbOriginalDatabaseName.Text = "数据库名称";
            // 
            // comboxOriginalDatabaseName
            // 
            this.comboxOriginalDatabaseName.FormattingEnabled = true;
            this.comboxOriginalDatabaseName.Location = new System.Drawing.Point(100, 114);
            this.comboxOriginalDatabaseName.Name = "comboxOriginalDatabaseName";
            this.comboxOriginalDatabaseName.Size = new System.Drawing.Size(300, 20);
            this.comboxOriginalDatabaseName.TabIndex = 3;
            this.comboxOriginalDatabaseName.Enter += new System.EventHandler(this.comboxOriginalDatabaseName_Enter);
            // 
            // txtOriginalUserPassword
            // 
            this.txtOriginalUserPassword.Location = new System.Drawing.Point(100, 83);
            this.txtOriginalUserPassword.MaxLength = 40;
            this.txtOriginalUserPassword.Name = "txtOriginalUserPassword";
            this.txtOriginalUserPassword.PasswordChar = '*';
            this.txtOriginalUserPassword.Size = new System.Drawing.Size(300, 21);
            this.txtOriginalUserPassword.TabIndex = 2;
            // 
            // txtOriginalUserName
            // 
            this.txtOriginalUserName.Location = new System.Drawing.Point(100, 52);
            this.txtOriginalUserName.MaxLength = 20;
            this.txtOriginalUserName.Name = "txtOriginalUserName";
            this.txtOriginalUserName.Size = new System.Drawing.Size(300, 21);
            this.txtOriginalUserName.TabIndex = 1;
            // 
            // lbOriginalUserPassword
            // 
            this.lbOriginalUserPassword.AutoSize = true;
            this.lbOriginalUserPassword.Location = new System.Drawing.Point(64, 87);
            this.lbOriginalUserPassword.Name = "lbOriginalUserPassword";
            this.lbOriginalUserPassword.Size = new System.Drawing.Size(29, 12);
            this.lbOriginalUserPassword.TabIndex = 5;
            this.lbOriginalUserPassword.Text = "密码";
            // 
            // lbOriginalUserName
            // 
            this.lbOriginalUserName.AutoSize = true;
            this.lbOriginalUserName.Location = new System.Drawing.Point(52, 56);
            this.lbOriginalUserName.Name = "lbOriginalUserName";
            this.lbOriginalUserName.Size = new System.Drawing.Size(41, 12);
            this.lbOriginalUserName.TabIndex = 4;
            this.lbOriginalUserName.Text = "登录名";
            // 
            // comboxOriginalServiceName
            // 
            this.comboxOriginalServiceName.FormattingEnabled = true;
            this.comboxOriginalServiceName.Location = new System.Drawing.Point(100, 21);
            this.comboxOriginalServiceName.Name = "comboxOriginalServiceName";
            this.comboxOriginalServiceName.Size = new System.Drawing.Size(300, 20);
            this.comboxOriginalServiceName.TabIndex = 0;
            this.comboxOriginalServiceName.DropDown += new System.EventHandler(this.comboxOriginalServiceName_DropDown);
            // 
            // lboriginalServiceName
            // 
            this.lboriginalServiceName.AutoSize = true;
            this.lboriginalServiceName.Location = new System.Drawing.Point(28, 25);
            this.lboriginalServiceName.Name = "lboriginalServiceName";
            this.lboriginalServiceName.Size = new System.Drawing.Size(65, 12);
            this.lboriginalServiceName.TabIndex = 1;
            this.lboriginalServiceName.Text = "服务器名称";
            // 
            // btnOriginal
            // 
            this.btnOriginal.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOriginal.Location = new System.Drawing.Point(325, 146);
            this.btnOriginal.Name = "btnOriginal";
            this.btnOriginal.Size = new System.Drawing.Size(75, 23);
            this.btnOriginal.TabIndex = 4;
            this.btnOriginal.Text = "测试连接";
            this.btnOriginal.UseVisualStyleBackColor = true;
            this.btnOriginal.Click += new System.EventHandler(this.btnOriginal_Click);
            // 
            // btnNext
            // 
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnNext.Location = new System.Drawing.Point(386, 6);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnEsc);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 417);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(484, 35);
            this.panel1.TabIndex = 1;
            // 
            // btnEsc
            // 
            this.btnEsc.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEsc.Location = new System.Drawing.Point(405, 6);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(75, 23);
            this.btnEsc.TabIndex = 1;
            this.btnEsc.Text = "退出";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Visible = false;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.Location = new System.Drawing.Point(324, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "确定";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FrmConnectionSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(484, 452);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.grboxServiceSetting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConnectionSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "配置数据连接字符串";
            this.Load += new System.EventHandler(this.FrmConnectionSetting_Load);
            this.grboxServiceSetting.ResumeLayout(false);
            this.grboxBackUpSetting.ResumeLayout(false);
            this.grboxBackUpSetting.PerformLayout();
            this.grboxOriginalSetting.ResumeLayout(false);
            this.grboxOriginalSetting.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grboxServiceSetting;
        private System.Windows.Forms.GroupBox grboxBackUpSetting;
        private System.Windows.Forms.Label lbBackupDatabaseName;
        private System.Windows.Forms.ComboBox comboxBackupDatabaseName;
        private System.Windows.Forms.TextBox txtBackupUserPassword;
        private System.Windows.Forms.TextBox txtBackupUserName;
        private System.Windows.Forms.Label lbBackupUserPassword;
        private System.Windows.Forms.Label lbBackupUserName;
        private System.Windows.Forms.ComboBox comboxBackupServiceName;
        private System.Windows.Forms.Label lbBackupServiceName;
        private System.Windows.Forms.Button btnBackup;
        private System.Windows.Forms.GroupBox grboxOriginalSetting;
        private System.Windows.Forms.Label lbOriginalDatabaseName;
        private System.Windows.Forms.ComboBox comboxOriginalDatabaseName;
        private System.Windows.Forms.TextBox txtOriginalUserPassword;
        private System.Windows.Forms.TextBox txtOriginalUserName;
        private System.Windows.Forms.Label lbOriginalUserPassword;
        private System.Windows.Forms.Label lbOriginalUserName;
        private System.Windows.Forms.ComboBox comboxOriginalServiceName;
        private System.Windows.Forms.Label lboriginalServiceName;
        private System.Windows.Forms.Button btnOriginal;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnEsc;
        private System.Windows.Forms.Button btnSave;
    }
}
