/*
 * AES with 128-bit key and block, ECB mode and PKCS7 padding, using fixed key and IV constants
 * behind a lazily created singleton. En writes UTF-8 bytes through an encrypting CryptoStream into
 * memory and returns Base64, and De reads them back through a decrypting stream. Its output is not
 * interchangeable with Crypt's, since the key and mode differ.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System;

public class Crypt2 {
	private const string AES_IV = "YOUR_AES_IV_16BY";
	private const string AES_KEY = "YOUR_AES_KEY_16B";

	private RijndaelManaged rijndael;
	/// <summary>
	/// インスタンス。
	/// </summary>
	private static Crypt2 instance;
	private Crypt2()
	{
		rijndael = new RijndaelManaged ();
		rijndael.BlockSize = 128;
		rijndael.KeySize = 128;
		rijndael.Padding = PaddingMode.PKCS7;
		rijndael.Mode = CipherMode.ECB;
		// Both constant strings must encode to exactly 16 UTF-8 bytes to match the 128-bit sizes
		// set above, or these setters throw.
		rijndael.Key = System.Text.Encoding.UTF8.GetBytes (AES_KEY);
		rijndael.IV = System.Text.Encoding.UTF8.GetBytes (AES_IV);
	}

	public static Crypt2 Ins
	{
		get { 
			if (instance == null) {
				instance = new Crypt2 ();
			}

			return instance; 
		}   
	}

	// AES暗号化関数
	public string En(string text){
		MemoryStream memoryStream = new MemoryStream ();
		CryptoStream cryptStream = new CryptoStream(memoryStream, rijndael.CreateEncryptor(), CryptoStreamMode.Write);

		byte[] bytes = System.Text.Encoding.UTF8.GetBytes (text);
		cryptStream.Write (bytes, 0, bytes.Length);
		// FlushFinalBlock writes the padded last block; without it the memory stream would lack
		// the tail. For example, 5 bytes of text become one 16-byte block, or 24 Base64
		// characters.
		cryptStream.FlushFinalBlock ();

		byte[] encrypted = memoryStream.ToArray ();

		return System.Convert.ToBase64String (encrypted);
	}

	// AES複合化関数
	public string De(string cryptText){
		byte[] encrypted = System.Convert.FromBase64String (cryptText);
		byte[] decrypted = new byte[encrypted.Length];

		CryptoStream cryptStream = new CryptoStream(new MemoryStream(encrypted), rijndael.CreateDecryptor(), CryptoStreamMode.Read);
		// The buffer has the ciphertext's length, which is never less than the plaintext's because
		// padding only adds bytes; false lets the read stop at end of stream, and length is the
		// real plaintext size.
		int length = cryptStream.ReadAtLeast (decrypted, decrypted.Length, false);

		return System.Text.Encoding.UTF8.GetString (decrypted, 0, length);
	}
}
