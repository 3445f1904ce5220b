/*
 * Keeps the program's settings in an INI file named TransferDataSettings.ini in the startup
 * folder, through static properties that each read or write the key "Value" in an INI section of
 * their own via OperateINI. Getters turn any read or conversion failure into a default: false, 0,
 * "" or an empty list. Setters log a failure and swallow it. The file itself is created by
 * CreateINIFile. MD5Encryption gives ManageClass the lowercase hex digest that it compares with
 * the stored serial number. Other classes, such as TransferProcess and ManageClass, read these
 * properties on demand, so each access goes back to the file instead of a cached copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace TransferData
{
    /// <summary>
    /// 公共方法
    /// </summary>
    public static class CommonMethod
    {
        /// <summary>
        /// 转移配置文件路径
        /// </summary>
        public static string mFilePath = Application.StartupPath + "\\TransferDataSettings.ini";

        /// <summary>
        /// 是否记住配置
        /// </summary>
        public static bool SaveSettings
        {
            // Reads the "SaveSettings" section with "" as the default. A missing key therefore
            // comes back as an empty string rather than null.
            get
            {
                try
                {
                    // Convert.ToBoolean accepts "True" or "False", ignoring case and surrounding
                    // whitespace. An empty or other string throws FormatException.
                    return Convert.ToBoolean(OperateINI.INIGetStringValue(mFilePath, "SaveSettings", "Value", ""));
                }
                catch
                {
                    // A missing key, an unparsable value and a failed read all end here. Callers
                    // therefore cannot tell an absent setting from an explicit False.
                    return false;
                }
            }
            set
            {
                try
                {
                    // bool.ToString writes "True" or "False", which the getter parses back
                    // exactly.
                    OperateINI.INIWriteValue(mFilePath, "SaveSettings", "Value", value.ToString());
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged and the exception is not rethrown. The
                    // caller gets no sign that the value was not saved.
                    Logs.Write(ex.Message);
                }
            }
        }

        /// <summary>
        /// 源数据库连接字符串
        /// </summary>
        public static string OriginalSqlConnection
        {
            get
            {
                try
                {
                    // The text is returned unchanged, with no validation. TransferProcess passes
                    // it as the source connection string to BillTransfer.
                    return OperateINI.INIGetStringValue(mFilePath, "OriginalSqlConnection", "Value", "");
                }
                catch
                {
                    return "";
                }
            }
            set
            {
                try
                {
                    OperateINI.INIWriteValue(mFilePath, "OriginalSqlConnection", "Value", value);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }
        /// <summary>
        /// 目标数据库连接字符串
        /// </summary>
        public static string BackupSqlConnection
        {
            get
            {
                try
                {
                    // TransferProcess assigns this value to BillTransfer as the target connection
                    // string.
                    return OperateINI.INIGetStringValue(mFilePath, "BackupSqlConnection", "Value", "");
                }
                catch
                {
                    return "";
                }
            }
            set
            {
                try
                {
                    OperateINI.INIWriteValue(mFilePath, "BackupSqlConnection", "Value", value);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }
        /// <summary>
        /// 有交易前开始
        /// </summary>
        public static string FristTimeBegin
        {
            get
            {
                try
                {
                    // Kept as raw text with no date or time parsing here. Any format rules belong
                    // to the code that reads it.
                    return OperateINI.INIGetStringValue(mFilePath, "FristTimeBegin", "Value", "");
                }
                catch
                {
                    return "";
                }
            }
            set
            {
                try
                {
                    OperateINI.INIWriteValue(mFilePath, "FristTimeBegin", "Value", value);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }
        /// <summary>
        /// 交易没开始前结束
        /// </summary>
        public static string FristTimeEnd
        {
            get
            {
                try
                {
                    // The value is independent of FristTimeBegin. Nothing here checks that the two
                    // form a valid range.
                    return OperateINI.INIGetStringValue(mFilePath, "FristTimeEnd", "Value", "");
                }
                catch
                {
                    return "";
                }
            }
            set
            {
                try
                {
                    OperateINI.INIWriteValue(mFilePath, "FristTimeEnd", "Value", value);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }

        /// <summary>
        /// 转移中的当日数据
        /// </summary>
        public static bool IsTransferTodayData
        {
            get
            {
                try
                {
                    // Same pattern as SaveSettings: anything other than a parsable boolean reads
                    // as false.
                    return Convert.ToBoolean(OperateINI.INIGetStringValue(mFilePath, "IsTransferTodayData", "Value", ""));
                }
                catch
                {
                    return false;
                }
            }
            set
            {
                try
                {
                    OperateINI.INIWriteValue(mFilePath, "IsTransferTodayData", "Value", value.ToString());
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }

        /// <summary>
        /// 转移交易日期
        /// </summary>
        public static string TransferTodaysData
        {
            get
            {
                try
                {
                    // Uses the section "TransferTodaysData", which is separate from the
                    // "TransferData" section behind GetTransferData. The two values never
                    // overwrite each other.
                    return OperateINI.INIGetStringValue(mFilePath, "TransferTodaysData", "Value", "");
                }
                catch
                {
                    return "";
                }
            }
            set
            {
                try
                {
                    OperateINI.INIWriteValue(mFilePath, "TransferTodaysData", "Value", value);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }
        /// <summary>
        /// 过滤发票条件
        /// </summary>
        public static bool FiltrationInvoice
        {
            get
            {
                try
                {
                    return Convert.ToBoolean(OperateINI.INIGetStringValue(mFilePath, "FiltrationInvoice", "Value", ""));
                }
                catch
                {
                    return false;
                }
            }
            set
            {
                try
                {
                    OperateINI.INIWriteValue(mFilePath, "FiltrationInvoice", "Value", value.ToString());
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }
        /// <summary>
        /// 转移数据有过滤条件
        /// </summary>
        public static bool IsOpenIntervalFilter
        {
            get
            {
                try
                {
                    // Follows the boolean pattern: an absent or unparsable value reads as false.
                    return Convert.ToBoolean(OperateINI.INIGetStringValue(mFilePath, "IsOpenIntervalFilter", "Value", ""));
                }
                catch
                {
                    return false;
                }
            }
            set
            {
                try
                {
                    OperateINI.INIWriteValue(mFilePath, "IsOpenIntervalFilter", "Value", value.ToString());
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }
        /// <summary>
        /// 过滤金额区间
        /// </summary>
        public static int PayAmountLow
        {
            get
            {
                try
                {
                    // Convert.ToInt32 parses only whole numbers in int range. For example, "150"
                    // gives 150, while "", "12.5" or "99999999999" throws. Each of those failures
                    // reads as 0.
                    return Convert.ToInt32(OperateINI.INIGetStringValue(mFilePath, "PayAmountLow", "Value", ""));
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                try
                {
                    OperateINI.INIWriteValue(mFilePath, "PayAmountLow", "Value", value.ToString());
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }
        /// <summary>
        /// 过滤金额区间
        /// </summary>
        public static int PayAmountHigh
        {
            get
            {
                try
                {
                    // Stored independently of PayAmountLow. Nothing here ensures Low is not
                    // greater than High.
                    return Convert.ToInt32(OperateINI.INIGetStringValue(mFilePath, "PayAmountHigh", "Value", ""));
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                try
                {
                    OperateINI.INIWriteValue(mFilePath, "PayAmountHigh", "Value", value.ToString());
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }

        /// <summary>
        /// 限制设置的方式
        /// </summary>
        public static int LimitationSettingType
        {
            get
            {
                try
                {
                    // The int is stored and returned as is. What each number means is decided by
                    // the code that uses it.
                    return Convert.ToInt32(OperateINI.INIGetStringValue(mFilePath, "LimitationSettingType", "Value", ""));
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                try
                {
                    OperateINI.INIWriteValue(mFilePath, "LimitationSettingType", "Value", value.ToString());
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }
        /// <summary>
        /// 交易量百分比
        /// </summary>
        public static int PercentageValue
        {
            get
            {
                try
                {
                    // Not clamped to a range here, so "150" reads back as 150.
                    return Convert.ToInt32(OperateINI.INIGetStringValue(mFilePath, "PercentageValue", "Value", ""));
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                try
                {
                    OperateINI.INIWriteValue(mFilePath, "PercentageValue", "Value", value.ToString());
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }
        /// <summary>
        /// 交易总量
        /// </summary>
        public static int TotalValue
        {
            get
            {
                try
                {
                    // Same int pattern: an empty or non-numeric value gives 0.
                    return Convert.ToInt32(OperateINI.INIGetStringValue(mFilePath, "TotalValue", "Value", ""));
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                try
                {
                    OperateINI.INIWriteValue(mFilePath, "TotalValue", "Value", value.ToString());
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }

        /// <summary>
        /// 支付方式列表
        /// </summary>
        public static List<string> PaymentMethod
        {
            get
            {
                // The list is created before the try, so the catch returns it empty, or with
                // whatever was added before the failure.
                List<string> list = new List<string>();
                try
                {
                    string mPaymentMethod = OperateINI.INIGetStringValue(mFilePath, "PaymentMethod", "Value", "");
                    // For example, "Cash,Card" splits into "Cash" and "Card". An empty value
                    // splits into a single empty string.
                    string[] mStringArray = mPaymentMethod.Split(',');
                    for (int i = 0; i < mStringArray.Length; i++)
                    { 
                        // Entries are not trimmed or filtered. " Card" keeps its space, and an
                        // empty INI value yields a list with one "" element rather than an empty
                        // list.
                        list.Add(mStringArray[i]); 
                    }
                    return list;
                }
                catch
                {
                    return list;
                }
            }
            set
            {
                try
                {
                    string payment = string.Empty;
                    // A null list throws when Count is read. The catch below logs that failure and
                    // nothing is written.
                    if (value.Count > 0)
                    {
                        for (int i = 0; i < value.Count; i++)
                        {
                            // Appends each item followed by a comma. For example, ["A","B"] builds
                            // "A,B,".
                            payment = payment + value[i] + ",";
                        }
                        // Drops the final comma, so "A,B," becomes "A,B".
                        payment = payment.Substring(0, payment.Length - 1);
                    }
                    else
                    {
                        payment = "";
                    }

                    // An item that itself contains a comma is read back as two separate entries.
                    OperateINI.INIWriteValue(mFilePath, "PaymentMethod", "Value", payment);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }
        /// <summary>
        /// 过滤方式
        /// </summary>
        public static string FiltrationMethod
        {
            get
            {
                try
                {
                    // Kept as raw text; its meaning is decided by the code that reads it.
                    return OperateINI.INIGetStringValue(mFilePath, "FiltrationMethod", "Value", "");
                }
                catch
                {
                    return "";
                }
            }
            set
            {
                try
                {
                    OperateINI.INIWriteValue(mFilePath, "FiltrationMethod", "Value", value);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }

        /// <summary>
        /// 需要转移数据日期
        /// </summary>
        public static string GetTransferData
        {
            get
            {
                try
                {
                    // The section is "TransferData", not the property name. Any other code that
                    // reads the file directly must use that section.
                    return OperateINI.INIGetStringValue(mFilePath, "TransferData", "Value", "");
                }
                catch
                {
                    // The fallback date is used only when the read throws. An empty stored value
                    // still returns "", and in that case TransferProcess's date conversion fails.
                    return TransferData.GetTransferBills.FirstTransferDate();
                }
            }
            set
            {
                try
                {
                    OperateINI.INIWriteValue(mFilePath, "TransferData", "Value", value);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }

        /// <summary>
        /// 客户注册码
        /// </summary>
        public static string ProgramSerialNo
        {
            get
            {
                try
                {
                    // ManageClass.IniManageClass loads this value and checks it against the MD5 of
                    // the drive serial number.
                    return OperateINI.INIGetStringValue(mFilePath, "ProgramSerialNo", "Value", "");
                }
                catch
                {
                    return "";
                }
            }
            set
            {
                try
                {
                    OperateINI.INIWriteValue(mFilePath, "ProgramSerialNo", "Value", value);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }
        /// <summary>
        /// 客户密码
        /// </summary>
        public static string Password
        {
            get
            {
                try
                {
                    // The value is returned exactly as it was written; no hashing or
                    // transformation happens in this class.
                    return OperateINI.INIGetStringValue(mFilePath, "Password", "Value", "");
                }
                catch
                {
                    return "";
                }
            }
            set
            {
                try
                {
                    OperateINI.INIWriteValue(mFilePath, "Password", "Value", value);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }

        /// <summary>
        /// 密码提示
        /// </summary>
        public static string PasswordReminder
        {
            get
            {
                try
                {
                    return OperateINI.INIGetStringValue(mFilePath, "PasswordReminder", "Value", "");
                }
                catch
                {
                    return "";
                }
            }
            set
            {
                try
                {
                    OperateINI.INIWriteValue(mFilePath, "PasswordReminder", "Value", value);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex.Message);
                }
            }
        }

        /// <summary>
        /// 创建INI配置文件
        /// </summary>
        public static void CreateINIFile()
        {
            // Creates the file only when it is absent, so existing settings are never truncated.
            if (File.Exists(mFilePath) != true)
            {
                FileStream dfs = File.Create(mFilePath);
                // Closes the stream at once so the file handle is not held open for the later INI
                // reads and writes.
                dfs.Close();
            }
        }
        /// <summary>
        /// 原文MD5加密方法  
        /// </summary>
        /// <param name="mPlainText"></param>
        /// <returns></returns>
        public static string MD5Encryption(string mPlainText)
        {
            // The text is encoded with Encoding.Default, which on .NET Framework is the system
            // ANSI code page. Non-ASCII input can therefore hash differently on machines with
            // different code pages. Null input throws, since no null check is made.
            string strResult = string.Empty;
            // 创建MD5对象 
            MD5 md5 = MD5.Create();
            // 计算文本字符串的MD5Hash值 
            byte[] bResult = md5.ComputeHash(Encoding.Default.GetBytes(mPlainText));
            // 创建字符创缓冲区 
            StringBuilder stringBuilder = new StringBuilder();
            // 遍历每个字节 
            for (int i = 0; i < bResult.Length; i++)
            {
                // 以两位小写十六进制格式输出
                stringBuilder.Append(bResult[i].ToString("x2"));
            }
            // The 16-byte hash becomes 32 lowercase hex characters, two per byte from "x2".
            // Callers comparing against it must match that case.
            strResult = stringBuilder.ToString();
            return strResult;
        }
    }
}
