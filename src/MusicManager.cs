/*
 * Plays background music and sound effects through SoundTool, with the integer constants below
 * selecting one of the public clip fields. A single instance registers itself in Start, and other
 * code reaches it through GetInstance. Every play call first consults SettingManager: disabled
 * music still plays, but at volume 0, and disabled effects play nothing. Effects go to one of
 * three SoundTool channels picked by the source argument, and each channel recognises only its own
 * subset of ids. The static volume setters do not use the instance and turn any positive level
 * into a fixed value.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
	
	//BGM clips
	public const int BGM_CLIP_ELECTRIC_ROMEO = 1;
	/// <summary>
	/// BGM ids are matched only by PlayBGM, and each one names one of the three bgmClip fields.
	/// </summary>
	public const int BGM_CLIP_BG = 2;
	public const int BGM_CLIP_MAINMENU = 3;
	
	
	//SE clips
	public const int SE_CLIP_DESTROYING = 1;
	/// <summary>
	/// Effect ids run from 1 to 21 and from 30 to 40, with nothing in between. PlaySE matches them
	/// case by case, so a new id needs a case under every source that should play it.
	/// </summary>
	public const int SE_CLIP_FALL_GROUND = 2;
	public const int SE_CLIP_DESTROY = 3;
	public const int SE_CLIP_BOSS_SKILL = 4;
	public const int SE_CLIP_CUBE_GATHER = 5;
	public const int SE_CLIP_CUBE_GATHER_FINISH = 6;
	public const int SE_CLIP_STAR_FILL = 7;
	public const int SE_CLIP_STAGE_FAILED = 8;
	public const int SE_CLIP_STAGE_SUCCEED = 9;
	public const int SE_CLIP_CUBE_SWAP = 10;

    public const int SE_CLIP_VICTORY_STAR_PARTICLE = 11;
    public const int SE_CLIP_VICTORY_SPLASH_BULLET = 12;
    public const int SE_CLIP_VICTORY_SPLASH = 13;
    public const int SE_CLIP_MGIC_ORIG = 14;
    public const int SE_CLIP_STAGE_COMPLETE = 15;

    public const int SE_CLIP_CHAIN_OUT = 16;	
    public const int SE_CLIP_WARNING = 17;	
    public const int SE_CLIP_CORNS = 18;	
    public const int SE_CLIP_USE_CORNS = 19;	
    public const int SE_CLIP_SAND = 20;	
    public const int SE_CLIP_ROCK = 21;

    public const int SE_CLIP_COMPLETE = 30;
    public const int SE_CLIP_NO_MATCH = 31;	
	public const int SE_CLIP_COMBO_GOOD = 32;	
	public const int SE_CLIP_COMBO_GREAT = 33;	
	public const int SE_CLIP_COMBO_EXCELLENT = 34;	
	public const int SE_CLIP_COMBO_AMAZING = 35;	
	public const int SE_CLIP_COMBO_UNBLIEVABLE = 36;
	public const int SE_CLIP_SPIN_START = 37;	
	public const int SE_CLIP_SPIN_STOP = 38;	
	public const int SE_CLIP_SELECT_9 = 39;

    public const int SE_CLIP_BOSS_HIT = 40;
	/// <summary>
	/// SE_HISTORY, SE_SOUND_ID_MOVE_TO_PANEL and SE_GRASS_DIG are aliases. The first two equal
	/// SE_CLIP_USE_CORNS (19), which PlaySE plays only on source 2, and SE_GRASS_DIG equals
	/// SE_CLIP_SAND (20), which only source 3 plays.
	/// </summary>
	public enum SE_HISTORY { SE_ADD_BOOSTER1 = SE_CLIP_USE_CORNS }
	public const int SE_SOUND_ID_MOVE_TO_PANEL = SE_CLIP_USE_CORNS;
	public const int SE_GRASS_DIG = SE_CLIP_SAND;

	//SE sources (the third argument of PlaySE)
	public const int ID_SE_CH_1 = 1;
	/// <summary>
	/// Both values are matched by PlaySE's source switch: 1 picks PlaySoundSE and 2 picks
	/// PlaySoundSE2.
	/// </summary>
	public const int SE_PRIO_MENU = 2;

	
	//MUSIC CONFIGS
	public const int MUSIC_BGM_VOLUM_DEFAULT = 80;
	
	
	
	/// <summary>
	/// Clip fields pair with the ids above inside PlayBGM and PlaySE; a field left unassigned
	/// reaches SoundTool as null.
	/// </summary>
	public AudioClip bgmClipElectricRomeo;
	public AudioClip bgmClipbg;
	public AudioClip bgmClipmainmenu;
	
	public AudioClip seClipDestroying;
	public AudioClip seClipFallGround;
	public AudioClip seClipDestroy;
	public AudioClip seBossSkill;
	public AudioClip seCubeGather;
	public AudioClip seCubeGatherFinish;
	public AudioClip seStarFill;
	public AudioClip seStageFailed;
	public AudioClip seStageSucceed;
	public AudioClip seCubeSwap;

	public AudioClip seVictoryStarParticle;
	public AudioClip seVictorySplashBullet;
	public AudioClip seVictorySplash;
	public AudioClip seNoMatch;
	public AudioClip seComboGood;
	public AudioClip seComboGreat;
	public AudioClip seComboExcellent;
	public AudioClip seComboAmazing;
	public AudioClip seComboUnblievable;
	public AudioClip seSpinStart;	
	public AudioClip seSpinStop;	
	public AudioClip seSelect9;
	public AudioClip seBossHit;
	public AudioClip seMagicOrig;
	public AudioClip seStageComplete;
	public AudioClip seChainOut;	
	public AudioClip seWarning;	
	public AudioClip seCorns;	
	public AudioClip seUseCorns;	
	public AudioClip seSand;	
	public AudioClip seRock;
	

	public AudioClip seComplete;
	
	/// <summary>
	/// Played only by PlayButtonClickSound, at a fixed volume of 36.
	/// </summary>
	public AudioClip seButton;
	

	
	/// <summary>
	/// Set by Start, so GetInstance returns null until some MusicManager has started; if more than
	/// one starts, the last one wins.
	/// </summary>
	private static MusicManager _instance;
	
	// Use this for initialization
	void Start () {
		_instance = this;
		
		// The 100 passed here is replaced inside PlayBGM, so the menu music starts at 80, or at 0
		// when music is disabled.
		GetInstance().PlayBGM(MusicManager.BGM_CLIP_MAINMENU, 100);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public static MusicManager GetInstance(){
		return _instance;
	}
	
	/// <summary>
	/// The volume argument is overwritten: SettingManager's BGM switch chooses either 0 or
	/// MUSIC_BGM_VOLUM_DEFAULT (80). With music disabled the clip is still passed to SoundTool,
	/// only at volume 0. An id outside 1 to 3 plays nothing.
	/// </summary>
	public void PlayBGM(int id, int volume){
		if( !SettingManager.GetInstance().IsBGMEnable() ){
			volume = 0;
		}else{
			volume = MUSIC_BGM_VOLUM_DEFAULT;
		}
		switch(id){
		case MusicManager.BGM_CLIP_ELECTRIC_ROMEO:
			SoundTool.PlaySoundBGM(bgmClipElectricRomeo, volume, 1f, true);
			break;
		case MusicManager.BGM_CLIP_BG:
			SoundTool.PlaySoundBGM(bgmClipbg, volume, 1f, true);
			break;
		
		case MusicManager.BGM_CLIP_MAINMENU:
			SoundTool.PlaySoundBGM(bgmClipmainmenu, volume, 1f, true);
			break;
		
		}
	}

	public void StopBGM()
	{
			// Calls SoundTool.StopSound, not StopSE; the StopSound method below is the one that
			// stops effects.
			SoundTool.StopSound();
	}

	public void StopSound()
	{
			SoundTool.StopSE();
	}
	
	public void PlaySEPending(int id, int volume){
		
	}

	public void PlayButtonClickSound(){
		if( !SettingManager.GetInstance().IsSEEnable() ){
			return;
		}

		// Checks the effects switch first, like PlaySE, but always plays seButton on the
		// PlaySoundSE channel.
		SoundTool.PlaySoundSE(seButton, 36, 1f, false);
	}
	
	
	/// <summary>
	/// The volume argument is replaced by 36, so callers cannot change loudness per call. The
	/// source argument, 1 by default, chooses the SoundTool channel, and an id with no case under
	/// that source is dropped without any message.
	/// </summary>
	public void PlaySE(int id, int volume, int source = 1){
		if( !SettingManager.GetInstance().IsSEEnable() ){
			return;
		}
		volume = 36;
		// Combo ids 32 to 36 and SE_CLIP_STAGE_SUCCEED play on every source, while other ids play
		// only on some. For example, SE_CLIP_NO_MATCH plays only on source 3 and SE_CLIP_CORNS
		// only on source 2. A source other than 1, 2 or 3 plays nothing.
		switch(source){
			// Source 1 handles only the destroying, fall-ground and destroy ids, the combos and
			// stage success.
			case 1:
				switch(id){
					case SE_CLIP_DESTROYING:
						SoundTool.PlaySoundSE(seClipDestroying, volume, 1f, false);
						break;
		
					case SE_CLIP_FALL_GROUND:
						SoundTool.PlaySoundSE(seClipFallGround, volume, 1f, false);
						
						break;
					case SE_CLIP_DESTROY:
						SoundTool.PlaySoundSE(seClipDestroy, volume, 1f, false);
		
						break;
					case SE_CLIP_COMBO_GOOD:
						SoundTool.PlaySoundSE(seComboGood, volume, 1f, false);
						break;
					case SE_CLIP_COMBO_GREAT:
						SoundTool.PlaySoundSE(seComboGreat, volume, 1f, false);
						break;	
					case SE_CLIP_COMBO_EXCELLENT:
						SoundTool.PlaySoundSE(seComboExcellent, volume, 1f, false);
						break;
					case SE_CLIP_COMBO_AMAZING:
						SoundTool.PlaySoundSE(seComboAmazing, volume, 1f, false);
						break;	
					case SE_CLIP_COMBO_UNBLIEVABLE:
						SoundTool.PlaySoundSE(seComboUnblievable, volume, 1f, false);
			
						break;
					
					case SE_CLIP_STAGE_SUCCEED:
						SoundTool.PlaySoundSE(seStageSucceed, volume, 1f, false);
						break;
				}
				break;
			// Ids 15 to 19, 21 and 30 play only on this source; every other id in this list is
			// also on source 3.
			case 2:
				switch(id){
				
					case SE_CLIP_STAGE_COMPLETE:
						SoundTool.PlaySoundSE2(seStageComplete, volume, 1f, false);
						break;
                    case SE_CLIP_CHAIN_OUT:
                        SoundTool.PlaySoundSE2(seChainOut, volume, 1f, false);
                        break;
                    case SE_CLIP_WARNING:
                        SoundTool.PlaySoundSE2(seWarning, volume, 1f, false);
                        break;
                    case SE_CLIP_CORNS:
                        SoundTool.PlaySoundSE2(seCorns, volume, 1f, false);
                        break;
                    case SE_CLIP_USE_CORNS:
                        SoundTool.PlaySoundSE2(seUseCorns, volume, 1f, false);
                        break;
                    case SE_CLIP_ROCK:
                        SoundTool.PlaySoundSE2(seRock, volume, 1f, false);
                        break;
					case SE_CLIP_COMPLETE:
                        Debug.Log("PlaySE enter 2222 SE_CLIP_COMPLETE");
						SoundTool.PlaySoundSE2(seComplete, volume, 1f, false);
						break;	
                    case SE_CLIP_BOSS_SKILL:
                        SoundTool.PlaySoundSE2(seBossSkill, volume, 1f, false);
                        break;
                    case SE_CLIP_VICTORY_STAR_PARTICLE:
                        SoundTool.PlaySoundSE2(seVictoryStarParticle, volume, 1f, false);
                        break;
                    case SE_CLIP_CUBE_SWAP:
                        SoundTool.PlaySoundSE2(seCubeSwap, volume, 1f, false);
                        break;
                    case SE_CLIP_VICTORY_SPLASH_BULLET:
                        SoundTool.PlaySoundSE2(seVictorySplashBullet, volume, 1f, false);
                        break;
					case SE_CLIP_STAR_FILL:
						SoundTool.PlaySoundSE2(seStarFill, volume, 1f, false);
			
						break;
					case SE_CLIP_CUBE_GATHER_FINISH:
						SoundTool.PlaySoundSE2(seCubeGatherFinish, volume, 1f, false);
			
                        break;
					case SE_CLIP_COMBO_GOOD:
						SoundTool.PlaySoundSE2(seComboGood, volume, 1f, false);
						break;
					case SE_CLIP_COMBO_GREAT:
						SoundTool.PlaySoundSE2(seComboGreat, volume, 1f, false);
						break;	
					case SE_CLIP_COMBO_EXCELLENT:
						SoundTool.PlaySoundSE2(seComboExcellent, volume, 1f, false);
						break;
					case SE_CLIP_COMBO_AMAZING:
						SoundTool.PlaySoundSE2(seComboAmazing, volume, 1f, false);
						break;	
					case SE_CLIP_COMBO_UNBLIEVABLE:
						SoundTool.PlaySoundSE2(seComboUnblievable, volume, 1f, false);
			
						break;
					case SE_CLIP_STAGE_SUCCEED:
						SoundTool.PlaySoundSE2(seStageSucceed, volume, 1f, false);
						break;
				}
				break;
				
			// Source 3 has the widest list, and ids 5, 8, 13, 14, 20, 31 and 37 to 40 play only
			// here.
			case 3:
				switch(id){
					case SE_CLIP_DESTROYING:
						SoundTool.PlaySoundSE3(seClipDestroying, volume, 1f, false);
						break;
		
					case SE_CLIP_FALL_GROUND:
						SoundTool.PlaySoundSE3(seClipFallGround, volume, 1f, false);
						
						break;
					case SE_CLIP_DESTROY:
						SoundTool.PlaySoundSE3(seClipDestroy, volume, 1f, false);
		
						break;
					case SE_CLIP_BOSS_SKILL:
						SoundTool.PlaySoundSE3(seBossSkill, volume, 1f, false);
						
						break;
					case SE_CLIP_CUBE_GATHER:
						SoundTool.PlaySoundSE3(seCubeGather, volume, 1f, false);
		
						break;
					case SE_CLIP_CUBE_GATHER_FINISH:
						SoundTool.PlaySoundSE3(seCubeGatherFinish, volume, 1f, false);
		
						break;
					case SE_CLIP_STAR_FILL:
						SoundTool.PlaySoundSE3(seStarFill, volume, 1f, false);
		
						break;
					case SE_CLIP_STAGE_FAILED:
						SoundTool.PlaySoundSE3(seStageFailed, volume, 1f, false);
						break;
					case SE_CLIP_STAGE_SUCCEED:
						SoundTool.PlaySoundSE3(seStageSucceed, volume, 1f, false);
						break;
					case SE_CLIP_CUBE_SWAP:
						SoundTool.PlaySoundSE3(seCubeSwap, volume, 1f, false);
						break;
                    case SE_CLIP_VICTORY_STAR_PARTICLE:
                        SoundTool.PlaySoundSE3(seVictoryStarParticle, volume, 1f, false);
                        break;
                    case SE_CLIP_VICTORY_SPLASH_BULLET:
                        SoundTool.PlaySoundSE3(seVictorySplashBullet, volume, 1f, false);
                        break;
                    case SE_CLIP_VICTORY_SPLASH:
                        SoundTool.PlaySoundSE3(seVictorySplash, volume, 1f, false);
                        break;
                    case SE_CLIP_MGIC_ORIG:
                        SoundTool.PlaySoundSE3(seMagicOrig, volume, 1f, false);
                        break;
                    case SE_CLIP_SAND:
                        SoundTool.PlaySoundSE3(seSand, volume, 1f, false);
                        break;
	
					case SE_CLIP_NO_MATCH:
						SoundTool.PlaySoundSE3(seNoMatch, volume, 1f, false);
						break;	
					case SE_CLIP_COMBO_GOOD:
						SoundTool.PlaySoundSE3(seComboGood, volume, 1f, false);
						break;
					case SE_CLIP_COMBO_GREAT:
						SoundTool.PlaySoundSE3(seComboGreat, volume, 1f, false);
						break;	
					case SE_CLIP_COMBO_EXCELLENT:
						SoundTool.PlaySoundSE3(seComboExcellent, volume, 1f, false);
						break;
					case SE_CLIP_COMBO_AMAZING:
						SoundTool.PlaySoundSE3(seComboAmazing, volume, 1f, false);
						break;	
					case SE_CLIP_COMBO_UNBLIEVABLE:
						SoundTool.PlaySoundSE3(seComboUnblievable, volume, 1f, false);
						break;
						
					case SE_CLIP_SPIN_START:
						SoundTool.PlaySoundSE3(seSpinStart, volume, 1f, false);
						break;	
					case SE_CLIP_SPIN_STOP:
						SoundTool.PlaySoundSE3(seSpinStop, volume, 1f, false);
						break;	
					case SE_CLIP_SELECT_9:
						SoundTool.PlaySoundSE3(seSelect9, volume, 1f, false);
						break;	
					case SE_CLIP_BOSS_HIT:
						SoundTool.PlaySoundSE3(seBossHit, volume, 1f, false);
						break;	
				}
				break;
		}
	}

	/// <summary>
	/// Any positive level becomes 0.36, giving SoundTool.setVolumeSE(36), while 0 stays 0. So 0.9
	/// and 0.1 both yield 36, which makes this an on-off switch.
	/// </summary>
	public static void SetSoundVolume(float volume)
	{
		Debug.Log("SetSoundVolume  volume=" + volume);
		if(volume >0)
		{
			volume = 0.36f;
		}	
		SoundTool.setVolumeSE((int)(volume * 100));
	}

	/// <summary>
	/// The same pattern applies to music: any positive level becomes 0.4, so setVolumeBGM receives
	/// 40, and 0 passes through as 0.
	/// </summary>
	public static void SetBGMVolume(float volume)
	{
		Debug.Log("SetBGMVolume  volume="+volume);
		if(volume> 0)
		{
			volume = 0.4f;
		}
		SoundTool.setVolumeBGM((int)(volume * 100));
	}
}
