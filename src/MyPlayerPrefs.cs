/*
 * Wraps PlayerPrefs one call for one call, adding only the bool form.
 */
using UnityEngine;

/// <summary>
/// Typed saved values over PlayerPrefs; a bool is kept as 1 or 0.
/// </summary>
public class MyPlayerPrefs
{
	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	/// <summary>
	/// The one-argument GetInt gives 0 for a missing key.
	/// </summary>
	public static int GetInt(string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void SetFloat(string key, float value)
	{
		PlayerPrefs.SetFloat(key, value);
	}

	public static float GetFloat(string key)
	{
		return PlayerPrefs.GetFloat(key);
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}

	public static string GetString(string key, string defaultValue)
	{
		return PlayerPrefs.GetString(key, defaultValue);
	}

	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	/// <summary>
	/// A missing key reads as 0 and so as false; any nonzero value reads as true.
	/// </summary>
	public static bool GetBool(string key)
	{
		return PlayerPrefs.GetInt(key) != 0;
	}

	/// <summary>
	/// Writes the values set so far to storage.
	/// </summary>
	public static void Flush()
	{
		PlayerPrefs.Save();
	}
}
