/*
 * Singleton store of combat modifiers, kept as two parallel sets: one for the player character and
 * one for the AI. Dodge and critical checks roll an integer from 0 to 999 and compare it with the
 * rate times 1000. The superimposed attack bonus grows by its per-attack amount on each
 * CharacterAttack or AIAttack call. It is read back as that running total.
 */
using UnityEngine;

public class HaloManager {
	
	private static HaloManager _instance;
	
	private float critRate = 0.0f;
	private float critAmt = 0.0f;
	private float vampireAmt = 0.0f;
	private float dodgeAmt = 0.0f;
	private int attackPlusAmt = 0;
	private int attackSuperimposedAmt = 0;
	/// <summary>
	/// Running total built up by CharacterAttack; the reset methods leave it unchanged.
	/// </summary>
	private int attackSuperimposedAmtCurrent = 0;
	private float protectionAmt = 0.0f;
	
	private float aiCritRate = 0.0f;
	private float aiCritAmt = 0.0f;
	private float aiVampireAmt = 0.0f;
	private float aiDodgeAmt = 0.0f;
	private int aiAttackPlusAmt = 0;
	private int aiAttackSuperimposedAmt = 0;
	private int aiAttackSuperimposedAmtCurrent = 0;
	private float aiProtectionAmt = 0.0f;

	public const int HALO_CRITICAL = 1;
	public const int HALO_VAMPIRE = 2;
	public const int HALO_DODGE = 3;
	public const int HALO_ATTACK_PLUS = 4;
	public const int HALO_ATTACK_SUPERIMPOSED = 5;
	
	public static HaloManager GetInstance(){
		if( _instance == null ){
			_instance = new HaloManager();
		}
		
		return _instance;
	}
	
	public void InitCharacterHalo(){
		Debug.Log("InitCharacterHalo dodgeAmt =" + dodgeAmt ); 
		UpdateCharacterHalo();
	}
	
	public void InitAIHalo(){
		UpdateAIHalo();
	}
	
	public void UpdateCharacterHalo(){
		
		//Do nothing
		
	}
	
	public void UpdateAIHalo(){

		//Do nothing

	}
	
	public void ResetCharacterHalo(){
		critRate = 0.0f;
		critAmt = 0.0f;
		vampireAmt = 0.0f;
		dodgeAmt = 0.0f;
		attackPlusAmt = 0;
		attackSuperimposedAmt = 0;
		protectionAmt = 0.0f;
	}
	
	public void ResetAIHalo(){
		aiCritRate = 0.0f;
		aiCritAmt = 0.0f;
		aiVampireAmt = 0.0f;
		aiDodgeAmt = 0.0f;
		aiAttackPlusAmt = 0;
		aiAttackSuperimposedAmt = 0;
		aiProtectionAmt = 0.0f;
	}
	
	/// <summary>
	/// Returns false at once when no dodge amount is set, so no random number is drawn.
	/// </summary>
	public bool AIHaloDodge(){
		if( aiDodgeAmt <= 0.0f ){
			return false;
		}
		
		if( Random.Range(0, 1000) < aiDodgeAmt * 1000 ){
			return true;
		}

		return false;
	}
	
	public bool CharacterHaloDodge(){
	
		if( dodgeAmt <= 0.0f ){
			return false;
		}
		
		// Random.Range with ints excludes the upper bound, so a dodgeAmt of 0.25 succeeds on rolls
		// 0 to 249, which is 250 of the 1000 outcomes.
		if( Random.Range(0, 1000) < dodgeAmt * 1000 ){
			return true;
		}

		return false;
	}
	
	public float AIHaloCritical(){

		if( aiCritAmt <= 1.0f ){
			return 1.0f;
		}
		
		if( aiCritRate <= 0.0f ){
			return 1.0f;
		}
		
		if( Random.Range(0, 1000) < aiCritRate * 1000 ){
			return aiCritAmt;
		}

		return 1.0f;
	}
	
	/// <summary>
	/// Returns a damage multiplier. With critAmt 1.5 and critRate 0.1, rolls 0 to 99 give 1.5 and
	/// all others give 1.0. A critAmt at or below 1 always yields 1.0.
	/// </summary>
	public float CharacterHaloCritical(){

		if( critAmt <= 1.0f ){
			return 1.0f;
		}
		
		if( critRate <= 0.0f ){
			return 1.0f;
		}
		
		if( Random.Range(0, 1000) < critRate * 1000 ){
			return critAmt;
		}

		return 1.0f;
	}
	
	public float AIVampire(){
		return aiVampireAmt;
	}
	
	public float CharacterVampire(){
		return vampireAmt;
	}
	
	public int AIAttackPlusAmt(){
		return aiAttackPlusAmt;
	}
	
	public int CharacterAttackPlusAmt(){
		return attackPlusAmt;
	}
	
	public int AIAttackSuperimposedAmt(){
		return aiAttackSuperimposedAmtCurrent;
	}
	
	public int CharacterAttackSuperimposedAmt(){
		return attackSuperimposedAmtCurrent;
	}
	
	public void CharacterAttack(){
		attackSuperimposedAmtCurrent += attackSuperimposedAmt;
	}
	
	public float AIProtectionAmt(){
		return aiProtectionAmt;
	}
	
	
	public float CharacterProtectionAmt(){
		return protectionAmt;
	}
	
	public void AIAttack(){
		aiAttackSuperimposedAmtCurrent += aiAttackSuperimposedAmt;
	}
	
	/// <summary>
	/// Private, so instances come only through GetInstance.
	/// </summary>
	private HaloManager(){
	}
}
