/*
 * Shared test set-up: a fresh INI file pointing at the SQL Server stand-in on this machine, the POS
 * databases reloaded from stubs/schema.sql, form handlers called by name, and message boxes closed
 * (with OK) as soon as they open, their text kept in Messages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TransferData;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Reset puts every test at the same starting point: a new settings file path, both connection
/// strings, the stored transfer day as yyyy-MM-dd text, an empty message list, and databases
/// rebuilt by feeding the SQL script to mysql. One timer, created on the first Reset and reused
/// after that, checks every 50 ms for open message-box forms, records their text and closes them
/// with OK, so a handler that shows a box does not block the test. Call, Get and Show use
/// reflection to reach private handlers, controls and forms.
/// </summary>
static class Env
{
    public const string Original = "Data Source=127.0.0.1,1433;User ID=transfer;Password=transfer;Initial Catalog=sunrise5";
    public const string Backup = "Data Source=127.0.0.1,1433;User ID=transfer;Password=transfer;Initial Catalog=sunrise5Im";
    public static readonly DateTime Day = new DateTime(2026, 12, 20);
    public static readonly List<string> Messages = new List<string>();
    /// <summary>
    /// Includes non-public members, so private handlers and fields are found as well as public
    /// ones.
    /// </summary>
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    static Timer closer;

    public static void Reset()
    {
        CommonMethod.mFilePath = Path.GetTempFileName();
        CommonMethod.OriginalSqlConnection = Original;
        CommonMethod.BackupSqlConnection = Backup;
        CommonMethod.GetTransferData = Day.ToString("yyyy-MM-dd");
        Messages.Clear();
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "stubs", "schema.sql"))) dir = Path.GetDirectoryName(dir);
        Process p = Process.Start(new ProcessStartInfo("bash", "-c \"mysql --default-character-set=utf8mb4 < stubs/schema.sql\"") { WorkingDirectory = dir, UseShellExecute = false });
        p.WaitForExit();
        // A failed reload stops the test here instead of letting it run against the previous
        // test's rows.
        if (p.ExitCode != 0) throw new Exception("schema.sql failed");
        // The timer is static and created once, so later Resets do not stack up extra closers.
        if (closer == null)
        {
            closer = new Timer { Interval = 50 };
            closer.Tick += delegate
            {
                // The list is copied first because closing a form changes OpenForms while it is
                // being walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        Messages.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
                        f.DialogResult = DialogResult.OK;
                    }
            };
            closer.Start();
        }
    }

    public static void Call(object target, string handler)
    {
        // The handler gets a null sender and empty EventArgs, so only handlers that ignore both
        // can be driven this way.
        target.GetType().GetMethod(handler, Any).Invoke(target, new object[] { null, EventArgs.Empty });
    }

    public static T Get<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, Any).GetValue(target);
    }

    public static T Show<T>(T form) where T : Form
    {
        form.Show();
        // Handles pending messages so that work queued by showing the form is finished before the
        // test reads its controls.
        Application.DoEvents();
        return form;
    }
}
