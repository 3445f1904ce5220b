/*
 * Writes any object to the log4net logger named Main at Debug level; the private switch is always
 * true in this code, so every call logs.
 */
using System;
using log4net;

namespace TransferData
{
    /// <summary>
    /// 静态方法类
    /// </summary>
    public class Logs
    {
        private static bool IsWritelog = true;
        //读取log4net配置文件提供配置信息
        private static ILog log = LogManager.GetLogger("Main");

        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="Message"></param>
        public static void Write(object Message)
        {
            try
            {
                if (IsWritelog == true)
                {
                    log.Debug(Message);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
