/*
 * Holds one hero's base stats and, for most stats, a level threshold and a per-level step. The
 * level getters share one rule: at or below the threshold they return the base value, and above it
 * they add (level - threshold) * factor. Some getters test >= and some test <=, but at level ==
 * threshold both give (level - threshold) = 0, so the result is the same. Attack damage, critical
 * hits and dodge roll UnityEngine.Random, so those results change from call to call. The fields
 * are only read, so they must be set through the properties before any getter is used.
 */
using System;
using UnityEngine;

public class HeroVO
{
    private int heroID;

    private int heroType;

	private string name;

    private string image;

    private string detail;

	private int lifeBase;
		
    private int lifeFactor;
		
    private int lifeFactorLevel;

	private int attackRangeMin;
		
    private int attackRangeMax;
		
    private int attackFactor;
		
    private int attackFactorLevel;

	//暴击属性（**）
    private float critRate;
		
    private float critAmt;
		
    private float critFactor;
		
    private int critFactorLevel;
		
    private bool critAll;

	//吸血属性
    private float vampireAmt;
		
    private float vampireFactor;
		
    private int vampireFactorLevel;
		
    private bool vampireAll;

	//溅射属性
    private float sputteringAmt;
		
    private float sputteringFactor;
		
    private int sputteringFactorLevel;
		
    private bool sputteringAll;

	//闪避属性（**）
    private float dodgeRate;
		
    private float dodgeAmt;
		
    private float dodgeFactor;
		
    private int dodgeFactorLevel;
		
    private bool dodgeAll;

	//攻击叠加
    private int attackSuperimposedAmt;
		
    private int attackSuperimposedFactor;
		
    private int attackSuperimposedFactorLevel;

	//治疗属性
    private float healAmt;
		
    private float healFactor;
		
    private int healFactorLevel;
		
    private bool healAll;

	//攻击伤害增加值属性
    private int attackPlusAmt;
		
    private int attackPlusFactor;
		
    private int attackPlusFactorLevel;
	
	//保护
	private float protectionPercent;
	
	private float protectionFactor;
		
    private int protectionFactorLevel;
		
    private bool protectionAll;

    public HeroVO()
    {

    }

    public int HeroID
    {
        get { return this.heroID; }
        set { this.heroID = value; }
    }

    public int HeroType
    {
        get { return this.heroType; }
        set { this.heroType = value; }
    }

    public string Name
    {
        get { return this.name; }
        set { this.name = value; }
    }

    public string Image
    {
        get { return this.image; }
        set { this.image = value; }
    }

    public string Detail
    {
        get { return this.detail; }
        set { this.detail = value; }
    }

    /// <summary>
    /// The float setter casts to the int field, which drops the fraction: 12.9 is stored as 12.
    /// LifeFactor and AttackRangeMin do the same.
    /// </summary>
    public float LifeBase
    {
        get { return this.lifeBase; }
        set { this.lifeBase = (int)value; }
    }

    /// <summary>
    /// The life value is built as an int and then scaled by HeroManager.HERO_LIFE_FACTOR. For
    /// example, lifeBase 100, lifeFactor 10, lifeFactorLevel 5 and level 8 give 100 + 3 * 10 = 130
    /// before scaling.
    /// </summary>
    public int GetLifeCount(int level)
    {
        int amt;
        if (level >= this.lifeFactorLevel)
        {
            amt = this.lifeBase + (level - this.lifeFactorLevel) * this.lifeFactor;
        }
        else
        {
            amt = this.lifeBase;
        }

        // The cast truncates toward zero after the multiply, so any fractional life is dropped.
        amt = (int)(amt * HeroManager.HERO_LIFE_FACTOR);
        return amt;
    }
  
    public string GetSpecialSkillDesc(int level)
    {
		return "No";
    }

    public string GetHeroTip(int level)
    {
      	return "No";
    }

    public float LifeFactor
    {
        get { return this.lifeFactor; }
        set { this.lifeFactor = (int)value; }
    }

    public int LifeFactorLevel
    {
        get { return this.lifeFactorLevel; }
        set { this.lifeFactorLevel = value; }
    }

    public float AttackRangeMin
    {
        get { return this.attackRangeMin; }
        set { this.attackRangeMin = (int)value; }
    }

    /// <summary>
    /// GetAttackMin and GetAttackMax add the same level bonus to each end of the range, so they
    /// bound every result GetAttackDamage can give at that level.
    /// </summary>
    public int GetAttackMin(int level)
    {
        if(level >= attackFactorLevel)
        {
            return attackRangeMin + (level - attackFactorLevel) * attackFactor;
        }
        return attackRangeMin;
    }

    public int GetAttackMax(int level)
    {
        if(level >= attackFactorLevel)
        {
            return attackRangeMax + (level - attackFactorLevel) * attackFactor;
        }
        return attackRangeMax;
    }

