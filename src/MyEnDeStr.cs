namespace CutControl
{
	/// <summary>
	/// MyEnDeStr 的摘要说明。
	/// </summary>
	public class MyEnDeStr
	{
		public static string DecryptDES(string decryptString)
		{
			return EnDeStr.DecryptDES(decryptString,"CHANGEME");
		}
		public static string EncryptDES(string encryptString)
		{
			return EnDeStr.EncryptDES(encryptString,"CHANGEME");
		}
		public MyEnDeStr()
		{
		}
	}
}
