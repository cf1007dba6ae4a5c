/*
 * Builds and serves a fixed table of 26 hero stat records, plus a price lookup for each hero ID.
 * The first call to GetInstance runs the private constructor, which fills an ArrayList by calling
 * InitHeroData once; later calls return that same instance and list. Records are added in ID
 * order, so the hero with ID n sits at list index n - 1, and GetHeroByID depends on that layout.
 * GetHeroByName scans the list instead, and GetHeroPrice reads nothing from the records: it maps
 * the same ID constants to prices through its own switch.
 */
using UnityEngine;
using System.Collections;
using System;


/// <summary>
/// Has no public constructor, so GetInstance is the only way in. The hero list is filled once and
/// nothing here removes, replaces or re-sorts entries, so every caller sees the same 26 records in
/// the same order.
/// </summary>
public class HeroManager
{
    /// <summary>
    /// Public tuning constant of 1.5. No method of HeroManager applies it, so whatever scaling it
    /// drives happens in the code that reads it.
    /// </summary>
    public const float HERO_LIFE_FACTOR = 1.5f;
    /// <summary>
    /// The IDs from here down run 1 to 26 with no gaps. They are used three ways: as the HeroID
    /// stored in each record, as the list position plus one in GetHeroByID, and as case labels in
    /// GetHeroPrice. Renumbering one, or inserting a hero in the middle, shifts every later index
    /// unless InitHeroData is reordered to match.
    /// </summary>
    public const int HERO_CAOCAO = 1;
    public const int HERO_CAOPI = 2;
    public const int HERO_DAQIAO = 3;
    public const int HERO_DIAOCHAN = 4;
    public const int HERO_GANNING = 5;
    public const int HERO_GUANYU = 6;
    public const int HERO_GUOJIA = 7;
    public const int HERO_LIUBEI = 8;
    public const int HERO_LUXUN = 9;
    public const int HERO_LVBU = 10;
    public const int HERO_SIMAYI = 11;
    public const int HERO_SUNJIAN = 12;
    public const int HERO_SUNQUAN = 13;
    public const int HERO_SUNSHANGXIANG = 14;
    public const int HERO_WUGUOTAI = 15;
    public const int HERO_XIAOQIAO = 16;
    public const int HERO_XUCHU = 17;
    public const int HERO_YUEYING = 18;
    public const int HERO_YUJI = 19;
    public const int HERO_ZHANGFEI = 20;
    public const int HERO_ZHANGJIAO = 21;
    public const int HERO_ZHAOYUN = 22;
    public const int HERO_ZHENJI = 23;
    public const int HERO_ZHOUTAI = 24;
    public const int HERO_ZHOUYU = 25;
    public const int HERO_ZHUGELIANG = 26;

    /// <summary>
    /// Equals the number of records that InitHeroData adds. The bounds check in GetHeroByID and the
    /// result of GetHeroCount use _heros.Count instead, so this value has to be kept in step by
    /// hand.
    /// </summary>
    private const int HERO_NUM = 26;
    /// <summary>
    /// Stays null until the first GetInstance call, which builds the manager and its full hero
    /// table in one step.
    /// </summary>
    private static HeroManager _instance;
    /// <summary>
    /// Holds HeroVO references as plain objects, so every read casts them back with "as". Position
    /// i holds the hero whose ID is i + 1.
    /// </summary>
    private ArrayList _heros;

    /// <summary>
    /// Private, so only GetInstance can run it.
    /// </summary>
    private HeroManager()
    {
        // The list has to exist before InitHeroData runs, because every block in that method calls
        // _heros.Add.
        _heros = new ArrayList();

        // Runs once per instance. Because the singleton makes only one instance, the table is
        // built only once.
        InitHeroData();
    }
	
