/*
 * One test per job, each through the program's own classes as Program and the forms join them,
 * against the SQL Server stand-in. Sample day 2026-12-20 holds A001 100 (07:30, cash, invoiced),
 * A002 200 (12:00, bank card), A003 300 (18:00, cash, invoiced) and A004 50 (19:00, member card).
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TransferData;
using TransferData.BLL;
using Xunit;

/// <summary>
/// Each test runs one job through the program's classes and forms, starting from Env.Reset in the
/// constructor because xUnit builds a new instance for every test. The tests run one after another
/// because the state they share is static. Form tests fill controls, call handlers through Env,
/// then check the last captured message and what the settings or the backup database hold. The
/// expected bill sets follow from the four sample bills, traced in the comments below.
/// </summary>
public class JobTests
{
    public JobTests() { Env.Reset(); }

    /// <summary>
    /// Returns the day's backup bill numbers, sorted and comma-joined, or an empty string when the
    /// backup has none for that day.
    /// </summary>
    static string BackupBills()
    {
        DataTable t = new GetTransferBills().GetBackupBills(Env.Day).Tables[0];
        return string.Join(",", t.Rows.Cast<DataRow>().Select(r => r["No"].ToString()).OrderBy(n => n));
    }

    [Fact]
    public void RegisterRefusesAWrongCode()
    {
        // Reads registration from the new, empty settings, so the flag starts false before the
        // form is tried.
        ManageClass.IniManageClass();
        Assert.False(ManageClass.IsRegisterOk);
        FrmRegist form = Env.Show(new FrmRegist());
        // A code that fails the check must leave both the flag and the stored serial number
        // unchanged.
        Env.Get<TextBox>(form, "tbSerialNo").Text = "00000000000000000000000000000000";
        Env.Call(form, "btnSave_Click");
        Assert.False(ManageClass.IsRegisterOk);
        Assert.Equal("", CommonMethod.ProgramSerialNo);
        Assert.Equal("注册码错误，请重新录入", Env.Messages.Last());
        form.Close();
    }

    [Fact]
    public void ConnectionSettingsAreTestedSavedAndReadBack()
    {
        // Gives this test's save its own file, apart from the one Reset set up.
        CommonMethod.mFilePath = Path.GetTempFileName();
        FrmConnectionSetting form = Env.Show(new FrmConnectionSetting());
        foreach (string side in new[] { "Original", "Backup" })
        {
            Env.Get<ComboBox>(form, "combox" + side + "ServiceName").Text = "127.0.0.1,1433";
            Env.Get<TextBox>(form, "txt" + side + "UserName").Text = "transfer";
            Env.Get<TextBox>(form, "txt" + side + "UserPassword").Text = "transfer";
        }
        ComboBox databases = Env.Get<ComboBox>(form, "comboxOriginalDatabaseName");
        databases.Text = "sunrise5";
        // Entering the box loads the server's database list; the test checks that the list holds
        // the backup database and that the typed name is still there afterwards.
        Env.Call(form, "comboxOriginalDatabaseName_Enter");
        Assert.Contains("sunrise5Im", databases.Items.Cast<DataRowView>().Select(r => r["Name"].ToString()));
        Assert.Equal("sunrise5", databases.Text);
        Env.Get<ComboBox>(form, "comboxBackupDatabaseName").Text = "sunrise5Im";
        Env.Call(form, "btnOriginal_Click");
        Assert.Equal("测试连接成功。", Env.Messages.Last());
        Env.Call(form, "btnSave_Click");
        Assert.Equal("保存成功", Env.Messages.Last());
        // The expected value goes through SqlConnectionStringBuilder so it matches the builder's
        // format of the saved string.
        Assert.Equal(new SqlConnectionStringBuilder(Env.Original).ConnectionString, CommonMethod.OriginalSqlConnection);
        Assert.Equal(new SqlConnectionStringBuilder(Env.Backup).ConnectionString, CommonMethod.BackupSqlConnection);
        // A new form reads the settings back from the file, which shows they were saved and not
        // only held by the first form.
        FrmConnectionSetting again = Env.Show(new FrmConnectionSetting());
        Assert.Equal("sunrise5Im", Env.Get<ComboBox>(again, "comboxBackupDatabaseName").Text);
        again.Close();
    }

    [Fact]
    public void SettingsFormSavesAndReloadsTheTransferRules()
    {
        FrmMain form = Env.Show(new FrmMain());
        CheckedListBox payments = Env.Get<CheckedListBox>(form, "cblistboxPayment");
        Assert.Equal(3, payments.Items.Count);
        // Ticking the bank card item is stored as method id "2", as the assertion below shows.
        payments.SetItemChecked(payments.Items.IndexOf("银行卡"), true);
        Env.Get<CheckBox>(form, "cbFiltrationPayAmount").Checked = true;
        Env.Get<TextBox>(form, "txtPayAmountLow").Text = "10";
        Env.Get<TextBox>(form, "txtPayAmountHigh").Text = "500";
        Env.Get<RadioButton>(form, "radbtnTotal").Checked = true;
        Env.Get<TextBox>(form, "txtTotalValue").Text = "350";
        Env.Call(form, "btnSave_Click");
        Assert.Equal("保存数据成功", Env.Messages.Last());
        Assert.True(CommonMethod.SaveSettings);
        Assert.Equal(new[] { "2" }, CommonMethod.PaymentMethod);
        // Choosing the total option stores type 1, the same value the automatic total test sets
        // directly.
        Assert.Equal(1, CommonMethod.LimitationSettingType);
        Assert.Equal(350, CommonMethod.TotalValue);
        Assert.Equal(500, CommonMethod.PayAmountHigh);
        form.Close();
        FrmMain again = Env.Show(new FrmMain());
        Assert.Equal("350", Env.Get<TextBox>(again, "txtTotalValue").Text);
        Assert.Equal("10", Env.Get<TextBox>(again, "txtPayAmountLow").Text);
        Assert.Equal(new object[] { "银行卡" }, Env.Get<CheckedListBox>(again, "cblistboxPayment").CheckedItems.Cast<object>());
        again.Close();
    }

    [Fact]
    public void BillQueryFiltersOneDay()
    {
        // Arguments: day, methods to include ("1"), amount range 0 to 99999, and no excluded
        // methods; only the two cash bills, A001 and A003, match.
        DataTable t = new GetTransferBills().GetOriginalSqlBills(Env.Day, "1", 0, 99999, "").Tables[0];
        Assert.Equal(new[] { "A001", "A003" }, t.Rows.Cast<DataRow>().Select(r => r["No"].ToString()).OrderBy(n => n));
    }

    [Fact]
    public void PreviewShowsTheBillsTheSettingsWouldTake()
    {
        // Range 0 to 250 with method 1 gives A002 and A004: A003 at 300 is above the range, and
        // A001, the other cash bill, is left out, so the preview's PayMethod acts as a method to
        // exclude.
        FrmPreview form = Env.Show(new FrmPreview { PayAmountLow = 0, PayAmountHigh = 250, PayMethod = "1" });
        DataGridView grid = Env.Get<DataGridView>(form, "dgvPreview");
        Assert.Equal(new[] { "A002", "A004" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["No"].Value.ToString()).OrderBy(n => n));
        Assert.Contains("2026-12-20", form.Text);
        form.Close();
    }

    [Fact]
    public void ManualTransferCopiesTickedBillsAndDeleteEmptiesTheDay()
    {
        FrmManualOperation form = Env.Show(new FrmManualOperation());
        DataGridView grid = Env.Get<DataGridView>(form, "dgvTransfer");
        // With no filter set, the grid lists all four bills of the day.
        Assert.Equal(4, grid.Rows.Count);
        // Rows 0 and 2 hold A001 and A003, which the backup check below confirms.
        grid.Rows[0].Cells["Checkeddata"].Value = true;
        grid.Rows[2].Cells["Checkeddata"].Value = true;
        Env.Call(form, "btnManualTranfer_Click");
        Assert.Equal("数据转移成功", Env.Messages.Last());
        Assert.Equal("A001,A003", BackupBills());
        // Copied rows are locked against being ticked again; deleting the backup day empties it
        // and unlocks them.
        Assert.True(grid.Rows[0].Cells["Checkeddata"].ReadOnly);
        Env.Call(form, "btnDeleteBackData_Click");
        Assert.Equal("删除数据成功", Env.Messages.Last());
        Assert.Equal("", BackupBills());
        Assert.False(grid.Rows[0].Cells["Checkeddata"].ReadOnly);
        form.Close();
    }

    [Fact]
    public void AutoTransferTakesEachSlotsShareByPercentage()
    {
        // A high upper limit lets every bill into the range; taking 50 percent of each time slot
        // then copies A001 and A002 but not A003 or A004.
        CommonMethod.PayAmountHigh = 99999;
        CommonMethod.PercentageValue = 50;
        AutoResetEvent done = new AutoResetEvent(false);
        TransferProcess.TransferDataProcess(done);
        // WaitOne(0) does not wait, so the process must have signalled before it returned.
        Assert.True(done.WaitOne(0));
        Assert.Equal("A001,A002", BackupBills());
        GetTransferBills bills = new GetTransferBills();
        bills.GetBillsDataByAuto(Env.Day);
        // After the transfer, the automatic query for the day returns the two copied bills.
        Assert.Equal(2, bills.GetBillsDataByAuto(Env.Day).Tables[0].Rows.Count);
    }

    [Fact]
    public void AutoTransferTurnsATotalIntoAShare()
    {
        CommonMethod.PayAmountHigh = 99999;
        // Type 1 switches from a percentage to a total; 650 is 100 + 200 + 300 + 50, the whole
        // day, so all four bills are copied.
        CommonMethod.LimitationSettingType = 1;
        CommonMethod.TotalValue = 650;
        TransferProcess.TransferDataProcess(new AutoResetEvent(false));
        Assert.Equal("A001,A002,A003,A004", BackupBills());
    }

    [Fact]
    public void ImportABillCopiesTheRowsItReferences()
    {
        BillTransfer transfer = new BillTransfer { SourceConnectionString = Env.Original, TargetConnectionString = Env.Backup };
        // The backup already has a bill numbered A004 under another id; the imported bill then
        // gets number 0001, business hour "03", no member, its payment mapped by name, and a
        // balance serial made of the day's digits followed by 00001.
        SqlHelper.ExecuteNonQueryText(Env.Backup, "INSERT INTO Meal_Bills (Id, No) VALUES ('11111111-0000-0000-0000-000000000099', 'A004')");
        transfer.ImportABill(new Guid("11111111-0000-0000-0000-000000000004"));
        Assert.Equal("0001", SqlHelper.ExecuteScalar(Env.Backup, "SELECT No FROM Meal_Bills WHERE Id = '11111111-0000-0000-0000-000000000004'").ToString());
        Assert.Equal("03", SqlHelper.ExecuteScalar(Env.Backup, "SELECT h.No FROM Meal_Bills b JOIN BusinessHours h ON h.Id = b.BusinessHourId").ToString());
        Assert.Equal(DBNull.Value, SqlHelper.ExecuteScalar(Env.Backup, "SELECT MemberId FROM Meal_Bills WHERE No = '0001'"));
        Assert.Equal("会员卡", SqlHelper.ExecuteScalar(Env.Backup, "SELECT m.PaymentMethodName FROM Meal_PaymentList p JOIN PaymentMethods m ON m.Id = p.PaymentMethodId").ToString());
        Assert.Equal("2026122000001", SqlHelper.ExecuteScalar(Env.Backup, "SELECT SerialNo FROM Meal_BalanceSerialNo").ToString());
    }

    [Fact]
    public void LogsWriteALineBesideTheProgram()
    {
        // Configures log4net from the assembly's own .config file; Shutdown below closes the
        // appender so Logs.txt is complete before it is read.
        log4net.Config.XmlConfigurator.Configure(new FileInfo(typeof(Logs).Assembly.Location + ".config"));
        string line = "log line " + Guid.NewGuid();
        Logs.Write(line);
        log4net.LogManager.Shutdown();
        Assert.Contains(line, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs.txt")));
    }
}
