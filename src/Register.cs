/*
 * Checks product and licence codes as DSA signatures under two embedded public keys, derives a
 * serial number from an identifier string, and stores or compares MD5 password hashes in a fixed
 * subkey under the current user's SOFTWARE key. SrialNumber caches its value on first read and
 * computes it from cpuDiskId, which stays empty until GetCPUID sets it. GetCPUID must therefore
 * run before that first read, or the serial is computed from an empty identifier and kept.
 * verifyPassword and changePassword mix the serial into the hash, so a stored password matches
 * only under the same serial.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Management;
using System.Windows.Forms;

namespace CutControl
{
   public class Register
    {
        private const string publicKey = "<DSAKeyValue><P>nc2ysrMqt/mLSIpCaIdrHbaNYIdie9WcabWXzsPsSWbKn/AqWCt75h5e23oqCbQIj6UITG3DefrUC5yLLFSVx0qa5xDbzOioth1jnPY7eCwGXScnOuT4F8A/RH+n1nCEB7ik1pB4NFXSg4WLCFAHSZcMrImjG+ChoVKI7fhwJqM=</P><Q>saKwcI+1CDklJPHIyqH1+O0cTu8=</Q><G>BY7GCqxcuC8xlGa+WvbOB9Rvw3jwV/8X+QNGLeBpCpXf66swxhOiN6pjvdijEgwCSPC2SmW7IKbb9BumI8DUqLKY/t9oOH1xRTmNbAKW8aT3TBWwu78bO8MAYMEaoywXKzQjcbMBZYFSgMVv6QZpMjovzcB0CrItvHfNbFBOJko=</G><Y>F7M5JupZamdNxmWxa8BNQKbhN4yHIhNmTdw5efoY6ABOuV093vbEw+SUSyCehy3IQWImQfYCgsheMi8KXq2tUkO5DpEOlSU7x/arO7V/1jZ5xFwJ/XtDZksh1lFGKQ+kE5Xxw7nvNvS1zIXfjbrF7Scg5a7KIIlOpTKTnIFgw7Y=</Y><J>42tG+NOfAb3U1PVD/nd/bXTmazWlK2pj87gZvd1Pln1WHlwgf/j6eY1nhiF6BiIglBKxburUclg8APtUe9QhPYdeMePOD8zt170MKHLY1KAiZtiNBa4PgISvwNTK5gUD1FaGYSYOiKDZs4N+</J><Seed>QXDSOprLl7f6Us4x6U9PFFc2P18=</Seed><PgenCounter>7A==</PgenCounter></DSAKeyValue>";
        private const string publicLicenceKey = "<DSAKeyValue><P>24MhMur49ChPi/CLPx9k5jL1I1P8gjYKmZo5PW/eegN8doXGYOK7GMzfBwSxLahLQsyoTjGvpDVKW8yO8hRGzw==</P><Q>yOSlbKOiXoGphC83KL7eDYWd3RM=</Q><G>CLKD60HGKN0RsBXUULN0zdmYglzbFikApDo5WT8i0kDVpwDHTtO4nJIxzzkzBh/ogMHgHInQcV74dtG5cqkt5Q==</G><Y>yH5U4XKRwyFn8IUv3Eyq1W5hZvryMCOPAmAglPdkW7ZBLb7Tn2MCMSdzDH6nymPfvRH1Ds9KEH0tKLW0NWWl0Q==</Y><J>AAAAARe5+Vs2u2EEGej0pf+xRbzrGwz4IVE1FZmTwf35Rud29gvpMJ6GxdkKn526</J><Seed>nHAtmvL8dgJECYMIcVhCbfBsWQU=</Seed><PgenCounter>AsE=</PgenCounter></DSAKeyValue>";
        /// <summary>
        /// 512 is only the initial key size, because the constructor's FromXmlString replaces each
        /// key with its embedded public key.
        /// </summary>
        DSACryptoServiceProvider dsaClient = new DSACryptoServiceProvider(512);
        DSACryptoServiceProvider dsaLicenceClient = new DSACryptoServiceProvider(512);
        string srialNumber = ""; //系列号
        string cpuDiskId = "";
        public Register()
        {
		
        	dsaClient.FromXmlString(Register.publicKey);
            dsaLicenceClient.FromXmlString(Register.publicLicenceKey);
        }

        /// <summary>
        /// 注册码校验
        /// </summary>
        /// <param name="licenceKey"></param>
        /// <param name="srialNumber"></param>
        /// <returns></returns>
        public bool verifyLicenceCode(string licenceKey, string srialNumber)
        {
            try
            {
                // Invalid Base64 or a malformed signature throws, and the catch below turns that
                // into false rather than letting the exception escape.
                byte[] keyFileByte = Convert.FromBase64String(licenceKey);
                // The serial is encoded as ASCII, so the signature must cover exactly those bytes;
                // any non-ASCII character would be encoded as '?'.
                bool bVerify = dsaLicenceClient.VerifyData(System.Text.Encoding.ASCII.GetBytes(srialNumber), keyFileByte);
                return bVerify;
            }
            catch (Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// Works the same way as verifyLicenceCode but checks against the product public key
        /// instead of the licence key.
        /// </summary>
        public bool verifyCode(string productKey, string srialNumber)
        {
            try
            {
                byte[] keyFileByte = Convert.FromBase64String(productKey);
                bool bVerify = dsaClient.VerifyData(System.Text.Encoding.ASCII.GetBytes(srialNumber), keyFileByte);
                return bVerify;
            }
            catch (Exception)
            {
            }
            return false;
        }

        public bool verifyLisence(string idname, string password)
        {
            try
            {
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] bt = md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(password));
                // Produces the stored format: the MD5 of the ASCII password as 32 uppercase hex
                // digits with the dashes removed.
                String xuliehao = BitConverter.ToString(bt).Replace("-", "");
                RegistryKey reg = Registry.CurrentUser.OpenSubKey("SOFTWARE");
                // If the subkey is missing, OpenSubKey returns null and the next line throws
                // NullReferenceException, which the catch turns into false.
                RegistryKey SoftWareReg_ = reg.OpenSubKey("Evnonex");
                // An absent value defaults to the empty string, which can never equal a
                // 32-character hash.
                bool vb = SoftWareReg_.GetValue(idname, "").ToString().Equals(xuliehao);
                return vb;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool verifyPassword(string user, string password)
        {
            try
            {
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                // Hashes user, password and serial concatenated together, so the same password
                // gives different hashes for different users or serials. changePassword writes
                // exactly this form.
                byte[] bt = md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(user+password+SrialNumber));
                String xuliehao = BitConverter.ToString(bt).Replace("-", "");
                RegistryKey reg = Registry.CurrentUser.OpenSubKey("SOFTWARE");
                RegistryKey SoftWareReg_ = reg.OpenSubKey("Evnonex");
                bool vb = SoftWareReg_.GetValue(user, "").ToString().Equals(xuliehao);
                return vb;
            }
            catch (Exception)
            {
                return false;
            }

        }
        public bool changePassword(string user, string password)
        {
            try
            {
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] bt = md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(user + password + SrialNumber));
                String xuliehao = BitConverter.ToString(bt).Replace("-", "");
                // Opens both keys writable so that SetValue can create or overwrite the user's
                // value. A missing subkey is not created, and that case ends in false.
                RegistryKey reg = Registry.CurrentUser.OpenSubKey("SOFTWARE",true);
                RegistryKey SoftWareReg_ = reg.OpenSubKey("Evnonex",true);
                SoftWareReg_.SetValue(user, xuliehao);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        #region

        /// <summary>
        /// 设置生成序列号所用的标识
        /// </summary>
        public void GetCPUID()
        {
            // Sets the identifier to a constant instead of reading hardware, so the derived serial
            // is the same on every machine.
            cpuDiskId = "JISONKEJI";
        }
        public string SrialNumber
        {
            get
            {
                // Computes the serial once and caches it, so later changes to cpuDiskId do not
                // alter it.
                if (srialNumber == "")
                {
                    MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                    byte[] bt = md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(cpuDiskId));
                    // Keeps 25 of the 32 hex digits, starting at index 3, which means the 4th
                    // through the 28th digit.
                    srialNumber = BitConverter.ToString(bt).Replace("-", "").Substring(3, 25);
                }
                return srialNumber;
            }
        }
        private String getCpuId()
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select ProcessorId From Win32_Processor");
            String cpuAddr = null;
            // Uses only the first processor returned; if there is no result, the method returns
            // null.
            foreach (ManagementObject mo in searcher.Get())
            {
                cpuAddr = mo["ProcessorId"].ToString().Trim();
                break;
            }
            return cpuAddr;
        }
        private String getBoardId()
        {
            String caption = null;
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select SerialNumber From Win32_BIOS");
                foreach (ManagementObject mo in searcher.Get())
                {
                    caption = mo["SerialNumber"].ToString().Trim().Replace("-", "");
                    break;
                }
            }
            catch (Exception exp)
            {
                // A WMI failure, or a null serial that makes ToString throw, is shown in a message
                // box and reported as an empty string.
                MessageBox.Show(exp.Message);
                return "";
            }
            return caption;
        }
        public String getMACAddress()
        {
            String mac = null;
            // Skips adapters that have no MAC address or whose manufacturer is Microsoft, then
            // takes the first match with the colons removed; if nothing matches, the method
            // returns null.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT MACAddress FROM Win32_NetworkAdapter WHERE ((MACAddress Is Not NULL) AND (Manufacturer <> 'Microsoft'))");
            foreach (ManagementObject mo in searcher.Get())
            {
                mac = mo["MACAddress"].ToString().Trim().Replace(":", "");
                break;
            }
            return mac;
        }
        #endregion
    }
}
