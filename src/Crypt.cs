/*
 * Encrypts and decrypts strings with one lazily created RijndaelManaged instance whose key and IV
 * are both derived from a constant password by Rfc2898DeriveBytes. En turns UTF-8 text into Base64
 * ciphertext and De reverses it, so a value only round-trips with this same key and IV.
 */
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 暗号化機能。
/// </summary>
public class Crypt
{
	/// <summary>
	/// 暗号化キー
	/// </summary>
	private const string PASSWORD = "YOUR_CRYPT_PASSWORD";
	/// <summary>
	/// 暗号化インスタンス
	/// </summary>
	private static Crypt instance;
	/// <summary>
	/// 暗号化マネージャー
	/// </summary>
	private RijndaelManaged rijndael;

	private Crypt()
	{
		this.rijndael = new RijndaelManaged ();
		var salt = System.Text.Encoding.UTF8.GetBytes(PASSWORD);
		var key = new Rfc2898DeriveBytes (PASSWORD, salt);
		key.IterationCount = 1;
		// Key and IV come from successive GetBytes calls on one deriver, so they are different
		// bytes: with the default 256-bit key and 128-bit block that is 32 bytes, then 16.
		this.rijndael.Key = key.GetBytes (this.rijndael.KeySize / 8);
		this.rijndael.IV = key.GetBytes (this.rijndael.BlockSize / 8);
	}

	public static Crypt Ins
	{
		get { 
			if (instance == null) {
				instance = new Crypt ();
			}

			return instance; 
		}   
	}

	/// <summary>
	/// 暗号化
	/// </summary>
	/// <param name="str">暗号化する文字列</param>
	/// <returns>暗号化後の文字列</returns>
	public string En(string str)
	{
		ICryptoTransform en = this.rijndael.CreateEncryptor ();
		byte[] strBytes = Encoding.UTF8.GetBytes (str);
		// TransformFinalBlock pads and encrypts the whole input in one call, and a fresh encryptor
		// for each call keeps calls independent.
		byte[] encryptedBytes = en.TransformFinalBlock (strBytes, 0, strBytes.Length);
		en.Dispose ();

		return Convert.ToBase64String (encryptedBytes);
	}

	/// <summary>
	/// 複合化
	/// </summary>
	/// <param name="str">復号化する文字列</param>
	/// <returns>復号化後の文字列</returns>
	public string De(string str)
	{
		ICryptoTransform de = this.rijndael.CreateDecryptor ();
		byte[] encryptedBytes = Convert.FromBase64String (str);
		// Input must be Base64 from En: malformed Base64 throws FormatException, and a wrong key
		// or damaged data usually fails on padding with a CryptographicException.
		byte[] strBytes = de.TransformFinalBlock (encryptedBytes, 0, encryptedBytes.Length);
		de.Dispose ();

		return Encoding.UTF8.GetString (strBytes);
	}
}