    public int GetAttackDamage(int level)
    {
        // The integer overload of Random.Range excludes its upper bound, so the + 1 lets
        // attackRangeMax itself be rolled. For example, range 10..15 with factor 2, factorLevel 1
        // and level 4 rolls 10..15 and adds 6, giving 16..21.
        int amt = UnityEngine.Random.Range(attackRangeMin, attackRangeMax + 1);
        int sum;
        if (level >= attackFactorLevel)
        {
            sum = amt + (level - attackFactorLevel) * attackFactor;
        }
        else
        {
            sum = amt;
        }
        return sum;
    }

    public int AttackRangeMax
    {
        get { return this.attackRangeMax; }
        set { this.attackRangeMax = value; }
    }

    public int AttackFactor
    {
        get { return this.attackFactor; }
        set { this.attackFactor = value; }
    }

    public int AttackFactorLevel
    {
        get { return this.attackFactorLevel; }
        set { this.attackFactorLevel = value; }
    }

    public float CritRate
    {
        get { return this.critRate; }
        set { this.critRate = value; }
    }

    /// <summary>
    /// The result is a damage multiplier, and 1.0 means no critical hit. The guards read the base
    /// critRate rather than the level rate, so a hero with critRate &lt;= 0 never crits even if
    /// critFactor would raise the rate at higher levels.
    /// </summary>
    public float GetCriticalAmt(int level)
    {
        if (critRate <= 0)
        {
            return 1.0f;
        }
        if (critAmt < 1.0f)
        {
            return 1.0f;
        }
        // The roll 0..999 is compared with rate * 1000. For example, a rate of 0.25 crits on rolls
        // 0..249, which is 25% of rolls. A rate of 1 or more crits on every roll.
        int randomAmt = UnityEngine.Random.Range(0, 1000);
        if (randomAmt < GetCriticalRate(level) * 1000)
        {
          	return critAmt;
        }
        return 1.0f;
    }

    /// <summary>
    /// The result is not capped, so a large critFactor or level can push the rate past 1.
    /// </summary>
    public float GetCriticalRate(int level)
    {
        float amt;
        if (level <= critFactorLevel)
        {
          	amt = critRate; 
        }
        else
        {
          	amt = critRate + (level - critFactorLevel) * critFactor;
        }
        return amt;
    }

    public float CritAmt
    {
        get { return this.critAmt; }
        set { this.critAmt = value; }
    }

    public float CritFactor
    {
        get { return this.critFactor; }
        set { this.critFactor = value; }
    }

    public int CritFactorLevel
    {
        get { return this.critFactorLevel; }
        set { this.critFactorLevel = value; }
    }

    public bool CritAll
    {
        get { return this.critAll; }
        set { this.critAll = value; }
    }

    public float VampireAmt
    {
        get { return this.vampireAmt; }
        set { this.vampireAmt = value; }
    }

    /// <summary>
    /// The result has no upper bound and is returned as a float.
    /// </summary>
    public float GetVampireAmt(int level)
    {
        float amt;
        if (level <= vampireFactorLevel)
        {
            amt = vampireAmt; 
        }
        else
        {
            amt = vampireAmt + (level - vampireFactorLevel) * vampireFactor;
        }
        return amt;
    }

    public float VampireFactor
    {
        get { return this.vampireFactor; }
        set { this.vampireFactor = value; }
    }

    public int VampireFactorLevel
    {
        get { return this.vampireFactorLevel; }
        set { this.vampireFactorLevel = value; }
    }

    public bool VampireAll
    {
        get { return this.vampireAll; }
        set { this.vampireAll = value; }
    }

    public float SputteringAmt
    {
        get { return this.sputteringAmt; }
        set { this.sputteringAmt = value; }
    }

    /// <summary>
    /// The result is kept in 0..1. A base of 0 or less always returns 0, and a base of 1 or more
    /// always returns 1, whatever the level. Otherwise the growth is capped with Math.Min. For
    /// example, base 0.2, factor 0.05, factorLevel 4 and level 10 give 0.2 + 0.3 = 0.5.
    /// </summary>
    public float GetSputteringAmt(int level)
    {
        if (SputteringAmt <= 0)
        {
          	return 0;	
        }
        if (SputteringAmt >= 1.0f)
        {
          	return 1.0f;	
        }
        if (level >= sputteringFactorLevel) 
        {
          	return Math.Min(1.0f, sputteringAmt + (level - sputteringFactorLevel) * sputteringFactor);
        }
        return sputteringAmt;
    }

    public float SputteringFactor
    {
        get { return this.sputteringFactor; }
        set { this.sputteringFactor = value; }
    }

    public int SputteringFactorLevel
    {
        get { return this.sputteringFactorLevel; }
        set { this.sputteringFactorLevel = value; }
    }

