/*
 * Plays sounds on four shared channels: background music and three effect slots. Each channel
 * keeps a single AudioSource that is reused on every call. The play methods first find or attach
 * an AudioListener, then add their channel's AudioSource to the listener's GameObject. Callers
 * pass a volume on a 0-100 scale, which is multiplied by soundVolume and divided by 100. They get
 * back the source, or null when nothing was played.
 */
using UnityEngine;

public static class SoundTool 
{
	/// <summary>
	/// Shared by every play method and found on the first call that needs it. When no listener
	/// exists, one is added to the main camera, or else to any camera.
	/// </summary>
	private static AudioListener	mListener;
	private static AudioSource		sourceBGM;
	private static AudioSource		sourceSE;
	private static AudioSource		sourceSE2;
	private static AudioSource		sourceSE3;
	private static float			_seVolume;
	private static float			_bgmVolume;
	
	//----------------------------------------------------
	// 音量と再生
	//----------------------------------------------------
	static float mGlobalVolume = 1f;	
	
	/// <summary>
	/// 音量を0-1の間でセットする
	/// </summary>
	public static float soundVolume
	{
		get
		{
			return mGlobalVolume;
		}
		set
		{
			if (mGlobalVolume != value)
			{
				mGlobalVolume = value;
			}
		}
	}
	
	/// <summary>
	/// Returns null and plays nothing if clip is null, if the scaled volume is negative, or if no
	/// listener or camera can be found. Example: volume 80 with soundVolume 0.5 gives an
	/// AudioSource volume of 0.4.
	/// </summary>
	public static AudioSource PlaySoundBGM(AudioClip clip, float volume, float pitch, bool loop)
	{
		volume *= soundVolume;
		// この関数は病気みたいに使うことが多いので先に引っ掛ける
		if (clip != null && volume>=0){
			// リスナーがどこにもアタッチされていない場合はアタッチする
			if(mListener == null)
			{
				mListener = Object.FindObjectOfType(typeof(AudioListener)) as AudioListener;

				if(mListener == null)
				{
					Camera cam = Camera.main;
					if(cam == null)cam = Object.FindObjectOfType(typeof(Camera)) as Camera;
					if(cam != null)
						mListener = cam.gameObject.AddComponent<AudioListener>();
				}
			}
			
			// リスナーを正常に取得できた場合
			if(mListener != null)
			{

				// The source is created once and stays on the listener's GameObject. A later call
				// replaces its clip, so any music that is playing gets cut off.
				if(sourceBGM == null)
				{
					sourceBGM = mListener.gameObject.AddComponent<AudioSource>();
				}
				
				// ★ ピッチの設定
				sourceBGM.pitch = pitch;

				if(loop){
					sourceBGM.loop = true;
				}else{
					sourceBGM.loop = false;
				}
				

				// ★ ソースにクリップを設定し
				sourceBGM.clip = clip;
				
				// ★ ボリュームにセットして
				sourceBGM.volume = volume/100;
				
				// ★ 再生
				sourceBGM.Play();

				
				return sourceBGM;
			}
		}
		return null;
	}

	//SEのプレイ関数
	public static AudioSource PlaySoundSE3(AudioClip clip, float volume, float pitch, bool loop)
	{
		// Unlike the music channel, the effect channels skip volumes of 0.01 or below after
		// scaling.
		volume *= soundVolume;
		// この関数は病気みたいに使うことが多いので先に引っ掛ける
		if (clip != null && volume>0.01f){
			// リスナーがどこにもアタッチされていない場合はアタッチする
			if(mListener == null)
			{
				mListener = Object.FindObjectOfType(typeof(AudioListener)) as AudioListener;
				
				if(mListener == null)
				{
					Camera cam = Camera.main;
					if(cam == null)cam = Object.FindObjectOfType(typeof(Camera)) as Camera;
					if(cam != null)
						mListener = cam.gameObject.AddComponent<AudioListener>();
				}
			}
			
			// リスナーを正常に取得できた場合
			if(mListener != null)
			{
				if(sourceSE3 == null)
				{
					sourceSE3 = mListener.gameObject.AddComponent<AudioSource>();
				}
				
				// ★ ピッチの設定
				sourceSE3.pitch = pitch;
				
				// ★ ソースにクリップを設定し
				sourceSE3.loop = false;
				// Setting a new clip on this one source stops any effect that is still playing in
				// this slot, so two effects that overlap should use different slots.
				sourceSE3.clip = clip;
				
				// ★ ボリュームにセットして
				sourceSE3.volume = volume/100;
				
				// ★ 再生
				sourceSE3.Play();
				
				return sourceSE3;
			}
		}
		return null;
	}

