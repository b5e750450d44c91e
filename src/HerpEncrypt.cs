using System.IO;
using System.Text;

namespace CutControl
{
    /// <summary>
    /// Encrypts and decrypts the licence request (.licc/.liccT) and key (.lick/.lickT) files:
    /// the whole text of srcFile goes through MyEnDeStr (DES, hex text) into dstFile.
    /// </summary>
    public static class HerpEncrypt
    {
        public static void Encrypt(string srcFile, string dstFile)
        {
            File.WriteAllText(dstFile, MyEnDeStr.EncryptDES(File.ReadAllText(srcFile, Encoding.Default)), Encoding.ASCII);
        }

        public static void Decrypt(string srcFile, string dstFile)
        {
            File.WriteAllText(dstFile, MyEnDeStr.DecryptDES(File.ReadAllText(srcFile, Encoding.ASCII).Trim()), Encoding.Default);
        }
    }
}
