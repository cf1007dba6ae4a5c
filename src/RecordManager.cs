/*
 * Keeps one shared copy of the saved game state and mirrors it to a fixed 654-byte record stored
 * through DataManager. The constructor sizes the cube array from GameEngine's grid and loads the
 * record, falling back to defaults that are written back at once. Each save method updates the
 * fields and then calls Flush, which rewrites the whole record.
 */
using System;
using UnityEngine;

public class RecordManager
{
	private static RecordManager _instance = null;
	private const string RECORD_NAME="CubeDataRecord";
	/// <summary>
	/// Cube values take 4 bytes each from offset 0 up to 640, then come a bool at 640, ints at 641
	/// and 645, a bool at 649 and an int at 650, ending at 654.
	/// </summary>
	private const int RECORD_LEN=654;
	
	private bool hasRecord;
	private int _scoreFactor;
	private int lastScore;
	private bool newCubes;
	private int totalJewels;
	private int[] _cubes;
	
	public static RecordManager GetInstance()
	{
		if(_instance==null)
		{
			_instance=new RecordManager();
		}
		return _instance;
	}
	
	private void InitDefault()
	{
		hasRecord=false;
		_scoreFactor=1;
		lastScore=0;
		newCubes=false;
		totalJewels=0;
		for(int i=0;i<(TOTAL_CUBE_NUM);i++)
		{
			// -2 is the value every cell gets in a fresh default record.
			_cubes[i]=-2;
		}
	}
	
	private void Init()
	{
		ParseRecord(DataManager.loadRecord(RECORD_NAME));
	}
	
	private void ParseRecord(byte[] data)
	{
		// Any length other than 654 is rejected, so such a record is replaced by defaults on disk.
		if(data.Length == 0 || data.Length!=RECORD_LEN)
		{
			Debug.Log("Record cube data parse failed.");
			InitDefault();
			Flush();
		}
		else
		{
			Debug.Log("User data parse record succeed.");
			
			for(int i = 0; i < (TOTAL_CUBE_NUM); i++)
			{
				_cubes[i] = BitConverter.ToInt32(data, i * 4);
			}
			hasRecord=BitConverter.ToBoolean(data, 640);
			_scoreFactor=BitConverter.ToInt32(data, 641);
			lastScore=BitConverter.ToInt32(data, 645);
			newCubes=BitConverter.ToBoolean(data, 649);
			totalJewels=BitConverter.ToInt32(data, 650);
		}
	}
	
	
	public void Flush()
	{
		byte[] record = new byte[RECORD_LEN];
		for(int i = 0; i < (TOTAL_CUBE_NUM); i++)
		{
			BufferTool.CopyMemory(record, i * 4, BitConverter.GetBytes(_cubes[i]), 0, sizeof(int));
		}
		BufferTool.CopyMemory(record, 640, BitConverter.GetBytes(hasRecord), 0, sizeof(bool));
		BufferTool.CopyMemory(record, 641, BitConverter.GetBytes(_scoreFactor), 0, sizeof(int));
		BufferTool.CopyMemory(record, 645, BitConverter.GetBytes(lastScore), 0, sizeof(int));
		BufferTool.CopyMemory(record, 649, BitConverter.GetBytes(newCubes), 0, sizeof(bool));
		BufferTool.CopyMemory(record, 650, BitConverter.GetBytes(totalJewels), 0, sizeof(int));
		
		DataManager.saveRecord(RECORD_NAME, record);
	}
	
	//将存档数据 写入到硬盘
	public void SaveGame(int scorefactor,int totalJew,int score,int[,] cubeData,bool newC=false)
	{	
		hasRecord=true;
		_scoreFactor=scorefactor;
		lastScore=score;
		newCubes=newC;
		totalJewels=totalJew;
		for(int i=0;i<(TOTAL_CUBE_NUM);i++)
		{
			// Cells are stored row-major: with colum 8, index 10 reads cubeData[1,2].
			_cubes[i]=cubeData[i/(GameEngine.GetInstance().colum),i%(GameEngine.GetInstance().colum)];
		}
		Flush();
	}
	
	public void SaveScore(int score)
	{
		lastScore = score;
		Flush();
	}
	
	public void RemoveSavedGame()
	{
		Debug.Log("RecordManager RemoveSavedGame() enter");
		// Only the flag changes; the last cube, score and jewel values are still written out.
		hasRecord=false;
		Flush();
	}
	
	
	
	// 是否有记录
	public bool HasRecord()
	{
		return hasRecord;
	}
	
	//读档
	public int ScoreFactor
	{
		get
		{
			Debug.Log("RecordManager  _scoreFactor=" +_scoreFactor);
			return _scoreFactor;
		}
		
	}
	
	public int Score
	{
		get
		{
			return lastScore;
		}
	}
	public bool CubesAllNew
	{
		get
		{
			return newCubes;
		}
	}
	
	public int TotalJewels
	{
		get
		{
			return totalJewels;
		}
	}
	
	private int TOTAL_CUBE_NUM
	{
		get
		{
			return (GameEngine.GetInstance().colum*GameEngine.GetInstance().row);
		}
	}
	
	
	public void ReadCubeDataFromRecord(int[,] cubeData)
	{
		for(int i=0;i<(TOTAL_CUBE_NUM);i++)
		{
			Debug.Log(	"["+i+"]="+_cubes[i]);
			cubeData[i/(GameEngine.GetInstance().colum),i%(GameEngine.GetInstance().colum)]=_cubes[i];	
		}	
	}
	
	
	#region 隐私变量
	private RecordManager()
	{
		// Sized from GameEngine's grid on first creation, so GameEngine must be ready before the
		// first GetInstance call.
		_cubes=new int[TOTAL_CUBE_NUM];
		Init();
	}
	#endregion
}
