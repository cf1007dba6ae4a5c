public class GameCubeType
{
	public const int BUG = 2;
}