    public bool SputteringAll
    {
        get { return this.sputteringAll; }
        set { this.sputteringAll = value; }
    }

    public float DodgeRate
    {
        get { return this.dodgeRate; }
        set { this.dodgeRate = value; }
    }

    public float DodgeAmt
    {
        get { return this.dodgeAmt; }
        set { this.dodgeAmt = value; }
    }

    /// <summary>
    /// This uses the same 0..999 roll as the critical check. A level rate of 0.1 dodges on rolls
    /// 0..99, and a rate of 0 or less never dodges.
    /// </summary>
    public bool Dodge(int level)
    {
        float amt = GetDodgeAmt(level);
        int ramdom = UnityEngine.Random.Range(0, 1000);
        if (ramdom < amt * 1000)
        {
            return true;
        }
        return false;
    }
    public float GetDodgeAmt(int level)
    {
        float amt;
        if (level <= dodgeFactorLevel)
        {
            amt = dodgeRate;
        }
        else
        {
            amt = dodgeRate + (level - dodgeFactorLevel) * dodgeFactor;
        }
        return amt;
    }

    public float DodgeFactor
    {
        get { return this.dodgeFactor; }
        set { this.dodgeFactor = value; }
    }

    public int DodgeFactorLevel
    {
        get { return this.dodgeFactorLevel; }
        set { this.dodgeFactorLevel = value; }
    }

    public bool DodgeAll
    {
        get { return this.dodgeAll; }
        set { this.dodgeAll = value; }
    }

    public int AttackSuperimposedAmt
    {
        get { return this.attackSuperimposedAmt; }
        set { this.attackSuperimposedAmt = value; }
    }
    /// <summary>
    /// This uses integer arithmetic only, so the result grows in whole steps of
    /// attackSuperimposedFactor.
    /// </summary>
    public int GetAttackSuperimposedAmt(int level)
    {
        if (level >= attackSuperimposedFactorLevel)
        {
            return attackSuperimposedAmt + (level - attackSuperimposedFactorLevel) * attackSuperimposedFactor;
        }
        return attackSuperimposedAmt;
    }

    public int AttackSuperimposedFactor
    {
        get { return this.attackSuperimposedFactor; }
        set { this.attackSuperimposedFactor = value; }
    }

    public int AttackSuperimposedFactorLevel
    {
        get { return this.attackSuperimposedFactorLevel; }
        set { this.attackSuperimposedFactorLevel = value; }
    }

    public float HealAmt
    {
        get { return this.healAmt; }
        set { this.healAmt = value; }
    }

    /// <summary>
    /// The float sum is cast to int, which truncates. For example, 10.5 + 2 * 1.3 = 13.1 returns
    /// 13.
    /// </summary>
    public int GetHealAmt(int level)
    {
        if (level >= healFactorLevel)
        {
            return (int)(HealAmt + (level - healFactorLevel) * healFactor);
        }
        return (int)HealAmt;
    }

    public float HealFactor
    {
        get { return this.healFactor; }
        set { this.healFactor = value; }
    }

    public int HealFactorLevel
    {
        get { return this.healFactorLevel; }
        set { this.healFactorLevel = value; }
    }

    public bool HealAll
    {
        get { return this.healAll; }
        set { this.healAll = value; }
    }

    public int AttackPlusAmt
    {
        get { return this.attackPlusAmt; }
        set { this.attackPlusAmt = value; }
    }

    public int GetAttackPlusAmt(int level)
    {
        if (level >= attackPlusFactorLevel)
        {
            return attackPlusAmt+ (level - attackPlusFactorLevel) * attackPlusFactor;
        }
        return attackPlusAmt;
    }
    
    public int AttackPlusFactor
    {
        get { return this.attackPlusFactor; }
        set { this.attackPlusFactor = value; }
    }

    public int AttackPlusFactorLevel
    {
        get { return this.attackPlusFactorLevel; }
        set { this.attackPlusFactorLevel = value; }
    }
	
	
	public float ProtectionPercent
    {
        get { return this.protectionPercent; }
        set { this.protectionPercent = value; }
    }
	
	
	public float ProtectionFactor
    {
        get { return this.protectionFactor; }
        set { this.protectionFactor = value; }
    }
	
	public int ProtectionFactorLevel
    {
        get { return this.protectionFactorLevel; }
        set { this.protectionFactorLevel = value; }
    }
	
	/// <summary>
	/// Unlike the sputtering value, this percentage is not clamped, so it can grow past any bound
	/// as the level rises.
	/// </summary>
	public float GetProtectionAmt(int level)
	{
		if(level >= protectionFactorLevel)
		{
			return protectionPercent + (level - protectionFactorLevel) * ProtectionFactor;
		}
		return protectionPercent;
	}
	
	public bool ProtectionAll
    {
        get { return this.protectionAll; }
        set { this.protectionAll = value; }
    }
}
