public class Env
{
	public const string APP_POP_STONE = "https://play.google.com/store/search?q=Pop%20Stone&c=apps";
	public const string APP_POP_STAR = "https://play.google.com/store/search?q=Pop%20Star&c=apps";
	public const string APP_GALACTIC_GEM = "https://play.google.com/store/search?q=Galactic%20Gem&c=apps";
	public const string APP_SUPER_JEWEL_QUEST = "https://play.google.com/store/search?q=Super%20Jewel%20Quest&c=apps";
	public const string APP_JEWELSQUEST = "https://play.google.com/store/search?q=Jewels%20Quest&c=apps";
	public const string APP_HEX_MAZE = "https://play.google.com/store/search?q=Hex%20Maze&c=apps";
}
