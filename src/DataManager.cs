using UnityEngine;
using System;

public class DataManager
{
	//a record is kept as base64 text in PlayerPrefs; empty array if there is none
	public static byte[] loadRecord(string name)
	{
		string record = PlayerPrefs.GetString(name, string.Empty);
		if (record.Equals(string.Empty))
		{
			return new byte[0];
		}
		return Convert.FromBase64String(record);
	}

	public static void saveRecord(string name, byte[] data)
	{
		PlayerPrefs.SetString(name, Convert.ToBase64String(data));
		PlayerPrefs.Save();
	}
}
