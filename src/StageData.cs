/*
 * Defines the integer codes for what a stage grid cell holds, and declares the grids that store
 * them. Each BACKGROUND_ constant is a different number between 0 and 65, so a cell can be kept as
 * a plain int in a two-dimensional array. The class also holds one static reference of its own
 * type, one general grid, and a separate grid field for each stage number from 1 to 300. None of
 * these fields has an initializer, so every one of them reads as null until something assigns it.
 */
using UnityEngine;

public partial class StageData {
	/// <summary>
	/// Zero is also the default value of an int, so every cell of a newly allocated int[,] already
	/// reads as BACKGROUND_BLANK. Because these are const, their values are copied into calling
	/// code at compile time, and a changed number reaches another assembly only after that assembly
	/// is rebuilt.
	/// </summary>
	public const int BACKGROUND_BLANK = 0;
	public const int BACKGROUND_WALL = 1;
	public const int BACKGROUND_GOLD = 2;
	public const int BACKGROUND_CHAIN = 3;
	public const int BACKGROUND_DCHAIN = 4;	
	public const int BACKGROUND_TCHAIN = 5;
	
	/// <summary>
	/// The numbering continues straight on from the chain codes above. The blank lines between
	/// groups do not affect the values.
	/// </summary>
	public const int BACKGROUND_W_BLANK = 6;
	public const int BACKGROUND_GOLD_H = 7;
	public const int BACKGROUND_MUSHROOM = 8;
	
	public const int BACKGROUND_WALL_TYPE2 = 9;
	
	public const int BACKGROUND_MUD = 10;
	public const int BACKGROUND_BLANK_NO_FRUIT = 11;
	public const int BACKGROUND_BLANK_TRAPPED_FRUIT = 12;
	
	/// <summary>
	/// From here up to BACKGROUND_PIG, the codes run consecutively from 13 to 57 with no value
	/// repeated. A switch or lookup keyed on these numbers can therefore tell every name apart.
	/// </summary>
	public const int BACKGROUND_FRUIT_ENEMY_3 = 13;
    public const int BACKGROUND_FRUIT_ENEMY_2 = 14;
    public const int BACKGROUND_FRUIT_ENEMY_1 = 15;
    public const int BACKGROUND_MUD_1 = 16;
    public const int BACKGROUND_MUD_2 = 17;
    public const int BACKGROUND_MUD_3 = 18;
    public const int BACKGROUND_MUSHROOM_1 = 19;
    public const int BACKGROUND_MUSHROOM_2 = 20;
    public const int BACKGROUND_BLANK_TRAPPED_INMUD_FRUIT = 21;
    
    /// <summary>
    /// These four codes, 22 to 25, repeat the plain, _1, _2, _3 suffix pattern that the mud codes
    /// 16 to 18 and the bug codes 27 to 30 also use. They sit in their own contiguous block.
    /// </summary>
    public const int BACKGROUND_BLANK_NO_FRUIT_MUD = 22;
    public const int BACKGROUND_BLANK_NO_FRUIT_MUD_1 = 23;
    public const int BACKGROUND_BLANK_NO_FRUIT_MUD_2 = 24;
    public const int BACKGROUND_BLANK_NO_FRUIT_MUD_3 = 25;
    
    public const int BACKGROUND_BUG = 26;
    public const int BACKGROUND_BUG_MUD = 27;
    public const int BACKGROUND_BUG_MUD_1 = 28;
    public const int BACKGROUND_BUG_MUD_2 = 29;
    public const int BACKGROUND_BUG_MUD_3 = 30;
    
    
    public const int BACKGROUND_EGG_1 = 31;
    public const int BACKGROUND_EGG_2 = 32;
    public const int BACKGROUND_EGG_3 = 33;
    
    public const int BACKGROUND_MUSHROOM_MUD = 34;
    public const int BACKGROUND_MUSHROOM_MUD_1 = 35;
    public const int BACKGROUND_MUSHROOM_MUD_2 = 36;
    public const int BACKGROUND_MUSHROOM_MUD_3 = 37;
    
