/*
 * Holds one skill's name, type, effect ID, attack count and attack range bounds as plain get/set
 * properties with no validation.
 */
using System;

public class SkillVO
{
	private String skillName;
	private int skillType;
	private int skillEffectID;
	private int attackNum;
	private int attackRangeMin;
	/// <summary>
	/// Nothing here keeps AttackRangeMin at or below AttackRangeMax; callers set both bounds
	/// independently.
	/// </summary>
	private int attackRangeMax;
	
	/// <summary>
	/// Leaves every field at its default: the name is null and the integers are 0.
	/// </summary>
	public SkillVO ()
	{
	}
	
	public String SkillName {
		set {
			skillName = value;
		}
		get {
			return skillName;
		}
	}
	
	public int SkillType {
		set {
			skillType = value;
		}
		get {
			return skillType;
		}
	}
	
	public int SkillEffectID {
		set {
			skillEffectID = value;
		}
		get {
			return skillEffectID;
		}
	}
	
	public int AttackNum {
    set {
      attackNum = value;
    }
    get {
      return attackNum;
    }
  }
  
  public int AttackRangeMin {
    set {
      attackRangeMin = value;
    }
    get {
      return attackRangeMin;
    }
  }
  
  public int AttackRangeMax {
    set {
      attackRangeMax = value;
    }
    get {
      return attackRangeMax;
    }
  }
}
