/*
 * Edits the two SQL Server connection strings held in CommonMethod.OriginalSqlConnection and
 * CommonMethod.BackupSqlConnection, using one set of fields for each. On Load, each stored string
 * is parsed into its server, login, password and database fields. Each server box lists network
 * SQL Server instances when dropped down, and each database box queries the chosen server's
 * databases when it gets focus. A test button opens a connection built from its fields and stores
 * the string only if the connection opens. Next and Save check that both server names are filled
 * in, then write both strings back.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TransferData
{
    public partial class FrmConnectionSetting : Form
    {
        /// <summary>
        /// Shared by both server drop-downs, so whichever opens first runs the network scan and the
        /// other reuses its rows. An empty result is scanned again on the next drop-down.
        /// </summary>
        private DataTable mServiceTable;
        /// <summary>
        /// Read only in Load, so it must be set before the form is shown. True shows only Next;
        /// false shows Save and Exit.
        /// </summary>
        public bool IsFrist = false;
        /// <summary>
        /// Each of these two fields holds the last string built by its test button, and is copied
        /// to CommonMethod only after a connection with it opens.
        /// </summary>
        string strSqlConnOriginal = string.Empty;
        string strSqlConnBackup = string.Empty;

        public FrmConnectionSetting()
        {
            InitializeComponent();
        }

        #region Events

        /// <summary>
        /// SqlConnectionStringBuilder turns an empty stored string into empty properties, so the
        /// fields start blank. A malformed string throws from its constructor.
        /// </summary>
        private void FrmConnectionSetting_Load(object sender, EventArgs e)
        {
            if (IsFrist)
            {
                btnNext.Visible = true;
                btnSave.Visible = false;
                btnEsc.Visible = false;
            }
            else
            {
                btnNext.Visible = false;
                btnSave.Visible = true;
                btnEsc.Visible = true;
                // Escape closes the form only in non-first mode, because btnEsc is hidden
                // otherwise.
                this.CancelButton = btnEsc;
            }
            SqlConnectionStringBuilder strConnOriginal = new SqlConnectionStringBuilder(CommonMethod.OriginalSqlConnection);
            comboxOriginalServiceName.Text = strConnOriginal.DataSource;
            txtOriginalUserName.Text = strConnOriginal.UserID;
            txtOriginalUserPassword.Text = strConnOriginal.Password;
            comboxOriginalDatabaseName.Text = strConnOriginal.InitialCatalog;

            SqlConnectionStringBuilder strConnBackup = new SqlConnectionStringBuilder(CommonMethod.BackupSqlConnection);
            comboxBackupServiceName.Text = strConnBackup.DataSource;
            txtBackupUserName.Text = strConnBackup.UserID;
            txtBackupUserPassword.Text = strConnBackup.Password;
            comboxBackupDatabaseName.Text = strConnBackup.InitialCatalog;
        }

        /// <summary>
        /// The method returns as soon as the list has any items, so instances are listed only the
        /// first time. Typed text stays as it is.
        /// </summary>
        private void comboxOriginalServiceName_DropDown(object sender, EventArgs e)
        {
            this.UseWaitCursor = true;
            if (comboxOriginalServiceName.Items.Count >= 1)
            {
                this.UseWaitCursor = false;
                return;
            }
            if (mServiceTable == null || mServiceTable.Rows.Count <= 0)
            {
                // GetDataSources queries the network on the UI thread and can take several
                // seconds. The wait cursor set above covers that time.
                SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
                mServiceTable = instance.GetDataSources();
            }
            comboxOriginalServiceName.Items.Clear();
            foreach (DataRow row in mServiceTable.Rows)
            {
                // An empty InstanceName marks a default instance, which is added as the bare
                // server name. A named one is added as server and instance joined by a backslash,
                // so server "DBHOST" and instance "SQL1" give "DBHOST\SQL1".
                if (row["InstanceName"].ToString() == "" || row["InstanceName"] == null)
                {
                    this.comboxOriginalServiceName.Items.Add(row["ServerName"]);
                }
                else
                {
                    this.comboxOriginalServiceName.Items.Add(row["ServerName"] + @"\" + row["InstanceName"]);
                }
            }
            // Setting Sorted after filling still sorts the items already in the list
            // alphabetically.
            comboxOriginalServiceName.Sorted = true;
            this.UseWaitCursor = false;
        }

        /// <summary>
        ///  获取数据库
        /// </summary>
        private void comboxOriginalDatabaseName_Enter(object sender, EventArgs e)
        {
            // The query runs again each time the box gets focus. It uses the three-argument
            // overload, which sets no database, so it runs in the login's default database. A
            // failed connection or query is swallowed and leaves the table empty.
            string sql = "Select [Name] From [SysDatabases] Order By [Name]";
            DataTable table = new DataTable();
            using (SqlConnection connection = new SqlConnection(GetConnectionString(comboxOriginalServiceName, txtOriginalUserName, txtOriginalUserPassword)))
            {
                try
                {
                    using (SqlDataAdapter adapter = new SqlDataAdapter(sql, connection))
                    {
                        adapter.Fill(table);
                        adapter.Dispose();
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    connection.Dispose();
                }
            }
            // An empty result, including one from a failed query, removes the old binding so stale
            // database names are not offered.
            if (table.Rows.Count > 0)
            {
                SetBindServerComboBox(comboxOriginalDatabaseName, table);
            }
            else
            {
                comboxOriginalDatabaseName.DataSource = null;
            }
        }

        /// <summary>
        /// 测试连接
        /// </summary>
        private void btnOriginal_Click(object sender, EventArgs e)
        {
            // Only the server name is required here. A blank login or database is simply left out
            // of the string.
            if (!string.IsNullOrEmpty(comboxOriginalServiceName.Text.Trim()))
            {
                strSqlConnOriginal = GetConnectionString(comboxOriginalServiceName, txtOriginalUserName, txtOriginalUserPassword, comboxOriginalDatabaseName);
                using (SqlConnection conn = new SqlConnection(strSqlConnOriginal))
                {
                    try
                    {
                        conn.Open();
                        MessageBox.Show("测试连接成功。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Reached only after Open succeeds, so a failed test leaves CommonMethod
                        // unchanged and shows the exception message instead.
                        CommonMethod.OriginalSqlConnection = strSqlConnOriginal;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            else
            {
                MessageBox.Show("无法测试此连接，因为没有指定服务器名称。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region comboxBackupServiceName

        /// <summary>
        /// Works the same way as the first server drop-down and fills mServiceTable if it is still
        /// empty.
        /// </summary>
        private void comboxBackupServiceName_DropDown(object sender, EventArgs e)
        {
            this.UseWaitCursor = true;
            if (comboxBackupServiceName.Items.Count >= 1)
            {
                this.UseWaitCursor = false;
                return;
            }
            if (mServiceTable == null || mServiceTable.Rows.Count <= 0)
            {
                SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
                mServiceTable = instance.GetDataSources();
            }
            comboxBackupServiceName.Items.Clear();
            foreach (DataRow row in mServiceTable.Rows)
            {
                if (row["InstanceName"].ToString() == "" || row["InstanceName"] == null)
                {
                    this.comboxBackupServiceName.Items.Add(row["ServerName"]);
                }
                else
                {
                    this.comboxBackupServiceName.Items.Add(row["ServerName"] + @"\" + row["InstanceName"]);
                }
            }
            comboxBackupServiceName.Sorted = true;
            this.UseWaitCursor = false;
        }

        /// <summary>
        ///  获取数据库
        /// </summary>
        private void comboxBackupDatabaseName_Enter(object sender, EventArgs e)
        {
            // Works the same way as the first database lookup, except that a failure is written to
            // Logs before the box is cleared.
            string sql = "Select [Name] From [SysDatabases] Order By [Name]";
            DataTable table = new DataTable();
            using (SqlConnection connection = new SqlConnection(GetConnectionString(comboxBackupServiceName, txtBackupUserName, txtBackupUserPassword)))
            {
                try
                {

                    using (SqlDataAdapter adapter = new SqlDataAdapter(sql, connection))
                    {
                        adapter.Fill(table);
                        adapter.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    Logs.Write("FrmMain.cs 251行 ：" + ex);
                }
                finally
                {
                    connection.Dispose();
                }
            }
            if (table.Rows.Count > 0)
            {
                SetBindServerComboBox(comboxBackupDatabaseName, table);
            }
            else
            {
                comboxBackupDatabaseName.DataSource = null;
            }
        }

        /// <summary>
        /// 测试连接
        /// </summary>
        private void btnBackup_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(comboxBackupServiceName.Text.Trim()))
            {
                strSqlConnBackup = GetConnectionString(comboxBackupServiceName, txtBackupUserName, txtBackupUserPassword, comboxBackupDatabaseName);
                using (SqlConnection conn = new SqlConnection(strSqlConnBackup))
                {
                    try
                    {
                        conn.Open();
                        MessageBox.Show("测试连接成功。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // As with the first test button, the backup string is stored only after
                        // the connection opens.
                        CommonMethod.BackupSqlConnection = strSqlConnBackup;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            else
            {
                MessageBox.Show("无法测试此连接，因为没有指定服务器名称。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #endregion

        #region Method
        /// <summary>
        /// A field that is blank after trimming is left unset, so the builder omits its keyword.
        /// For example, server "  srv1 " with user "sa" and an empty password gives "Data
        /// Source=srv1;User ID=sa". The password is trimmed too.
        /// </summary>
        private string GetConnectionString(ComboBox mcombox, TextBox txtUser, TextBox txtPassword)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            if (!string.IsNullOrEmpty(mcombox.Text.Trim()))
            {
                builder.DataSource = mcombox.Text.Trim();
            }
            if (!string.IsNullOrEmpty(txtUser.Text.Trim()))
            {
                builder.UserID = txtUser.Text.Trim();
            }
            if (!string.IsNullOrEmpty(txtPassword.Text.Trim()))
            {
                builder.Password = txtPassword.Text.Trim();
            }
            return builder.ConnectionString;
        }


        /// <summary>
        /// Adds InitialCatalog to the three-field version. The test buttons and the Next and Save
        /// handlers build the strings they store with this overload.
        /// </summary>
        private string GetConnectionString(ComboBox mcombox, TextBox txtUser, TextBox txtPassword, ComboBox mcomboxDatabase)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            if (!string.IsNullOrEmpty(mcombox.Text.Trim()))
            {
                builder.DataSource = mcombox.Text.Trim();
            }
            if (!string.IsNullOrEmpty(txtUser.Text.Trim()))
            {
                builder.UserID = txtUser.Text.Trim();
            }
            if (!string.IsNullOrEmpty(txtPassword.Text.Trim()))
            {
                builder.Password = txtPassword.Text.Trim();
            }
            if (!string.IsNullOrEmpty(mcomboxDatabase.Text.Trim()))
            {
                builder.InitialCatalog = mcomboxDatabase.Text.Trim();
            }
            return builder.ConnectionString;
        }

        /// <summary>
        /// DisplayMember and ValueMember must match the [Name] column returned by the database
        /// query. Each call replaces any earlier binding with a new BindingSource.
        /// </summary>
        private void SetBindServerComboBox(ComboBox mCombox, DataTable dt)
        {
            // Binding selects the first database, so a name already in the box is put back.
            string strName = mCombox.Text;
            BindingSource bsComBox = new BindingSource();
            bsComBox.DataSource = dt;
            mCombox.DataSource = bsComBox;
            mCombox.DisplayMember = "Name";
            mCombox.ValueMember = "Name";
            if (strName != string.Empty)
            {
                mCombox.Text = strName;
            }
        }

        /// <summary>
        /// The first server is checked before the backup server, and only the first blank box is
        /// focused and reported. Logins, passwords and databases may be blank.
        /// </summary>
        private bool CheckedData(out string errorMessage)
        {
            errorMessage = string.Empty;
            if (comboxOriginalServiceName.Text.Trim().Length <= 0)
            {
                errorMessage = "营业数据库服务器不允许为空";
                comboxOriginalServiceName.Focus();
                return false;
            }

            if (comboxBackupServiceName.Text.Trim().Length <= 0)
            {
                errorMessage = "对外数据库服务器不允许为空";
                comboxBackupServiceName.Focus();
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Writes both strings without testing them and hides the form instead of closing it, so
        /// the form instance remains after OK is set.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            string errorMessage = string.Empty;
            if (!CheckedData(out errorMessage))
            {
                MessageBox.Show(errorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            CommonMethod.OriginalSqlConnection = GetConnectionString(comboxOriginalServiceName, txtOriginalUserName, txtOriginalUserPassword, comboxOriginalDatabaseName);
            CommonMethod.BackupSqlConnection = GetConnectionString(comboxBackupServiceName, txtBackupUserName, txtBackupUserPassword, comboxBackupDatabaseName);
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }

        /// <summary>
        /// Like Next, stores both untested strings, then confirms with a message and closes with OK
        /// as the result.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string errorMessage = string.Empty;
            if (!CheckedData(out errorMessage))
            {
                MessageBox.Show(errorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            CommonMethod.OriginalSqlConnection = GetConnectionString(comboxOriginalServiceName, txtOriginalUserName, txtOriginalUserPassword, comboxOriginalDatabaseName);
            CommonMethod.BackupSqlConnection = GetConnectionString(comboxBackupServiceName, txtBackupUserName, txtBackupUserPassword, comboxBackupDatabaseName);
            this.DialogResult = DialogResult.OK;
            MessageBox.Show("保存成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
        }

        /// <summary>
        /// Closes without writing any strings back, although a successful test may already have
        /// updated CommonMethod.
        /// </summary>
        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