	//SEのプレイ関数
	public static AudioSource PlaySoundSE2(AudioClip clip, float volume, float pitch, bool loop)
    {
		volume *= soundVolume;
		// この関数は病気みたいに使うことが多いので先に引っ掛ける
		if (clip != null && volume>0.01f){
			// リスナーがどこにもアタッチされていない場合はアタッチする
			if(mListener == null)
			{
				mListener = Object.FindObjectOfType(typeof(AudioListener)) as AudioListener;

				if(mListener == null)
				{
					Camera cam = Camera.main;
					if(cam == null)cam = Object.FindObjectOfType(typeof(Camera)) as Camera;
					if(cam != null)
						mListener = cam.gameObject.AddComponent<AudioListener>();
				}
			}
			
			// リスナーを正常に取得できた場合
			if(mListener != null)
			{
				if(sourceSE2 == null)
				{
					sourceSE2 = mListener.gameObject.AddComponent<AudioSource>();
				}
				
				// ★ ピッチの設定
				sourceSE2.pitch = pitch;
				
				// ★ ソースにクリップを設定し
				sourceSE2.loop = false;
				sourceSE2.clip = clip;
				
				// ★ ボリュームにセットして
				sourceSE2.volume = volume/100;
				
				// ★ 再生
				sourceSE2.Play();
				
				return sourceSE2;
			}
		}
		return null;
	}
	
	//SEのプレイ関数
	public static AudioSource PlaySoundSE(AudioClip clip, float volume, float pitch, bool loop)
    {
		volume *= soundVolume;
		// この関数は病気みたいに使うことが多いので先に引っ掛ける
		if (clip != null && volume>0.01f){
			// リスナーがどこにもアタッチされていない場合はアタッチする
			if(mListener == null)
			{
				mListener = Object.FindObjectOfType(typeof(AudioListener)) as AudioListener;

				if(mListener == null)
				{
					Camera cam = Camera.main;
					if(cam == null)cam = Object.FindObjectOfType(typeof(Camera)) as Camera;
					if(cam != null)
						mListener = cam.gameObject.AddComponent<AudioListener>();
				}
			}
			
			// リスナーを正常に取得できた場合
			if(mListener != null)
			{
				if(sourceSE == null)
				{
					sourceSE = mListener.gameObject.AddComponent<AudioSource>();
				}
				
				// ★ ピッチの設定
				sourceSE.pitch = pitch;
				
				// ★ ソースにクリップを設定し
				sourceSE.loop = false;
				sourceSE.clip = clip;
				
				// ★ ボリュームにセットして
				sourceSE.volume = volume/100;
				
				// ★ 再生
				sourceSE.Play();
				
				return sourceSE;
			}
		}
		return null;
	}

	/// <summary>
	/// Takes a 0-100 value and sets the music source directly, without applying soundVolume.
	/// Dividing by 100f keeps the fraction: integer division would turn 50/100 into 0. Nothing
	/// happens before the first music has been played.
	/// </summary>
	public static void setVolumeBGM(int volume){

		Debug.Log("SoundTool setVolumeBGM  volume="+volume);
		if(sourceBGM != null){
			Debug.Log("SoundTool setVolumeBGM  sourceBGM!=null");
			sourceBGM.volume = volume/100f;
			
			Debug.Log("PlaySoundBGM  sourceBGM.volume="+sourceBGM.volume);
		}
	}

	/// <summary>
	/// Affects only the first effect slot; the sources behind PlaySoundSE2 and PlaySoundSE3 keep
	/// their volume.
	/// </summary>
	public static void setVolumeSE(int volume){
		if(sourceSE != null){
			sourceSE.volume = volume/100f;
		}
	}

	//stop the BGM sound.
	public static void StopSound(){
		if(sourceBGM != null){
			Debug.Log("stop bgm.");
			sourceBGM.Stop();
		}
	}

	/// <summary>
	/// Stops only the first effect slot, which PlaySoundSE uses.
	/// </summary>
	public static void StopSE(){
		if(sourceSE != null){
			sourceSE.Stop();
		}
	}
	
}
