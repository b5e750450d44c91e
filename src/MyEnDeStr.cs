/*
 * Encrypts and decrypts strings through DESEncrypt, always passing the same fixed key string in
 * both directions.
 */
namespace CutControl
{
	/// <summary>
	/// MyEnDeStr 的摘要说明。
	/// </summary>
	public class MyEnDeStr
	{
		public static string DecryptDES(string decryptString)
		{
			return DESEncrypt.Decrypt(decryptString,"CHANGEME");
		}
		public static string EncryptDES(string encryptString)
		{
			return DESEncrypt.Encrypt(encryptString,"CHANGEME");
		}
		public MyEnDeStr()
		{
		}
	}
}
