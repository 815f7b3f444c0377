/*
 * Typed get and set helpers over PlayerPrefs that store every value as a string. Both key and
 * value go through Crypt.Ins.En, and stored values are read back with Crypt.Ins.De. Getters return
 * the supplied default when the key is absent or its text does not parse. Every setter saves to
 * disk immediately.
 */
using System;
using UnityEngine;

public class SaveDataCtrl {

	///////////////////////////////////////////////////////////////////////////////
	public static int GetInt(string key, int defValue) {
		// Reads through the long parser and then narrows the result to int.
		return (int)GetLong(key, defValue);
	}

	public static long GetLong(string key, long defValue) {
		string str = string.Empty;
		long result = defValue;
		
		if (Get(key, out str)) {
			if (!long.TryParse(str, out result)) {
				result = defValue;
			}
		}
		
		return result;
	}
	
	public static float GetFloat(string key, float defValue) {
		string str = string.Empty;
		float result = defValue;
		
		if (Get(key, out str)) {
			if (!float.TryParse(str, out result)) {
				result = defValue;
			}
		}
		
		return result;
	}
	
	public static string GetString(string key, string defValue) {
		string str = string.Empty;
		
		if (Get(key, out str)) {
			return str;
		} else {
			return defValue;
		}
	}
	
	public static bool GetBool(string key, bool defValue) {
		string str = string.Empty;
		bool result = defValue;
		
		if (Get(key, out str)) {
			if (!bool.TryParse(str, out result)) {
				result = defValue;
			}
		}
		
		return result;
	}
	
	public static DateTime GetDateTime(string key, DateTime defValue) {
		DateTime result = defValue;
		
		long workLong = GetLong(key, 0L);
		
		// Zero counts as not saved, so a stored value whose binary form is 0 reads back as
		// defValue.
		if (workLong != 0L) {
			result = DateTime.FromBinary(workLong);
		}
		
		return result;
	}
	///////////////////////////////////////////////////////////////////////////////
	public static void SetInt(string key, int val) {
		Set(key, val.ToString());
	}
	
	public static void SetLong(string key, long val) {
		Set(key, val.ToString());
	}
	
	public static void SetFloat(string key, float val) {
		Set(key, val.ToString());
	}
	
	public static void SetString(string key, string val) {
		Set(key, val);
	}

	public static void SetBool(string key, bool val) {
		Set(key, val.ToString());
	}
	
	public static void SetDateTime(string key, DateTime val) {
		// ToBinary keeps the DateTime kind, so FromBinary in GetDateTime restores it.
		Set(key, val.ToBinary().ToString());
	}
	///////////////////////////////////////////////////////////////////////////////
	private static bool Get(string key, out string value) {
		
		// The key is transformed the same way here and in Set, so En must give the same output for
		// the same key for lookups to match.
		bool result = PlayerPrefs.HasKey( Crypt.Ins.En(key) );
		value = (result) ? Crypt.Ins.De( PlayerPrefs.GetString( Crypt.Ins.En(key) ) ) : string.Empty;
		
		return result;
	}
	
	private static void Set(string key, string value) {
		PlayerPrefs.SetString( Crypt.Ins.En(key) , Crypt.Ins.En(value) );
		PlayerPrefs.Save();
	}
}