	/// <summary>
	/// Builds one HeroVO per hero in ascending ID order and appends it, ending with 26 entries.
	/// Each block sets the same core fields. A few blocks also set extra fields (Protection,
	/// AttackPlusFactor, AttackSuperimposed) that the others skip, and those skipped fields keep
	/// whatever values HeroVO gives them by default.
	/// </summary>
	private void InitHeroData()
	{
        // One variable is reused for every hero. Each block assigns a new HeroVO before setting
        // fields, so records already added to the list are not touched when the variable moves on
        // to the next object.
        HeroVO vo;

        //CaoCao
        vo = new HeroVO();
        // Name, Image and Detail all receive the same string for every hero. GetHeroByName matches
        // on Name, so that string must stay unique across the table.
        vo.HeroID = HERO_CAOCAO;
        // HeroType values across the table range from 1 to 7, and several heroes share each value.
        // Their meaning is not interpreted in this class.
        vo.HeroType = 5;
        vo.Name = "CaoCao";
        vo.Image = "CaoCao";
        vo.Detail = "CaoCao";
        // LifeFactorLevel and AttackFactorLevel are 1 for every hero. Only the Crit, Dodge,
        // Vampire, Protection and AttackSuperimposed groups use other level values.
        vo.LifeBase = 1000f;
        vo.LifeFactor = 100f;
        vo.LifeFactorLevel = 1;
        // In every record AttackRangeMin is below AttackRangeMax; for example, 109 against 131
        // here. The max values are written as integer literals, and C# converts them implicitly on
        // assignment.
        vo.AttackRangeMin = 109f;
        vo.AttackRangeMax = 131;
        vo.AttackFactor = 13;
        vo.AttackFactorLevel = 1;
        vo.CritRate = 0f;
        vo.CritAmt = 0f;
        vo.CritFactor = 0f;
        vo.CritFactorLevel = 1;
        vo.CritAll = false;
        vo.VampireAmt = 0f;
        vo.VampireFactor = 0f;
        vo.VampireFactorLevel = 1;
        vo.VampireAll = false;
        vo.SputteringAmt = 0f;
        vo.SputteringFactor = 0f;
        vo.SputteringFactorLevel = 1;
        vo.SputteringAll = false;
        vo.DodgeRate = 0f;
        vo.DodgeAmt = 0f;
        vo.DodgeFactor = 0f;
        vo.DodgeFactorLevel = 1;
        vo.DodgeAll = false;
        vo.AttackPlusAmt = 0;
        // Only CaoCao (1, 4, 20) and ZhouTai (20, 2, 1) set the AttackSuperimposed trio. For all
        // other heroes these fields keep HeroVO's defaults.
        vo.AttackSuperimposedAmt = 1;
        vo.AttackSuperimposedFactor = 4;
        vo.AttackSuperimposedFactorLevel = 20;
        vo.HealAmt = 0f;
        vo.HealFactor = 0f;
        vo.HealFactorLevel = 1;
        vo.HealAll = false;
        _heros.Add(vo);

        //CaoPi
        vo = new HeroVO();
        vo.HeroID = HERO_CAOPI;
        vo.HeroType = 1;
        vo.Name = "CaoPi";
        vo.Image = "CaoPi";
        vo.Detail = "CaoPi";
        vo.LifeBase = 900f;
        vo.LifeFactor = 105f;
        vo.LifeFactorLevel = 1;
        vo.AttackRangeMin = 106f;
        vo.AttackRangeMax = 121;
        vo.AttackFactor = 10;
        vo.AttackFactorLevel = 1;
        vo.CritRate = 0f;
        vo.CritAmt = 0f;
        vo.CritFactor = 0f;
        vo.CritFactorLevel = 1;
        vo.CritAll = false;
        vo.VampireAmt = 0f;
        vo.VampireFactor = 0f;
        vo.VampireFactorLevel = 1;
        vo.VampireAll = false;
        vo.SputteringAmt = 0f;
        vo.SputteringFactor = 0f;
        vo.SputteringFactorLevel = 1;
        vo.SputteringAll = false;
        vo.DodgeRate = 0f;
        vo.DodgeAmt = 0f;
        vo.DodgeFactor = 0f;
        vo.DodgeFactorLevel = 1;
        vo.DodgeAll = false;
        vo.AttackPlusAmt = 0;
        vo.HealAmt = 0f;
        vo.HealFactor = 0f;
        vo.HealFactorLevel = 1;
        vo.HealAll = false;
        // Only CaoCao's successor here, CaoPi, and GuoJia set the Protection fields. Both use a
        // 0.1 base percent, but they differ in factor (0.005 vs 0.003), level (10 vs 1) and the
        // All flag.
        vo.ProtectionPercent = 0.1f;
        vo.ProtectionFactor = 0.005f;
        vo.ProtectionFactorLevel = 10;
        vo.ProtectionAll = false;
        _heros.Add(vo);
		
		//DaQiao
        vo = new HeroVO();
        vo.HeroID = HERO_DAQIAO;
        vo.HeroType = 4;
        vo.Name = "DaQiao";
        vo.Image = "DaQiao";
        vo.Detail = "DaQiao";
		// DaQiao uses the same life and attack numbers as CaoCao (1000, 100, 109 to 131, 13).
		// SunShangXiang and XiaoQiao also share them, so these four differ only in type and their
		// special fields.
		vo.LifeBase = 1000f;
		vo.LifeFactor = 100f;
		vo.LifeFactorLevel = 1;
		vo.AttackRangeMin = 109f;
		vo.AttackRangeMax = 131;
		vo.AttackFactor = 13;
		vo.AttackFactorLevel = 1;
		vo.CritRate = 0f;
		vo.CritAmt = 0f;
		vo.CritFactor = 0f;
		vo.CritFactorLevel = 1;
		vo.CritAll = false;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 0f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		vo.DodgeRate = 0f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0f;
		vo.DodgeFactorLevel = 1;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
		// One of three heroes with a non-zero HealAmt. DaQiao and SunShangXiang both have 60 but
		// different HealFactor (5 vs 8). XiaoQiao has 40 and is the only one with HealAll set.
		vo.HealAmt = 60f;
		vo.HealFactor = 5f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        _heros.Add(vo);

        //DiaoChan
        vo = new HeroVO();
        vo.HeroID = HERO_DIAOCHAN;
        vo.HeroType = 7;
        vo.Name = "DiaoChan";
        vo.Image = "DiaoChan";
        vo.Detail = "DiaoChan";
		vo.LifeBase = 895f;
		vo.LifeFactor = 98f;
		vo.LifeFactorLevel = 1;
		// DiaoChan has the widest spread between min and max attack relative to its values: 40 to
		// 79.
		vo.AttackRangeMin = 40f;
		vo.AttackRangeMax = 79;
		vo.AttackFactor = 6;
		vo.AttackFactorLevel = 1;
		vo.CritRate = 0f;
		vo.CritAmt = 0f;
		vo.CritFactor = 0f;
		vo.CritFactorLevel = 1;
		vo.CritAll = false;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 0f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		vo.DodgeRate = 0f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0f;
		vo.DodgeFactorLevel = 1;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
		vo.HealAmt = 0f;
		vo.HealFactor = 0f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        _heros.Add(vo);

        //GanNing
        vo = new HeroVO();
        vo.HeroID = HERO_GANNING;
        vo.HeroType = 5;
        vo.Name = "GanNing";
        vo.Image = "GanNing";
        vo.Detail = "GanNing";
		vo.LifeBase = 1000f;
		vo.LifeFactor = 108f;
		vo.LifeFactorLevel = 1;
		vo.AttackRangeMin = 129f;
		vo.AttackRangeMax = 141;
		vo.AttackFactor = 15;
		vo.AttackFactorLevel = 1;
		vo.CritRate = 0f;
		vo.CritAmt = 0f;
		vo.CritFactor = 0f;
		vo.CritFactorLevel = 1;
		vo.CritAll = false;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 0f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		// GanNing is one of three heroes with a non-zero DodgeRate, alongside SunQuan and ZhaoYun.
		// DodgeAmt is 0 for every hero in the table; only the rate, factor and level vary.
		vo.DodgeRate = 0.3f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0.008f;
		vo.DodgeFactorLevel = 30;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
		vo.HealAmt = 0f;
		vo.HealFactor = 0f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        _heros.Add(vo);

        //GuanYu
        vo = new HeroVO();
        vo.HeroID = HERO_GUANYU;
        vo.HeroType = 3;
        vo.Name = "GuanYu";
        vo.Image = "GuanYu";
        vo.Detail = "GuanYu";
		vo.LifeBase = 1400f;
		vo.LifeFactor = 115f;
		vo.LifeFactorLevel = 1;
		vo.AttackRangeMin = 119f;
		vo.AttackRangeMax = 131;
		vo.AttackFactor = 14;
		vo.AttackFactorLevel = 1;
		// GuanYu, ZhangFei and ZhaoYun are the only heroes with crit values. GuanYu's crit uses
		// rate 0.2, amount 2, factor 0.01 and level 20, with CritAll left false.
		vo.CritRate = 0.2f;
		vo.CritAmt = 2f;
		vo.CritFactor = 0.01f;
		vo.CritFactorLevel = 20;
		vo.CritAll = false;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 0f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		vo.DodgeRate = 0f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0f;
		vo.DodgeFactorLevel = 1;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
		vo.HealAmt = 0f;
		vo.HealFactor = 0f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        _heros.Add(vo);

        //GuoJia
        vo = new HeroVO();
        vo.HeroID = HERO_GUOJIA;
        vo.HeroType = 6;
        vo.Name = "GuoJia";
        vo.Image = "GuoJia";
        vo.Detail = "GuoJia";
		vo.LifeBase = 1000f;
		vo.LifeFactor = 125f;
		vo.LifeFactorLevel = 1;
		vo.AttackRangeMin = 100f;
		vo.AttackRangeMax = 110;
		vo.AttackFactor = 10;
		vo.AttackFactorLevel = 1;
		vo.CritRate = 0f;
		vo.CritAmt = 0f;
		vo.CritFactor = 0f;
		vo.CritFactorLevel = 1;
		vo.CritAll = false;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 0f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		vo.DodgeRate = 0f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0f;
		vo.DodgeFactorLevel = 1;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
		vo.HealAmt = 0f;
		vo.HealFactor = 0f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        vo.ProtectionPercent = 0.1f;
        vo.ProtectionFactor = 0.003f;
        vo.ProtectionFactorLevel = 1;
        // GuoJia is the only record with ProtectionAll set to true.
        vo.ProtectionAll = true;
        _heros.Add(vo);

        //LiuBei
        vo = new HeroVO();
        vo.HeroID = HERO_LIUBEI;
        vo.HeroType = 5;
        vo.Name = "LiuBei";
        vo.Image = "LiuBei";
        vo.Detail = "LiuBei";
		// LiuBei has some of the lowest base numbers in the table (558 life, 23 to 44 attack)
		// while carrying one of the two highest prices in GetHeroPrice.
		vo.LifeBase = 558f;
		vo.LifeFactor = 78f;
		vo.LifeFactorLevel = 1;
		vo.AttackRangeMin = 23f;
		vo.AttackRangeMax = 44;
		vo.AttackFactor = 6;
		vo.AttackFactorLevel = 1;
		vo.CritRate = 0f;
		vo.CritAmt = 0f;
		vo.CritFactor = 0f;
		vo.CritFactorLevel = 1;
		vo.CritAll = false;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 0f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		vo.DodgeRate = 0f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0f;
		vo.DodgeFactorLevel = 1;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
		vo.HealAmt = 0f;
		vo.HealFactor = 0f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        _heros.Add(vo);

        //LuXun
        vo = new HeroVO();
        vo.HeroID = HERO_LUXUN;
        vo.HeroType = 6;
        vo.Name = "LuXun";
        vo.Image = "LuXun";
        vo.Detail = "LuXun";
        vo.LifeBase = 1233f;
        vo.LifeFactor = 120f;
        vo.LifeFactorLevel = 1;
        vo.AttackRangeMin = 50f;
        vo.AttackRangeMax = 60;
        vo.AttackFactor = 9;
        vo.AttackFactorLevel = 1;
        vo.CritRate = 0f;
        vo.CritAmt = 0f;
        vo.CritFactor = 0f;
        vo.CritFactorLevel = 1;
        vo.CritAll = false;
        vo.VampireAmt = 0f;
        vo.VampireFactor = 0f;
        vo.VampireFactorLevel = 1;
        vo.VampireAll = false;
        vo.SputteringAmt = 0f;
        vo.SputteringFactor = 0f;
        vo.SputteringFactorLevel = 1;
        vo.SputteringAll = false;
        vo.DodgeRate = 0f;
        vo.DodgeAmt = 0f;
        vo.DodgeFactor = 0f;
        vo.DodgeFactorLevel = 1;
        vo.DodgeAll = false;
        // LuXun is the only hero with a non-zero AttackPlusAmt, and the only block that sets
        // AttackPlusFactor and AttackPlusFactorLevel. Every other block leaves those two fields at
        // their defaults.
        vo.AttackPlusAmt = 30;
        vo.AttackPlusFactor = 20;
        vo.AttackPlusFactorLevel = 1;
        vo.HealAmt = 0f;
        vo.HealFactor = 0f;
        vo.HealFactorLevel = 1;
        vo.HealAll = false;
        _heros.Add(vo);

        //LvBu
        vo = new HeroVO();
        vo.HeroID = HERO_LVBU;
        vo.HeroType = 6;
        vo.Name = "LvBu";
        vo.Image = "LvBu";
        vo.Detail = "LvBu";
		vo.LifeBase = 1209f;
		vo.LifeFactor = 113f;
		vo.LifeFactorLevel = 1;
		vo.AttackRangeMin = 89f;
		vo.AttackRangeMax = 101;
		vo.AttackFactor = 12;
		vo.AttackFactorLevel = 1;
		vo.CritRate = 0f;
		vo.CritAmt = 0f;
		vo.CritFactor = 0f;
		vo.CritFactorLevel = 1;
		vo.CritAll = false;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		// SputteringAmt is 1 here and also for SiMaYi, WuGuoTai, YueYing and ZhuGeLiang. It is 0
		// for everyone else, and SputteringFactor is 0 in every record.
		vo.SputteringAmt = 1f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		vo.DodgeRate = 0f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0f;
		vo.DodgeFactorLevel = 1;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
		vo.HealAmt = 0f;
		vo.HealFactor = 0f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        _heros.Add(vo);

        //SiMaYi
        vo = new HeroVO();
        vo.HeroID = HERO_SIMAYI;
        vo.HeroType = 1;
        vo.Name = "SiMaYi";
        vo.Image = "SiMaYi";
        vo.Detail = "SiMaYi";
        // SiMaYi's life numbers (1009, 89) are the same ones SunJian uses.
        vo.LifeBase = 1009f;
        vo.LifeFactor = 89f;
        vo.LifeFactorLevel = 1;
        vo.AttackRangeMin = 120f;
        vo.AttackRangeMax = 144;
        vo.AttackFactor = 15;
        vo.AttackFactorLevel = 1;
        vo.CritRate = 0f;
        vo.CritAmt = 0f;
        vo.CritFactor = 0f;
        vo.CritFactorLevel = 1;
        vo.CritAll = false;
        vo.VampireAmt = 0f;
        vo.VampireFactor = 0f;
        vo.VampireFactorLevel = 1;
        vo.VampireAll = false;
        vo.SputteringAmt = 1f;
        vo.SputteringFactor = 0f;
        vo.SputteringFactorLevel = 1;
        vo.SputteringAll = false;
        vo.DodgeRate = 0f;
        vo.DodgeAmt = 0f;
        vo.DodgeFactor = 0f;
        vo.DodgeFactorLevel = 1;
        vo.DodgeAll = false;
        vo.AttackPlusAmt = 0;
        vo.HealAmt = 0f;
        vo.HealFactor = 0f;
        vo.HealFactorLevel = 1;
        vo.HealAll = false;
        _heros.Add(vo);

        //SunJian
        vo = new HeroVO();
        vo.HeroID = HERO_SUNJIAN;
        vo.HeroType = 1;
        vo.Name = "SunJian";
        vo.Image = "SunJian";
        vo.Detail = "SunJian";
		vo.LifeBase = 1009f;
		vo.LifeFactor = 89f;
		vo.LifeFactorLevel = 1;
		vo.AttackRangeMin = 89f;
		vo.AttackRangeMax = 111;
		vo.AttackFactor = 10;
		vo.AttackFactorLevel = 1;
		vo.CritRate = 0f;
		vo.CritAmt = 0f;
		vo.CritFactor = 0f;
		vo.CritFactorLevel = 1;
		vo.CritAll = false;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 0f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		vo.DodgeRate = 0f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0f;
		vo.DodgeFactorLevel = 1;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
		vo.HealAmt = 0f;
		vo.HealFactor = 0f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        _heros.Add(vo);

        //SunQuan
        vo = new HeroVO();
        vo.HeroID = HERO_SUNQUAN;
        vo.HeroType = 5;
        vo.Name = "SunQuan";
        vo.Image = "SunQuan";
        vo.Detail = "SunQuan";
		vo.LifeBase = 897f;
		vo.LifeFactor = 88f;
		vo.LifeFactorLevel = 1;
		vo.AttackRangeMin = 108f;
		vo.AttackRangeMax = 121;
		vo.AttackFactor = 11;
		vo.AttackFactorLevel = 1;
		vo.CritRate = 0f;
		vo.CritAmt = 0f;
		vo.CritFactor = 0f;
		vo.CritFactorLevel = 1;
		vo.CritAll = false;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 0f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
        vo.DodgeRate = 0.1f;
        vo.DodgeAmt = 0f;
        vo.DodgeFactor = 0.01f;
        vo.DodgeFactorLevel = 40;
        // SunQuan is the only hero with DodgeAll set to true. GanNing and ZhaoYun both have dodge
        // values but leave it false.
        vo.DodgeAll = true;
        vo.AttackPlusAmt = 0;
		vo.HealAmt = 0f;
		vo.HealFactor = 0f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        _heros.Add(vo);

        //SunShangXiang
        vo = new HeroVO();
        vo.HeroID = HERO_SUNSHANGXIANG;
        vo.HeroType = 4;
        vo.Name = "SunShangXiang";
        vo.Image = "SunShangXiang";
        vo.Detail = "SunShangXiang";
		vo.LifeBase = 1000f;
		vo.LifeFactor = 100f;
		vo.LifeFactorLevel = 1;
		vo.AttackRangeMin = 109f;
		vo.AttackRangeMax = 131;
		vo.AttackFactor = 13;
		vo.AttackFactorLevel = 1;
		vo.CritRate = 0f;
		vo.CritAmt = 0f;
		vo.CritFactor = 0f;
		vo.CritFactorLevel = 1;
		vo.CritAll = false;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 0f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		vo.DodgeRate = 0f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0f;
		vo.DodgeFactorLevel = 1;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
		vo.HealAmt = 60f;
		vo.HealFactor = 8f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        _heros.Add(vo);

        //WuGuoTai
        vo = new HeroVO();
        vo.HeroID = HERO_WUGUOTAI;
        vo.HeroType = 2;
        vo.Name = "WuGuoTai";
        vo.Image = "WuGuoTai";
        vo.Detail = "WuGuoTai";
		vo.LifeBase = 1293f;
		vo.LifeFactor = 110f;
		vo.LifeFactorLevel = 1;
		vo.AttackRangeMin = 110f;
		vo.AttackRangeMax = 130;
		vo.AttackFactor = 12;
		vo.AttackFactorLevel = 1;
		vo.CritRate = 0f;
		vo.CritAmt = 0f;
		vo.CritFactor = 0f;
		vo.CritFactorLevel = 1;
		vo.CritAll = false;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 1f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		vo.DodgeRate = 0f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0f;
		vo.DodgeFactorLevel = 1;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
		vo.HealAmt = 0f;
		vo.HealFactor = 0f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        _heros.Add(vo);
		
		//XiaoQiao
        vo = new HeroVO();
        vo.HeroID = HERO_XIAOQIAO;
        vo.HeroType = 4;
        vo.Name = "XiaoQiao";
        vo.Image = "XiaoQiao";
        vo.Detail = "XiaoQiao";
		vo.LifeBase = 1000f;
		vo.LifeFactor = 100f;
		vo.LifeFactorLevel = 1;
		vo.AttackRangeMin = 109f;
		vo.AttackRangeMax = 131;
		vo.AttackFactor = 13;
		vo.AttackFactorLevel = 1;
		vo.CritRate = 0f;
		vo.CritAmt = 0f;
		vo.CritFactor = 0f;
		vo.CritFactorLevel = 1;
		vo.CritAll = false;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 0f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		vo.DodgeRate = 0f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0f;
		vo.DodgeFactorLevel = 1;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
		vo.HealAmt = 40f;
		vo.HealFactor = 8f;
		vo.HealFactorLevel = 1;
		// XiaoQiao is the only record with HealAll set to true.
		vo.HealAll = true;
        _heros.Add(vo);

        //XuChu
        vo = new HeroVO();
        vo.HeroID = HERO_XUCHU;
        vo.HeroType = 6;
        vo.Name = "XuChu";
        vo.Image = "XuChu";
        vo.Detail = "XuChu";
		// XuChu has the highest LifeBase (2500) and LifeFactor (150) in the table, paired with a
		// narrow 69 to 71 attack range and an AttackFactor of 7.
		vo.LifeBase = 2500f;
		vo.LifeFactor = 150f;
		vo.LifeFactorLevel = 1;
		vo.AttackRangeMin = 69f;
		vo.AttackRangeMax = 71;
		vo.AttackFactor = 7;
		vo.AttackFactorLevel = 1;
		vo.CritRate = 0f;
		vo.CritAmt = 0f;
		vo.CritFactor = 0f;
		vo.CritFactorLevel = 1;
		vo.CritAll = false;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 0f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		vo.DodgeRate = 0f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0f;
		vo.DodgeFactorLevel = 1;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
		vo.HealAmt = 0f;
		vo.HealFactor = 0f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        _heros.Add(vo);

        //YueYing
        vo = new HeroVO();
        vo.HeroID = HERO_YUEYING;
        vo.HeroType = 7;
        vo.Name = "YueYing";
        vo.Image = "YueYing";
        vo.Detail = "YueYing";
        vo.LifeBase = 1019f;
        vo.LifeFactor = 92f;
        vo.LifeFactorLevel = 1;
        vo.AttackRangeMin = 91f;
        vo.AttackRangeMax = 111;
        vo.AttackFactor = 12;
        vo.AttackFactorLevel = 1;
        vo.CritRate = 0f;
        vo.CritAmt = 0f;
        vo.CritFactor = 0f;
        vo.CritFactorLevel = 1;
        vo.CritAll = false;
        vo.VampireAmt = 0f;
        vo.VampireFactor = 0f;
        vo.VampireFactorLevel = 1;
        vo.VampireAll = false;
        vo.SputteringAmt = 1f;
        vo.SputteringFactor = 0f;
        vo.SputteringFactorLevel = 1;
        vo.SputteringAll = false;
        vo.DodgeRate = 0f;
        vo.DodgeAmt = 0f;
        vo.DodgeFactor = 0f;
        vo.DodgeFactorLevel = 1;
        vo.DodgeAll = false;
        vo.AttackPlusAmt = 0;
        vo.HealAmt = 0f;
        vo.HealFactor = 0f;
        vo.HealFactorLevel = 1;
        vo.HealAll = false;
        _heros.Add(vo);

        //YuJi
        vo = new HeroVO();
        vo.HeroID = HERO_YUJI;
        vo.HeroType = 7;
        vo.Name = "YuJi";
        vo.Image = "YuJi";
        vo.Detail = "YuJi";
		vo.LifeBase = 897f;
		vo.LifeFactor = 88f;
		vo.LifeFactorLevel = 1;
		vo.AttackRangeMin = 78f;
		vo.AttackRangeMax = 90;
		// At 40, YuJi's AttackFactor is well above every other hero; the rest fall between 6 and
		// 16.
		vo.AttackFactor = 40;
		vo.AttackFactorLevel = 1;
		vo.CritRate = 0f;
		vo.CritAmt = 0f;
		vo.CritFactor = 0f;
		vo.CritFactorLevel = 1;
		vo.CritAll = false;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 0f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		vo.DodgeRate = 0f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0f;
		vo.DodgeFactorLevel = 1;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
		vo.HealAmt = 0f;
		vo.HealFactor = 0f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        _heros.Add(vo);

        //ZhangFei
        vo = new HeroVO();
        vo.HeroID = HERO_ZHANGFEI;
        vo.HeroType = 3;
        vo.Name = "ZhangFei";
        vo.Image = "ZhangFei";
        vo.Detail = "ZhangFei";
		vo.LifeBase = 1400f;
		vo.LifeFactor = 111f;
		vo.LifeFactorLevel = 1;
		vo.AttackRangeMin = 111f;
		vo.AttackRangeMax = 130;
		vo.AttackFactor = 13;
		vo.AttackFactorLevel = 1;
		// ZhangFei is the only hero with CritAll set to true. His rate is 0.3 with amount 1.6,
		// factor 0.01 and level 30.
		vo.CritRate = 0.3f;
		vo.CritAmt = 1.6f;
		vo.CritFactor = 0.01f;
		vo.CritFactorLevel = 30;
		vo.CritAll = true;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 0f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		vo.DodgeRate = 0f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0f;
		vo.DodgeFactorLevel = 1;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
		vo.HealAmt = 0f;
		vo.HealFactor = 0f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        _heros.Add(vo);

        //ZhangJiao
        vo = new HeroVO();
        vo.HeroID = HERO_ZHANGJIAO;
        vo.HeroType = 1;
        vo.Name = "ZhangJiao";
        vo.Image = "ZhangJiao";
        vo.Detail = "ZhangJiao";
		vo.LifeBase = 1300f;
		vo.LifeFactor = 101f;
		vo.LifeFactorLevel = 1;
		vo.AttackRangeMin = 90f;
		vo.AttackRangeMax = 129;
		vo.AttackFactor = 12;
		vo.AttackFactorLevel = 1;
		vo.CritRate = 0f;
		vo.CritAmt = 0f;
		vo.CritFactor = 0f;
		vo.CritFactorLevel = 1;
		vo.CritAll = false;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 0f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		vo.DodgeRate = 0f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0f;
		vo.DodgeFactorLevel = 1;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
		vo.HealAmt = 0f;
		vo.HealFactor = 0f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        _heros.Add(vo);

        //ZhaoYun
        vo = new HeroVO();
        vo.HeroID = HERO_ZHAOYUN;
        vo.HeroType = 3;
        vo.Name = "ZhaoYun";
        vo.Image = "ZhaoYun";
        vo.Detail = "ZhaoYun";
		vo.LifeBase = 1302f;
		vo.LifeFactor = 105f;
		vo.LifeFactorLevel = 1;
		vo.AttackRangeMin = 90f;
		vo.AttackRangeMax = 151;
		vo.AttackFactor = 14;
		vo.AttackFactorLevel = 1;
		// ZhaoYun is the only hero with both crit and dodge values. The crit pairs a low 0.05 rate
		// with a large 10 amount. The dodge uses rate 0.1, factor 0.0057 and level 20.
		vo.CritRate = 0.05f;
		vo.CritAmt = 10f;
		vo.CritFactor = 0.001f;
		vo.CritFactorLevel = 30;
		vo.CritAll = false;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 0f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		vo.DodgeRate = 0.1f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0.0057f;
		vo.DodgeFactorLevel = 20;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
		vo.HealAmt = 0f;
		vo.HealFactor = 0f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        _heros.Add(vo);

        //ZhenJi
        vo = new HeroVO();
        vo.HeroID = HERO_ZHENJI;
        vo.HeroType = 7;
        vo.Name = "ZhenJi";
        vo.Image = "ZhenJi";
        vo.Detail = "ZhenJi";
        vo.LifeBase = 982f;
        vo.LifeFactor = 100f;
        vo.LifeFactorLevel = 1;
        vo.AttackRangeMin = 110f;
        vo.AttackRangeMax = 151;
        vo.AttackFactor = 13;
        vo.AttackFactorLevel = 1;
        vo.CritRate = 0f;
        vo.CritAmt = 0f;
        vo.CritFactor = 0f;
        vo.CritFactorLevel = 1;
        vo.CritAll = false;
        // ZhenJi and ZhouYu are the only heroes with a non-zero VampireAmt. ZhenJi uses 0.1 with
        // level 6 and is the only one with VampireAll set to true.
        vo.VampireAmt = 0.1f;
        vo.VampireFactor = 0.01f;
        vo.VampireFactorLevel = 6;
        vo.VampireAll = true;
        vo.SputteringAmt = 0f;
        vo.SputteringFactor = 0f;
        vo.SputteringFactorLevel = 1;
        vo.SputteringAll = false;
        vo.DodgeRate = 0f;
        vo.DodgeAmt = 0f;
        vo.DodgeFactor = 0f;
        vo.DodgeFactorLevel = 1;
        vo.DodgeAll = false;
        vo.AttackPlusAmt = 0;
        vo.HealAmt = 0f;
        vo.HealFactor = 0f;
        vo.HealFactorLevel = 1;
        vo.HealAll = false;
        _heros.Add(vo);

        //ZhouTai
        vo = new HeroVO();
        vo.HeroID = HERO_ZHOUTAI;
        vo.HeroType = 2;
        vo.Name = "ZhouTai";
        vo.Image = "ZhouTai";
        vo.Detail = "ZhouTai";
		vo.LifeBase = 1103f;
		vo.LifeFactor = 100f;
		vo.LifeFactorLevel = 1;
		vo.AttackRangeMin = 70f;
		vo.AttackRangeMax = 90;
		vo.AttackFactor = 9;
		vo.AttackFactorLevel = 1;
		vo.CritRate = 0f;
		vo.CritAmt = 0f;
		vo.CritFactor = 0f;
		vo.CritFactorLevel = 1;
		vo.CritAll = false;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 0f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		vo.DodgeRate = 0f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0f;
		vo.DodgeFactorLevel = 1;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
        // These values (20, 2, 1) are the second of the two AttackSuperimposed sets; the other
        // belongs to CaoCao.
        vo.AttackSuperimposedAmt = 20;
        vo.AttackSuperimposedFactor = 2;
        vo.AttackSuperimposedFactorLevel = 1;
        vo.HealAmt = 0f;
		vo.HealFactor = 0f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        _heros.Add(vo);

        //ZhouYu
        vo = new HeroVO();
        vo.HeroID = HERO_ZHOUYU;
        vo.HeroType = 2;
        vo.Name = "ZhouYu";
        vo.Image = "ZhouYu";
        vo.Detail = "ZhouYu";
		// ZhouYu has the lowest LifeBase in the table (300), but a LifeFactor of 120 and a
		// VampireAmt of 0.15.
		vo.LifeBase = 300f;
		vo.LifeFactor = 120f;
		vo.LifeFactorLevel = 1;
		vo.AttackRangeMin = 120f;
		vo.AttackRangeMax = 155;
		vo.AttackFactor = 15;
		vo.AttackFactorLevel = 1;
		vo.CritRate = 0f;
		vo.CritAmt = 0f;
		vo.CritFactor = 0f;
		vo.CritFactorLevel = 1;
		vo.CritAll = false;
		vo.VampireAmt = 0.15f;
		vo.VampireFactor = 0.01f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 0f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		vo.DodgeRate = 0f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0f;
		vo.DodgeFactorLevel = 1;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
		vo.HealAmt = 0f;
		vo.HealFactor = 0f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        _heros.Add(vo);

        //ZhuGeLiang
        vo = new HeroVO();
        vo.HeroID = HERO_ZHUGELIANG;
        vo.HeroType = 2;
        vo.Name = "ZhuGeLiang";
        vo.Image = "ZhuGeLiang";
        vo.Detail = "ZhuGeLiang";
		// The integer literals 1100 and 110 are converted implicitly, just like the "f" floats
		// used in other blocks.
		vo.LifeBase = 1100;
		vo.LifeFactor = 110;
		vo.LifeFactorLevel = 1;
		// ZhuGeLiang has the highest attack range (140 to 164) and AttackFactor (16) outside
		// YuJi's outlier factor.
		vo.AttackRangeMin = 140f;
		vo.AttackRangeMax = 164;
        vo.AttackFactor = 16;
		vo.AttackFactorLevel = 1;
		vo.CritRate = 0f;
		vo.CritAmt = 0f;
		vo.CritFactor = 0f;
		vo.CritFactorLevel = 1;
		vo.CritAll = false;
		vo.VampireAmt = 0f;
		vo.VampireFactor = 0f;
		vo.VampireFactorLevel = 1;
		vo.VampireAll = false;
		vo.SputteringAmt = 1f;
		vo.SputteringFactor = 0f;
		vo.SputteringFactorLevel = 1;
		vo.SputteringAll = false;
		vo.DodgeRate = 0f;
		vo.DodgeAmt = 0f;
		vo.DodgeFactor = 0f;
		vo.DodgeFactorLevel = 1;
		vo.DodgeAll = false;
		vo.AttackPlusAmt = 0;
		vo.HealAmt = 0f;
		vo.HealFactor = 0f;
		vo.HealFactorLevel = 1;
		vo.HealAll = false;
        // The last Add brings the list to 26, so IDs 1 to 26 all resolve in GetHeroByID.
        _heros.Add(vo);
	}