    public const int BACKGROUND_MUSHROOM_1_MUD = 38;
    public const int BACKGROUND_MUSHROOM_1_MUD_1 = 39;
    public const int BACKGROUND_MUSHROOM_1_MUD_2 = 40;
    public const int BACKGROUND_MUSHROOM_1_MUD_3 = 41;
    
    public const int BACKGROUND_MUSHROOM_2_MUD = 42;
    public const int BACKGROUND_MUSHROOM_2_MUD_1 = 43;
    public const int BACKGROUND_MUSHROOM_2_MUD_2 = 44;
    public const int BACKGROUND_MUSHROOM_2_MUD_3 = 45;
    
    public const int BACKGROUND_FLOWER_1 = 46;
    public const int BACKGROUND_FLOWER_2 = 47;
    public const int BACKGROUND_FLOWER_3 = 48;
    
    public const int BACKGROUND_ICE_FRUIT_1 = 49;
    public const int BACKGROUND_ICE_FRUIT_2 = 50;
    public const int BACKGROUND_ICE_FRUIT_3 = 51;
    
    public const int BACKGROUND_SUN = 52;
    
    public const int BACKGROUND_PUMPKIN_1 = 53;
    public const int BACKGROUND_PUMPKIN_2 = 54;
    public const int BACKGROUND_PUMPKIN_3 = 55;
    public const int BACKGROUND_PUMPKIN_4 = 56;
    
    public const int BACKGROUND_PIG = 57;

    /// <summary>
    /// The numbering jumps here from 57 to 60, so 58 and 59 are not assigned to any constant in
    /// this class. A new constant given either value would not collide with an existing one.
    /// </summary>
    public const int BACKGROUND_CHAIN_MUD = 60;
    public const int BACKGROUND_CHAIN_MUD_1 = 61;
    public const int BACKGROUND_CHAIN_MUD_2 = 62;
    
    /// <summary>
    /// The DCHAIN mud codes 63 to 65 follow the CHAIN mud codes 60 to 62 directly. This makes 65
    /// the highest code defined here.
    /// </summary>
    public const int BACKGROUND_DCHAIN_MUD = 63;
    public const int BACKGROUND_DCHAIN_MUD_1 = 64;
    public const int BACKGROUND_DCHAIN_MUD_2 = 65;

