/*
 * Start of the program: registration check, first-run settings, the timed automatic transfer and
 * the tray menu that opens the settings, manual transfer and registration screens.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace TransferData
{
    static class Program
    {
        /// <summary>
        /// Both timers share this event so only one transfer runs at a time. It starts signaled, so
        /// the first WaitOne passes at once. The today timer sets it again in finally, while the
        /// daily timer hands it to TransferDataProcess instead of setting it here.
        /// </summary>
        static AutoResetEvent mAutoEvent = new AutoResetEvent(true);
        /// <summary>
        /// The timers are held in static fields, so they stay referenced while Application.Run
        /// idles.
        /// </summary>
        static System.Threading.Timer mTimer = null;
        static System.Threading.Timer mTodayTimer = null;

        [STAThread]
        static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CommonMethod.CreateINIFile();
            ManageClass.IniManageClass();
            // Registration is checked again after the dialog closes. If it still fails, Main
            // returns before any timer or tray icon exists.
            if (!ManageClass.IsRegisterOk)
            {
                new FrmRegist().ShowDialog();
                if (!ManageClass.IsRegisterOk)
                    return;
            }
            // On first use both dialogs must close with OK, in this order. Cancelling either one
            // exits the program.
            if (!CommonMethod.SaveSettings)
            {
                if (new FrmConnectionSetting { IsFrist = true }.ShowDialog() != DialogResult.OK)
                    return;
                if (new FrmMain { IsFrist = true }.ShowDialog() != DialogResult.OK)
                    return;
            }
            StartAutoTransfer();

            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("设置", Properties.Resources.setting_32px_1160206_easyicon_net, delegate
            {
                // Only an OK from settings rebuilds the timers, so new times take effect without a
                // restart.
                if (new FrmMain().ShowDialog() == DialogResult.OK)
                    StartAutoTransfer();
            });
            menu.Items.Add("手动转移", Properties.Resources.Right_Round_32px_1190967_easyicon_net, delegate { new FrmManualOperation().ShowDialog(); });
            menu.Items.Add("注册", Properties.Resources.question_mark_24px_1108718_easyicon_net, delegate { new FrmRegist().ShowDialog(); });
            NotifyIcon notifyIcon = new NotifyIcon();
            menu.Items.Add("退出", Properties.Resources.Right_Round_48px_1190967_easyicon_net, delegate
            {
                notifyIcon.Visible = false;
                Application.Exit();
            });
            notifyIcon.Icon = Icon.FromHandle(Properties.Resources._20151221100343852_easyicon_net_512.GetHicon());
            notifyIcon.Text = "数据转移";
            notifyIcon.ContextMenuStrip = menu;
            notifyIcon.Visible = true;
            // Runs the message loop with no main form, so the process lives until Exit is chosen
            // from the tray menu.
            Application.Run();
        }

        /// <summary>
        /// 按设置的时间开启自动转移：每天FristTimeBegin~FristTimeEnd之间转移一次，勾选时每天TransferTodaysData转移当天数据
        /// </summary>
        static void StartAutoTransfer()
        {
            // The old timers are disposed first, so reopening settings never leaves two schedules
            // firing.
            if (mTimer != null) mTimer.Dispose();
            if (mTodayTimer != null) mTodayTimer.Dispose();
            TimeSpan begin = Convert.ToDateTime(CommonMethod.FristTimeBegin).TimeOfDay;
            TimeSpan end = Convert.ToDateTime(CommonMethod.FristTimeEnd).TimeOfDay;
            TimeSpan now = DateTime.Now.TimeOfDay;
            // Inside the begin–end window the first run starts at once; otherwise it waits for the
            // next begin time. For example, a window of 02:00–04:00 with now at 10:00 gives a due
            // time of 16 h, repeating daily.
            TimeSpan due = now >= begin && now <= end ? TimeSpan.Zero : DueAt(begin);
            mTimer = new System.Threading.Timer(delegate(object state)
            {
                // Timer callbacks run on thread-pool threads, so this blocks while the other
                // timer's transfer is still running.
                mAutoEvent.WaitOne();
                TransferProcess.TransferDataProcess(mAutoEvent);
            }, null, due, TimeSpan.FromDays(1));
            if (CommonMethod.IsTransferTodayData)
            {
                mTodayTimer = new System.Threading.Timer(delegate(object state)
                {
                    mAutoEvent.WaitOne();
                    try { TransferProcess.TransferDataProcess(DateTime.Today); }
                    finally { mAutoEvent.Set(); }
                }, null, DueAt(Convert.ToDateTime(CommonMethod.TransferTodaysData).TimeOfDay), TimeSpan.FromDays(1));
            }
        }

        static TimeSpan DueAt(TimeSpan time)
        {
            TimeSpan due = time - DateTime.Now.TimeOfDay;
            // Gives the time until the next occurrence of a time of day. For 08:00 at 10:00, the
            // difference is −2 h, plus one day gives 22 h. A time equal to now gives zero.
            return due < TimeSpan.Zero ? due + TimeSpan.FromDays(1) : due;
        }
    }
}
