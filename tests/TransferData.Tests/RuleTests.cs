/*
 * The rules, branches and error paths the jobs rest on, grouped by the part that holds them.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TransferData;
using TransferData.BLL;
using TransferData.DAL;
using Xunit;

/// <summary>
/// Each test starts from Env.Reset and checks one rule or refusal, mostly by the captured message
/// and by showing that settings or backup rows stayed unchanged. Transfer builds an importer from
/// the sample source database to the backup, and Nos turns a query result into sorted, comma-joined
/// bill numbers. The groups cover registration, the settings and connection forms, the bill query's
/// exclusion and history paths, the automatic and typed-table transfer paths, and the importer's
/// handling of repeated, unknown and previous-day bills.
/// </summary>
public class RuleTests
{
    public RuleTests() { Env.Reset(); }

    static BillTransfer Transfer()
    {
        return new BillTransfer { SourceConnectionString = Env.Original, TargetConnectionString = Env.Backup };
    }

    static string Nos(DataSet ds)
    {
        return string.Join(",", ds.Tables[0].Rows.Cast<DataRow>().Select(r => r["No"].ToString()).OrderBy(n => n));
    }

    [Fact]
    public void RegistrationStaysRefusedForAStoredWrongCodeAndAnEmptyOne()
    {
        // A stored code that fails the check keeps registration off, and the form shows its
        // not-registered label.
        CommonMethod.ProgramSerialNo = "not-the-code";
        ManageClass.IniManageClass();
        Assert.False(ManageClass.IsRegisterOk);
        FrmRegist form = Env.Show(new FrmRegist());
        Assert.Equal("软件尚未注册", Env.Get<Label>(form, "lbMessage").Text);
        // An entry of only spaces counts as empty: it gets its own message and the stored code
        // stays as it was.
        Env.Get<TextBox>(form, "tbSerialNo").Text = "   ";
        Env.Call(form, "btnSave_Click");
        Assert.Equal("请录入注册码", Env.Messages.Last());
        Assert.Equal("not-the-code", CommonMethod.ProgramSerialNo);
        form.Close();
    }

    [Fact]
    public void SettingsFormRejectsABadRangeAndAPercentageOverHundred()
    {
        FrmMain form = Env.Show(new FrmMain());
        Env.Get<CheckBox>(form, "cbFiltrationPayAmount").Checked = true;
        // A low amount above the high amount is refused; clearing the high amount gives another
        // message, and the same check guards the preview button.
        Env.Get<TextBox>(form, "txtPayAmountLow").Text = "500";
        Env.Get<TextBox>(form, "txtPayAmountHigh").Text = "300";
        Env.Call(form, "btnSave_Click");
        Assert.Equal("最低金额应小于最高金额", Env.Messages.Last());
        Env.Get<TextBox>(form, "txtPayAmountHigh").Text = "";
        Env.Call(form, "btnSave_Click");
        Assert.Equal("请设置结账金额区间", Env.Messages.Last());
        Env.Call(form, "btnPreview_Click");
        Assert.Equal("请设置结账金额区间", Env.Messages.Last());
        Env.Get<TextBox>(form, "txtPayAmountHigh").Text = "300";
        Env.Get<TextBox>(form, "txtPayAmountLow").Text = "0";
        Env.Get<RadioButton>(form, "radbtnPercentage").Checked = true;
        // Percentages over 100 are refused, and so is an empty total; since no save succeeded,
        // SaveSettings stays false.
        Env.Get<TextBox>(form, "txtlbPercentageValue").Text = "101";
        Env.Call(form, "btnSave_Click");
        Assert.Equal("转移当日营业额最高不得超过百分之百", Env.Messages.Last());
        Env.Get<RadioButton>(form, "radbtnTotal").Checked = true;
        Env.Get<TextBox>(form, "txtTotalValue").Text = "";
        Env.Call(form, "btnSave_Click");
        Assert.Equal("请设置转移当日营业额的最高金额", Env.Messages.Last());
        Assert.False(CommonMethod.SaveSettings);
        form.Close();
    }

    [Fact]
    public void ConnectionDialogNeedsBothServers()
    {
        FrmConnectionSetting form = Env.Show(new FrmConnectionSetting());
        // Clearing only the backup server blocks the save, so the backup connection string keeps
        // the value Reset set.
        Env.Get<ComboBox>(form, "comboxBackupServiceName").Text = "";
        Env.Call(form, "btnSave_Click");
        Assert.Equal("对外数据库服务器不允许为空", Env.Messages.Last());
        Assert.Equal(Env.Backup, CommonMethod.BackupSqlConnection);
        form.Close();
    }

    [Fact]
    public void BillQueryExcludesListedMethodsAndReadsTheHistoryTable()
    {
        GetTransferBills bills = new GetTransferBills();
        // The fifth argument lists methods to exclude; two ids are passed as one string joined by
        // ','.
        Assert.Equal("A002,A004", Nos(bills.GetOriginalSqlBills(Env.Day, "", 0, 99999, "1")));
        Assert.Equal("A004", Nos(bills.GetOriginalSqlBills(Env.Day, "", 0, 99999, "1','2")));
        // The previous day's bill is only in the history table; FirstTransferDate returns the
        // earliest bill day across both tables.
        Assert.Equal("H001", Nos(bills.GetOriginalSqlBills(Env.Day.AddDays(-1), "", 0, 99999, "")));
        Assert.Equal("2026-12-19", GetTransferBills.FirstTransferDate());
        // Adding a cash payment line to A002 drops it under exclusion "1", so a bill with any
        // payment by an excluded method is left out.
        SqlHelper.ExecuteNonQueryText(Env.Original, "INSERT INTO Meal_PaymentList VALUES ('22222222-0000-0000-0000-000000000005', '11111111-0000-0000-0000-000000000002', 1, 10.00)");
        Assert.Equal("A004", Nos(bills.GetOriginalSqlBills(Env.Day, "", 0, 99999, "1")));
        SqlHelper.ExecuteNonQueryText(Env.Original, "DELETE FROM Meal_Bills");
        SqlHelper.ExecuteNonQueryText(Env.Original, "DELETE FROM Meal_History_Bills");
        // With both tables empty, FirstTransferDate falls back to today.
        Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), GetTransferBills.FirstTransferDate());
    }

    [Fact]
    public void AutoTransferSignalsAndCopiesNothingWhenTheStoredDayIsUnreadable()
    {
        // An unreadable stored day still signals completion, so a waiting caller is released, and
        // nothing is copied.
        CommonMethod.GetTransferData = "no day";
        AutoResetEvent done = new AutoResetEvent(false);
        TransferProcess.TransferDataProcess(done);
        Assert.True(done.WaitOne(0));
        Assert.Equal(0L, Convert.ToInt64(SqlHelper.ExecuteScalar(Env.Backup, "SELECT COUNT(*) FROM Meal_Bills")));
    }

    [Fact]
    public void TransferOfATypedTableThrowsOnAnIdThatIsNoGuid()
    {
        // A typed row whose Id is not a GUID makes the transfer throw FormatException rather than
        // skip the row.
        ImportDataSet.BillsDataTableDataTable table = new ImportDataSet.BillsDataTableDataTable();
        ImportDataSet.BillsDataTableRow row = table.NewBillsDataTableRow();
        row.Id = "A001";
        row.No = "A001";
        row.PayAmount = "100";
        row.PayDatetime = Env.Day;
        table.AddBillsDataTableRow(row);
        Assert.Throws<FormatException>(() => TransferProcess.TransferDataProcess(table));
    }

    [Fact]
    public void ImportMapsPaymentMethodsByNameSkipsCopiedBillsAndIgnoresUnknownOnes()
    {
        BillTransfer transfer = Transfer();
        // Importing the same bill twice and an unknown id leaves one bill; its payment is mapped
        // by name to backup id 5, and the backup still has one payment method row.
        transfer.ImportABill(new Guid("11111111-0000-0000-0000-000000000001"));
        transfer.ImportABill(new Guid("11111111-0000-0000-0000-000000000001"));
        transfer.ImportABill(Guid.NewGuid());
        Assert.Equal(1L, Convert.ToInt64(SqlHelper.ExecuteScalar(Env.Backup, "SELECT COUNT(*) FROM Meal_Bills")));
        Assert.Equal("5", SqlHelper.ExecuteScalar(Env.Backup, "SELECT PaymentMethodId FROM Meal_PaymentList").ToString());
        Assert.Equal(1L, Convert.ToInt64(SqlHelper.ExecuteScalar(Env.Backup, "SELECT COUNT(*) FROM PaymentMethods")));
    }

    [Fact]
    public void HistoryBillsGetTheirDaysSerialAndDeleteKeepsOtherDays()
    {
        BillTransfer transfer = Transfer();
        transfer.ImportABill(new Guid("11111111-0000-0000-0000-000000000001"));
        // Bill ...0009 is the previous day's history bill; its balance serial uses its own day, so
        // it is the lowest serial, and deleting the current day leaves it and its payment line.
        transfer.ImportABill(new Guid("11111111-0000-0000-0000-000000000009"));
        Assert.Equal("2026121900001", SqlHelper.ExecuteScalar(Env.Backup, "SELECT MIN(SerialNo) FROM Meal_BalanceSerialNo").ToString());
        transfer.DeleteBusinessOneDay(Env.Day);
        Assert.Equal(1L, Convert.ToInt64(SqlHelper.ExecuteScalar(Env.Backup, "SELECT COUNT(*) FROM Meal_PaymentList")));
        Assert.Equal("H001", Nos(new GetTransferBills().GetBackupBills(Env.Day.AddDays(-1))));
    }

    [Fact]
    public void ManualTransferWithNothingTickedCopiesNothingAndSearchRefusesAWordAsAmount()
    {
        FrmManualOperation form = Env.Show(new FrmManualOperation());
        // A word in the amount box is refused on search; transferring with nothing ticked still
        // reports success and copies nothing.
        Env.Get<TextBox>(form, "txtPayAmountLow").Text = "abc";
        Env.Call(form, "btnSearch_Click");
        Assert.Equal("结账金额只能为数字", Env.Messages.Last());
        Env.Call(form, "btnManualTranfer_Click");
        Assert.Equal("数据转移成功", Env.Messages.Last());
        Assert.Equal(0L, Convert.ToInt64(SqlHelper.ExecuteScalar(Env.Backup, "SELECT COUNT(*) FROM Meal_Bills")));
        form.Close();
    }
}