	/// <summary>
	/// A single StageData reference stored on the class itself, so all code reading it sees the
	/// same object. As a static reference field it starts as null.
	/// </summary>
	static StageData _instance;
	/// <summary>
	/// A rectangular two-dimensional grid of cell codes, addressed by two integer indices. Every
	/// row has the same length. It is null until an array is assigned.
	/// </summary>
	int [,] _data;
    /// <summary>
    /// There is one separate field per stage number, declared in descending order from 300 to 1.
    /// Because they are individual fields rather than entries in one array, code that needs a grid
    /// by stage number has to name the matching field explicitly. Each field stays null until
    /// assigned.
    /// </summary>
    int [,] stage300Data, stage299Data, stage298Data, stage297Data, stage296Data, 
    stage295Data, stage294Data, stage293Data, stage292Data, stage291Data, stage290Data, 
    stage289Data, stage288Data, stage287Data, stage286Data, stage285Data, stage284Data, 
    stage283Data, stage282Data, stage281Data, stage280Data, stage279Data, stage278Data, 
    stage277Data, stage276Data, stage275Data, stage274Data, stage273Data, stage272Data, 
    stage271Data, stage270Data, stage269Data, stage268Data, stage267Data, stage266Data, 
    stage265Data, stage264Data, stage263Data, stage262Data, stage261Data, stage260Data, 
    stage259Data, stage258Data, stage257Data, stage256Data, stage255Data, stage254Data, 
    stage253Data, stage252Data, stage251Data, stage250Data, stage249Data, stage248Data, 
    stage247Data, stage246Data, stage245Data, stage244Data, stage243Data, stage242Data, 
    stage241Data, stage240Data, stage239Data, stage238Data, stage237Data, stage236Data, 
    stage235Data, stage234Data, stage233Data, stage232Data, stage231Data, stage230Data, 
    stage229Data, stage228Data, stage227Data, stage226Data, stage225Data, stage224Data, 
    stage223Data, stage222Data, stage221Data, stage220Data, stage219Data, stage218Data, 
    stage217Data, stage216Data, stage215Data, stage214Data, stage213Data, stage212Data, 
    stage211Data, stage210Data, stage209Data, stage208Data, stage207Data, stage206Data, 
    stage205Data, stage204Data, stage203Data, stage202Data, stage201Data, stage200Data, 
    stage199Data, stage198Data, stage197Data, stage196Data, stage195Data, stage194Data, 
    stage193Data, stage192Data, stage191Data, stage190Data, stage189Data, stage188Data, 
    stage187Data, stage186Data, stage185Data, stage184Data, stage183Data, stage182Data, 
    stage181Data, stage180Data, stage179Data, stage178Data, stage177Data, stage176Data, 
    stage175Data, stage174Data, stage173Data, stage172Data, stage171Data, stage170Data, 
    stage169Data, stage168Data, stage167Data, stage166Data, stage165Data, stage164Data, 
    stage163Data, stage162Data, stage161Data, stage160Data, stage159Data, stage158Data, 
    stage157Data, stage156Data, stage155Data, stage154Data, stage153Data, stage152Data, 
    stage151Data, stage150Data, stage149Data, stage148Data, stage147Data, stage146Data, 
    stage145Data, stage144Data, stage143Data, stage142Data, stage141Data, stage140Data, 
    stage139Data, stage138Data, stage137Data, stage136Data, stage135Data, stage134Data, 
    stage133Data, stage132Data, stage131Data, stage130Data, stage129Data, stage128Data, 
    stage127Data, stage126Data, stage125Data, stage124Data, stage123Data, stage122Data, 
    stage121Data, stage120Data, stage119Data, stage118Data, stage117Data, stage116Data, 
    stage115Data, stage114Data, stage113Data, stage112Data, stage111Data, stage110Data, 
    stage109Data, stage108Data, stage107Data, stage106Data, stage105Data, stage104Data, 
    stage103Data, stage102Data, stage101Data, stage100Data, stage99Data, stage98Data, 
    stage97Data, stage96Data, stage95Data, stage94Data, stage93Data, stage92Data, 
    stage91Data, stage90Data, stage89Data, stage88Data, stage87Data, stage86Data, 
    stage85Data, stage84Data, stage83Data, stage82Data, stage81Data, stage80Data, 
    stage79Data, stage78Data, stage77Data, stage76Data, stage75Data, stage74Data, 
    stage73Data, stage72Data, stage71Data, stage70Data, stage69Data, stage68Data, 
    stage67Data, stage66Data, stage65Data, stage64Data, stage63Data, stage62Data, 
    stage61Data, stage60Data, stage59Data, stage58Data, stage57Data, stage56Data, 
    stage55Data, stage54Data, stage53Data, stage52Data, stage51Data, stage50Data, 
    stage49Data, stage48Data, stage47Data, stage46Data, stage45Data, stage44Data, 
    stage43Data, stage42Data, stage41Data, stage40Data, stage39Data, stage38Data, 
    stage37Data, stage36Data, stage35Data, stage34Data, stage33Data, stage32Data, 
    stage31Data, stage30Data, stage29Data, stage28Data, stage27Data, stage26Data, 
    stage25Data, stage24Data, stage23Data, stage22Data, stage21Data, stage20Data, 
    stage19Data, stage18Data, stage17Data, stage16Data, stage15Data, stage14Data, 
    stage13Data, stage12Data, stage11Data, stage10Data, stage9Data, stage8Data, 
    stage7Data, stage6Data, stage5Data, stage4Data, stage3Data, stage2Data, 
    stage1Data;
}
