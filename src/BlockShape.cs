using UnityEngine;

public class BlockShape {
	// fruit colours: cube types 1..BLOCK_TYPE_COLOR_CUBE_NUM
	public const int BLOCK_TYPE_RED = 1;
	public const int BLOCK_TYPE_BLUE = 2;
	public const int BLOCK_TYPE_HEART = 6;
	public const int BLOCK_TYPE_COLOR_CUBE_NUM = 6;

	// stage cells, the StageData.BACKGROUND_* codes
	public const int BLOCK_TYPE_BLANK = StageData.BACKGROUND_BLANK;
	public const int BLOCK_TYPE_WALL = StageData.BACKGROUND_WALL;
	public const int BLOCK_TYPE_GOLD = StageData.BACKGROUND_GOLD;
	public const int BLOCK_TYPE_CHAIN1 = StageData.BACKGROUND_CHAIN;
	public const int BLOCK_TYPE_CHAIN2 = StageData.BACKGROUND_DCHAIN;
	public const int BLOCK_TYPE_CHAIN3 = StageData.BACKGROUND_TCHAIN;
	public const int BLOCK_TYPE_BLANK_W = StageData.BACKGROUND_W_BLANK;
	public const int BLOCK_TYPE_GOLD_H = StageData.BACKGROUND_GOLD_H;
	public const int BLOCK_TYPE_MUSHROOM = StageData.BACKGROUND_MUSHROOM;
	public const int BLOCK_TYPE_WALL2 = StageData.BACKGROUND_WALL_TYPE2;
	public const int BLOCK_TYPE_MUD = StageData.BACKGROUND_MUD;
	public const int BLOCK_TYPE_PIG = StageData.BACKGROUND_BLANK_TRAPPED_FRUIT;
	public const int BLOCK_TYPE_BOSS = StageData.BACKGROUND_FRUIT_ENEMY_3;
	public const int BLOCK_TYPE_STRAWBERRY = StageData.BACKGROUND_FRUIT_ENEMY_2;
	public const int BLOCK_TYPE_RASPBERRY = StageData.BACKGROUND_FRUIT_ENEMY_1;
	public const int BLOCK_TYPE_MUD1 = StageData.BACKGROUND_MUD_1;
	public const int BLOCK_TYPE_MUD2 = StageData.BACKGROUND_MUD_2;
	public const int BLOCK_TYPE_MUD3 = StageData.BACKGROUND_MUD_3;
	public const int BLOCK_TYPE_MUSHROOM1 = StageData.BACKGROUND_MUSHROOM_1;
	public const int BLOCK_TYPE_MUSHROOM2 = StageData.BACKGROUND_MUSHROOM_2;
	public const int BLOCK_TYPE_TRAPPED_FRUIT = StageData.BACKGROUND_BLANK_TRAPPED_INMUD_FRUIT;
	public const int BLOCK_TYPE_FLOWER_MUD = StageData.BACKGROUND_BLANK_NO_FRUIT_MUD;
	public const int BLOCK_TYPE_FLOWER_MUD1 = StageData.BACKGROUND_BLANK_NO_FRUIT_MUD_1;
	public const int BLOCK_TYPE_FLOWER_MUD2 = StageData.BACKGROUND_BLANK_NO_FRUIT_MUD_2;
	public const int BLOCK_TYPE_FLOWER_MUD3 = StageData.BACKGROUND_BLANK_NO_FRUIT_MUD_3;
	public const int BLOCK_TYPE_FRUIT_BUG = StageData.BACKGROUND_BUG;
	public const int BLOCK_TYPE_FRUIT_BUG_MUD = StageData.BACKGROUND_BUG_MUD;
	public const int BLOCK_TYPE_FRUIT_BUG_MUD1 = StageData.BACKGROUND_BUG_MUD_1;
	public const int BLOCK_TYPE_FRUIT_BUG_MUD2 = StageData.BACKGROUND_BUG_MUD_2;
	public const int BLOCK_TYPE_FRUIT_BUG_MUD3 = StageData.BACKGROUND_BUG_MUD_3;
	public const int BLOCK_TYPE_EGG = StageData.BACKGROUND_EGG_1;
	public const int BLOCK_TYPE_MUSHROOM_MUD = StageData.BACKGROUND_MUSHROOM_MUD;
	public const int BLOCK_TYPE_MUSHROOM1_MUD = StageData.BACKGROUND_MUSHROOM_1_MUD;
	public const int BLOCK_TYPE_MUSHROOM1_MUD1 = StageData.BACKGROUND_MUSHROOM_1_MUD_1;
	public const int BLOCK_TYPE_MUSHROOM1_MUD2 = StageData.BACKGROUND_MUSHROOM_1_MUD_2;
	public const int BLOCK_TYPE_MUSHROOM1_MUD3 = StageData.BACKGROUND_MUSHROOM_1_MUD_3;
	public const int BLOCK_TYPE_MUSHROOM2_MUD = StageData.BACKGROUND_MUSHROOM_2_MUD;
	public const int BLOCK_TYPE_MUSHROOM2_MUD1 = StageData.BACKGROUND_MUSHROOM_2_MUD_1;
	public const int BLOCK_TYPE_MUSHROOM2_MUD2 = StageData.BACKGROUND_MUSHROOM_2_MUD_2;
	public const int BLOCK_TYPE_MUSHROOM2_MUD3 = StageData.BACKGROUND_MUSHROOM_2_MUD_3;
	public const int BLOCK_TYPE_FLOWER1 = StageData.BACKGROUND_FLOWER_1;
	public const int BLOCK_TYPE_FLOWER2 = StageData.BACKGROUND_FLOWER_2;
	public const int BLOCK_TYPE_FLOWER = StageData.BACKGROUND_FLOWER_3;
	public const int BLOCK_TYPE_SUN = StageData.BACKGROUND_SUN;
	public const int BLOCK_TYPE_PUMPKIN1 = StageData.BACKGROUND_PUMPKIN_1;
	public const int BLOCK_TYPE_PUMPKIN2 = StageData.BACKGROUND_PUMPKIN_2;
	public const int BLOCK_TYPE_PUMPKIN3 = StageData.BACKGROUND_PUMPKIN_3;
	public const int BLOCK_TYPE_PUMPKIN4 = StageData.BACKGROUND_PUMPKIN_4;
	public const int BLOCK_TYPE_CHAIN_MUD = StageData.BACKGROUND_CHAIN_MUD;
	public const int BLOCK_TYPE_CHAIN_MUD1 = StageData.BACKGROUND_CHAIN_MUD_1;
	public const int BLOCK_TYPE_CHAIN_MUD2 = StageData.BACKGROUND_CHAIN_MUD_2;
	public const int BLOCK_TYPE_DCHAIN_MUD = StageData.BACKGROUND_DCHAIN_MUD;
	public const int BLOCK_TYPE_DCHAIN_MUD1 = StageData.BACKGROUND_DCHAIN_MUD_1;
	public const int BLOCK_TYPE_DCHAIN_MUD2 = StageData.BACKGROUND_DCHAIN_MUD_2;

	// gather targets, the cube types that GameCube sends to the gather counters
	public const int BLOCK_TYPE_BIRD = StageData.BACKGROUND_EGG_1;
	public const int BLOCK_TYPE_RESCUED_PIG = StageData.BACKGROUND_BLANK_TRAPPED_FRUIT;
	public const int BLOCK_TYPE_DIAMOND = 100;
}
