// Stand-in of the third-party "encrypted PlayerPrefs" script: values are kept in PlayerPrefs in the
// clear, each with a checksum key beside it; a value whose checksum is missing or wrong reads as the default.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	private const string sul = "stand-in salt";

	public static string Md5(string text)
	{
		using (MD5 md5 = MD5.Create())
		{
			byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
			StringBuilder sb = new StringBuilder();
			foreach (byte b in hash)
			{
				sb.Append(b.ToString("x2"));
			}
			return sb.ToString();
		}
	}

	private static string Kontrola(string key, string value)
	{
		return Md5(key + value + sul);
	}

	private static bool Sedi(string key, string value)
	{
		string ulozena = PlayerPrefs.GetString(key + "_h", "");
		return ulozena.Length > 0 && ulozena == Kontrola(key, value);
	}

	private static string Text(float value)
	{
		return value.ToString(CultureInfo.InvariantCulture);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.SetString(key + "_h", Kontrola(key, value.ToString(CultureInfo.InvariantCulture)));
	}

	public static int GetInt(string key, int defaultValue = 0)
	{
		int value = PlayerPrefs.GetInt(key, defaultValue);
		return Sedi(key, value.ToString(CultureInfo.InvariantCulture)) ? value : defaultValue;
	}

	public static void SetFloat(string key, float value)
	{
		PlayerPrefs.SetFloat(key, value);
		PlayerPrefs.SetString(key + "_h", Kontrola(key, Text(value)));
	}

	public static float GetFloat(string key, float defaultValue = 0f)
	{
		float value = PlayerPrefs.GetFloat(key, defaultValue);
		return Sedi(key, Text(value)) ? value : defaultValue;
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
		PlayerPrefs.SetString(key + "_h", Kontrola(key, value));
	}

	public static string GetString(string key, string defaultValue = "")
	{
		string value = PlayerPrefs.GetString(key, defaultValue);
		return Sedi(key, value) ? value : defaultValue;
	}

	public static void DeleteKey(string key)
	{
		PlayerPrefs.DeleteKey(key);
		PlayerPrefs.DeleteKey(key + "_h");
	}
}
