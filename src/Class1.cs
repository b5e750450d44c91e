/*
 * Reads hardware identifiers through WMI and converts text to and from a string of binary digits.
 * The two converters are inverses over UTF-16 bytes. Each WMI method runs its own query, shares no
 * state with the others, and returns one property value as text.
 */
using System;
using System.Linq;
using System.Text;
using System.Management;
using System.Text.RegularExpressions;

namespace CutControl
{
    public class Class1
    {
        public static string StringToBinary(string str)
        {

            // Encoding.Unicode is UTF-16 little-endian, so each character gives two bytes and 16
            // digits. For example, "A" gives bytes 0x41 and 0x00, which become "0100000100000000".
            byte[] buffer = Encoding.Unicode.GetBytes(str);
            StringBuilder sb = new StringBuilder(buffer.Length * 8);
            foreach (byte temp in buffer)
                sb.Append(Convert.ToString(temp, 2).PadLeft(8, '0'));
            return sb.ToString();

        }
        public static string BinaryToString(string str)
        {
            // Only the first run of whole 8-digit groups is read, and each repetition of group 1
            // is one capture, in order. Text outside that run and any trailing partial group are
            // ignored. For example, "0100000100000000" gives bytes 65 and 0, which decode to "A".
            CaptureCollection cs = Regex.Match(str, "([01]{8})+").Groups[1].Captures;
            byte[] buffer = new byte[cs.Count];
            for (int i = 0; i < cs.Count; i++)
                buffer[i] = Convert.ToByte(cs[i].Value, 2);
            return Encoding.Unicode.GetString(buffer, 0, buffer.Length);

        }

        public static string WeiShu()
        {
            string w = string.Empty;
            ConnectionOptions oConn = new ConnectionOptions();

            ManagementScope oMs = new ManagementScope("\\\\localhost", oConn);

            ObjectQuery oQuery = new ObjectQuery("select AddressWidth from Win32_Processor");

            //Execute the query
            ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(oMs, oQuery);

            //Get the result
            ManagementObjectCollection oReturnCollection = oSearcher.Get();

            //Loop through the result
            foreach (ManagementObject oReturn in oReturnCollection)
            {
                // Each pass overwrites w, so with several processors the last one's width is
                // returned. With no instances the result is an empty string.
                w = oReturn["AddressWidth"].ToString();
            }
            return w;
        }

        public static string getCpu()
        {
            try
            {

                string strCpu = null;

                ManagementClass myCpu = new ManagementClass("win32_Processor");
                ManagementObjectCollection myCpuConnection = myCpu.GetInstances();

                foreach (ManagementObject myObject in myCpuConnection)
                {
                    // The break keeps only the first processor. Any exception, including one from
                    // a null value, makes the method return "Error".
                    strCpu = myObject.Properties["Processorid"].Value.ToString();
                    break;
                }

                return strCpu;

            }
            catch
            {
                return "Error";
            }
        }

        //获取C盘卷标号
        public static string GetDiskVolumeSerialNumber()
        {

            ManagementClass mClass1 = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObject disk1 = new ManagementObject("win32_logicaldisk.deviceid=\"c:\"");  // 换成想要的盘符
            // Get loads the instance so that GetPropertyValue can read it.
            disk1.Get();
            return (disk1.GetPropertyValue("VolumeSerialNumber").ToString());
        }

        //获取BIOS序列号
        public static string getBoardId()
        {
            string str = null;
            var searcher = new ManagementObjectSearcher("Select SerialNumber From Win32_BIOS");

            foreach (ManagementObject mo in searcher.Get())
            {
                // Only the first BIOS row is used, with dashes removed. The result is null when
                // there are no rows.
                str = mo["SerialNumber"].ToString().Trim().Replace("-", "");
                break;
            }

            return str;
        }

        //获取Mac地址
        public static string getMACAddress()
        {
            string str = null;
            var searcher = new ManagementObjectSearcher("SELECT MACAddress FROM Win32_NetworkAdapter WHERE ((MACAddress Is Not NULL) AND (Manufacturer <> 'Microsoft'))");

            foreach (ManagementObject mo in searcher.Get())
            {
                // Colons are removed, so "00:1A:2B" becomes "001A2B".
                str = mo["MACAddress"].ToString().Trim().Replace(":", "");
                break;
            }

            return str;
        }

    }
}
