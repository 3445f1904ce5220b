/*
 * Holds registration state in static fields. It decides whether the program is registered by
 * comparing the stored serial with the lowercase MD5 hex of the C: drive's volume serial number,
 * read through WMI. IniManageClass fills the fields and runs the check. WriteSerialno saves
 * SerialNo back to the INI file.
 */
using System.Management;

namespace TransferData
{
    /// <summary>
    /// 共通数据类
    /// </summary>
    public static class ManageClass
    {
        #region 共通数据声明
        /// <summary>
        /// 计算机主板ID
        /// </summary>
        public static string MainBoardNo = string.Empty;
        /// <summary>
        /// 程序注册序列号
        /// </summary>
        public static string SerialNo = string.Empty;
        /// <summary>
        /// 注册通过标识
        /// </summary>
        public static bool IsRegisterOk = false;
        #endregion

        /// <summary>
        /// 初始化管理类
        /// </summary>
        public static void IniManageClass()
        {
            MainBoardNo = GetMainBoardSerialno();
            SerialNo = CommonMethod.ProgramSerialNo;
            // With no stored serial the check is skipped, and IsRegisterOk keeps its current
            // value.
            if (SerialNo != string.Empty)
            {
                CheckSerialno();
            }
        }

        /// <summary>
        /// 获取硬盘卷标号
        /// </summary>
        /// <returns></returns>
        public static string GetMainBoardSerialno()
        {
            ManagementObject mo = new ManagementObject("win32_logicaldisk.deviceid=\"c:\"");
            string mainboard = (string)mo.GetPropertyValue("VolumeSerialNumber");
            //上面的语句得到的结果即为磁盘卷标号  
            return mainboard;
        }

        /// <summary>
        /// 检查注册码
        /// </summary>
        public static void CheckSerialno()
        {
            string result = CommonMethod.MD5Encryption(MainBoardNo);
            // The comparison is ordinal and case-sensitive, so the serial must be lowercase hex. A
            // mismatch leaves IsRegisterOk unchanged rather than setting it to false.
            if (SerialNo == result)
            {
                IsRegisterOk = true;
            }
        }

        /// <summary>
        /// 保存序列码
        /// </summary>
        public static void WriteSerialno()
        {
            CommonMethod.ProgramSerialNo = SerialNo;
            // Also sets SaveSettings to true, which marks settings as remembered.
            CommonMethod.SaveSettings = true;
        }
    }
}
