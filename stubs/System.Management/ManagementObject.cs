/*
 * Stand-in for System.Management (WMI), which Mono leaves unimplemented. It holds only what the
 * program calls: ManagementObject(path) and GetPropertyValue("VolumeSerialNumber") for a
 * win32_logicaldisk. The logical disk C: is taken to be this machine's root filesystem, and its
 * serial number is that filesystem's id as `stat -f` reports it, so it is read from the machine,
 * never fixed.
 */
using System.Diagnostics;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly string mPath;

        public ManagementObject(string path)
        {
            mPath = path;
        }

        public object GetPropertyValue(string propertyName)
        {
            if (!mPath.ToLowerInvariant().StartsWith("win32_logicaldisk") || propertyName != "VolumeSerialNumber")
            {
                throw new NotSupportedException("Not found: " + mPath + " " + propertyName);
            }
            ProcessStartInfo info = new ProcessStartInfo("stat", "-f -c %i /");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                string fsid = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                // A volume serial number is eight hex digits, as Windows shows it.
                fsid = fsid.PadLeft(8, '0');
                return fsid.Substring(fsid.Length - 8).ToUpperInvariant();
            }
        }
    }
}
