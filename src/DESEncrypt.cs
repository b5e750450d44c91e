/*
 * Converts strings to uppercase hexadecimal DES ciphertext and back. Each parameterless overload
 * forwards to its keyed counterpart with one built-in key string. Both directions derive the
 * 8-byte key and the IV in the same way from the MD5 hex digest of the key text, so Decrypt
 * recovers only text that Encrypt produced with the same key string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web.Security;

namespace CutControl
{
    /// <summary>
    /// DES加密和解密类
    /// </summary>
   public  class DESEncrypt
    {
	    public DESEncrypt()
	    { }

	    /// <summary>
	    /// DES加密字符串
	    /// </summary>
	    /// <param name="str"></param>
	    /// <returns></returns>
	    public static string Encrypt(string str)
	    {
		    return Encrypt(str, "DES_KEY_PLACEHOLDER");
	    }

	    /// <summary>
	    /// DES加密字符串
	    /// </summary>
	    /// <param name="str">要加密的字符串</param>
	    /// <param name="key">密钥</param>
	    /// <returns></returns>
	    public static string Encrypt(string str, string key)
	    {
		    var _DES = new DESCryptoServiceProvider();

		    // Encoding.Default follows the system code page, and Decrypt decodes with it too, so
		    // text round-trips only where both sides use the same code page.
		    var _textByte = Encoding.Default.GetBytes(str);

		    // Takes the first 8 hex characters of the MD5 digest as ASCII bytes, which gives the
		    // 8-byte key that DES requires.
		    _DES.Key = Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(key, "md5").Substring(0, 8));
		    //初始化向量，8个字符以上即可，直接读取与Key相同的Md5值的前8个字符
		    _DES.IV = Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(key, "md5").Substring(0, 8));

		    MemoryStream _memStream = new MemoryStream();
		    CryptoStream _crypStream = new CryptoStream(_memStream, _DES.CreateEncryptor(), CryptoStreamMode.Write);
		    _crypStream.Write(_textByte, 0, _textByte.Length);
		    _crypStream.FlushFinalBlock();

		    StringBuilder _strBuilder = new StringBuilder();
		    foreach (byte _b in _memStream.ToArray())
		    {
			    // Writes two uppercase hex digits per byte. With the default padding, a 5-byte
			    // input becomes one 8-byte block and so 16 characters, while an 8-byte input
			    // becomes 16 bytes and so 32 characters.
			    _strBuilder.AppendFormat("{0:X2}", _b);
		    }

		    return _strBuilder.ToString();
	    }

	    /// <summary>
	    /// DES解密字符串
	    /// </summary>
	    /// <param name="str"></param>
	    /// <returns></returns>
	    public static string Decrypt(string str)
	    {
		    return Decrypt(str, "DES_KEY_PLACEHOLDER");
	    }

	    /// <summary>
	    /// DES解密字符串
	    /// </summary>
	    /// <param name="str">要解密的字符串</param>
	    /// <param name="key">密钥</param>
	    /// <returns></returns>
	    public static string Decrypt(string str, string key)
	    {
		    DESCryptoServiceProvider _DES = new DESCryptoServiceProvider();

		    int _count = str.Length / 2;
		    byte[] _byteArray = new byte[_count];
		    for (int i = 0; i < _count; i++)
		    {
			    // Reads the hex back two characters at a time. An odd trailing character is
			    // dropped, and a non-hex pair makes Convert.ToInt32 throw.
			    _byteArray[i] = (byte)Convert.ToInt32(str.Substring(i * 2, 2), 16);
		    }

		    _DES.Key = Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(key, "md5").Substring(0, 8));
		    _DES.IV = Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(key, "md5").Substring(0, 8));

		    MemoryStream _memStream = new MemoryStream();
		    CryptoStream _crypStream = new CryptoStream(_memStream, _DES.CreateDecryptor(), CryptoStreamMode.Write);

		    _crypStream.Write(_byteArray, 0, _byteArray.Length);
		    _crypStream.FlushFinalBlock();

		    return Encoding.Default.GetString(_memStream.ToArray());
	    }   
    }
}