    /// <summary>
    /// Builds the manager on the first call and hands back the same object afterward. The hero
    /// table is therefore fully filled before any caller can query it.
    /// </summary>
    public static HeroManager GetInstance()
    {
        // A null field means no instance has been made yet. After the assignment below, this
        // branch is never taken again.
        if (_instance == null)
        {
            _instance = new HeroManager();
        }

        return _instance;
    }
    /// <summary>
    /// Walks the list in ID order and returns the first record whose Name matches exactly. It
    /// returns null when nothing matches, including for a null or empty argument.
    /// </summary>
    public HeroVO GetHeroByName(string name)
    {
        for (int i = 0; i < _heros.Count; i++)
        {
            // string.Equals(string) is ordinal and case-sensitive, so "caocao" does not match
            // "CaoCao". A null argument makes it return false rather than throw.
            if ((_heros[i] as HeroVO).Name.Equals(name))
            {
                // Returns the shared record itself, so changes a caller makes to it are seen by
                // every later lookup.
                return _heros[i] as HeroVO;
            }
        }
        return null;
    }
    /// <summary>
    /// Maps an ID straight to a list position instead of searching. It returns null for anything
    /// outside 1 to the current count.
    /// </summary>
    public HeroVO GetHeroByID(int id)
    {
        // Rejects 0, negative numbers and anything above the count before indexing; without this
        // check, the ArrayList indexer would throw. With 26 heroes, both 0 and 27 return null.
        if (id <= 0 || id > _heros.Count)
        {
            return null;
        }
        // IDs start at 1 and list positions at 0, so, for example, ID 6 (GuanYu) reads index 5.
        // This works only as long as InitHeroData adds heroes in ID order.
        return _heros[id-1] as HeroVO;
    }
    /// <summary>
    /// Returns 26 once InitHeroData has run. Callers can loop IDs from 1 up to this value and pass
    /// each one to GetHeroByID.
    /// </summary>
    public int GetHeroCount()
    {
        return _heros.Count;
    }
    /// <summary>
    /// Maps a hero ID to its price through a fixed switch, independent of the HeroVO records. Any
    /// ID without a case label falls through and leaves price at 0.
    /// </summary>
    public int GetHeroPrice(int heroID)
    {
        int price = 0;
        switch (heroID)
        {
            // CaoCao's price is 0, the same value an unknown ID returns. A caller cannot tell a
            // free hero from an invalid ID by the result alone.
            case HERO_CAOCAO:
                price = 0;
            break;

            case HERO_CAOPI:
                price = 7800;
                break;

            case HERO_DAQIAO:
                price = 12000;
                break;

            case HERO_DIAOCHAN:
                price = 78000;
                break;

            case HERO_GANNING:
                price = 17500;
                break;

            case HERO_GUANYU:
                price = 22000;
                break;

            case HERO_GUOJIA:
                price = 33000;
                break;

            // 100000 is the highest price, shared by LiuBei and ZhuGeLiang.
            case HERO_LIUBEI:
                price = 100000;
                break;

            case HERO_LUXUN:
                price = 3200;
                break;

            case HERO_LVBU:
                price = 3900;
                break;

            case HERO_SIMAYI:
                price = 79000;
                break;

            case HERO_SUNJIAN:
                price = 19000;
                break;

            case HERO_SUNQUAN:
                price = 90000;
                break;

            case HERO_SUNSHANGXIANG:
                price = 9900;
                break;

            case HERO_WUGUOTAI:
                price = 21000;
                break;

            case HERO_XIAOQIAO:
                price = 41000;
                break;

            case HERO_XUCHU:
                price = 9800;
                break;

            case HERO_YUEYING:
                price = 26000;
                break;

            case HERO_YUJI:
                price = 23000;
                break;

            case HERO_ZHANGFEI:
                price = 11000;
                break;

            case HERO_ZHANGJIAO:
                price = 1000;
                break;

            case HERO_ZHAOYUN:
                price = 92000;
                break;

            case HERO_ZHENJI:
                price = 69000;
                break;

            case HERO_ZHOUTAI:
                price = 63000;
                break;

            // 600 is the lowest non-zero price.
            case HERO_ZHOUYU:
                price = 600;
                break;

            case HERO_ZHUGELIANG:
                price = 100000;
                break;
        }

        // Always an int of 0 or more: either a matched case value or the initial 0.
        return price;
    }
}
