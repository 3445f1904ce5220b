/*
 * Sends messages to the log4net logger named "Main" at Debug level, behind a static on/off flag.
 * The settings setters and TransferProcess report their failures here.
 */
using System;
using log4net;
using System.Windows.Forms;

namespace TransferData
{
    public class Logs
    {
        #region
        /// <summary>
        /// 是否采用Writelog
        /// </summary>
        private static bool IsWritelog = true;
        private static ILog log = LogManager.GetLogger("Main");
        #endregion
        #region
        /// <summary>
        /// 写入日志
        /// </summary>
        /// <param name="Message">message</param>
        public static void Write(object Message)
        {
            try
            {
                // When IsWritelog is false, messages are dropped without any output.
                if (IsWritelog)
                {
                    log.Debug(Message);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
