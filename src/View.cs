// The screens that GameView shows, as UIManager's view ids.
public class View
{
	public const int MAIN = 1;
	public const int GAME = UIManager.VIEW_ID_GAMEBOARD;
	public const int STAGE_COMPLETE_LEVELSELECT = 1;
}
