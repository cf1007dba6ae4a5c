/*
 * Holds three on/off settings (magic effect, background music, sound effects) in a lazily created
 * singleton saved as a three-byte record named "SettingRecord". The first GetInstance call builds
 * the object, and that loads the record through DataManager. A record of any other length resets
 * all three flags to true and saves them at once. Every setter rewrites the whole record
 * immediately through Flush.
 */
using System;
using UnityEngine;

public class SettingManager
{
	private static SettingManager _instance = null;
	private const string RECORD_NAME="SettingRecord";
	private const int RECORD_LEN = 3;
	
	private bool _magicEffectEnable;
	private bool _bgmEnable;
	
	private bool _seEnable;
	
	public static SettingManager GetInstance()
	{
		if(_instance==null)
		{
			_instance=new SettingManager();
		}
		return _instance;
	}
	
	private void InitDefault()
	{
		_magicEffectEnable=true;
		_bgmEnable=true;
		_seEnable=true;
	}
	
	private void Init()
	{
		ParseRecord(DataManager.loadRecord(RECORD_NAME));
	}
	
	private void ParseRecord(byte[] data)
	{
		// Only a record of exactly 3 bytes is read. An empty or 2-byte load falls back to the
		// defaults and writes them back, so the next load succeeds.
		if(data.Length == 0 || data.Length!=RECORD_LEN)
		{
			InitDefault();
			Debug.Log("Setting data parse record failed.");
			Flush();
		}
		else
		{
			Debug.Log("Setting data parse record succeed.");
			// Byte 0 is the magic effect, byte 1 the music and byte 2 the sound effects; any
			// nonzero byte reads as true.
			_magicEffectEnable=BitConverter.ToBoolean(data, 0);
			_bgmEnable=BitConverter.ToBoolean(data, 1);
			_seEnable=BitConverter.ToBoolean(data, RECORD_LEN-1);
			Debug.Log("Setting data ParseRecord:" + _magicEffectEnable+","+_bgmEnable+","+_seEnable);
		}
	}
	
	public void Flush()
	{
		byte[] record = new byte[RECORD_LEN];
		// BitConverter.GetBytes(bool) yields one byte (1 or 0) and sizeof(bool) is 1, so each flag
		// fills exactly one slot in the layout that ParseRecord reads.
		BufferTool.CopyMemory(record, 0, BitConverter.GetBytes(_magicEffectEnable), 0, sizeof(bool));
		BufferTool.CopyMemory(record, 1, BitConverter.GetBytes(_bgmEnable), 0, sizeof(bool));
		BufferTool.CopyMemory(record, 2, BitConverter.GetBytes(_seEnable), 0, sizeof(bool));
		DataManager.saveRecord(RECORD_NAME, record);
		Debug.Log("Setting data Flush:" + _magicEffectEnable+","+_bgmEnable+","+_seEnable);
	}
	
	public bool IsMagicEffectEnable()
	{
		return _magicEffectEnable;
	}
	
	public bool IsBGMEnable()
	{
		return _bgmEnable;
	}
	
	public bool IsSEEnable()
	{
		return _seEnable;
	}
	
	public void SetMagicEffectEnable(bool enable)
	{
		_magicEffectEnable=enable;
		Flush();
	}
	
	public void SetBGMEnable(bool enable)
	{
		_bgmEnable=enable;
		Flush();
	}
	
	public void SetSEEnable(bool enable)
	{
		_seEnable=enable;
		Flush();
	}
		

	#region 隐私变量
	private SettingManager()
	{
		// Assigned before Init, so a GetInstance call made while loading returns this object
		// instead of building another.
		_instance=this;
		Init();
	}
	#endregion
}
