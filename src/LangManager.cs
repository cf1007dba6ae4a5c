using UnityEngine;

public class LangManager : MonoBehaviour
{
	private const int STRING_ID_COMBO = 41;
	private const int STRING_ID_TIP_FIRST = 60;

	private static LangManager _instance;

	private static string[] _tips = {
		"Match 3 fishes of the same color to collect them.",
		"Match 4 fishes in a line to make a power fish.",
		"Match 5 fishes in a line to make a super power fish.",
		"Match fishes in an L or T shape to make a cross power.",
		"Swap two power fishes to mix their powers.",
		"Match fishes on the mud to clear it.",
		"Match chained fishes to break their chains.",
		"Bring the magic beans down to the bottom row.",
		"Clear the mushrooms before they spread.",
		"Watch your moves: the stage ends when they run out.",
		"Moves left at the end of a stage give bonus points.",
		"Reach a higher score to get more stars.",
		"Lives come back one every 30 minutes.",
		"Win a stage and you keep your life.",
		"Fishing Nets collect one fish.",
		"Fishing Hooks collect a whole row of fishes.",
		"The Fishing Marine collects all fishes with the same color.",
		"The Magic Potion increases the output of target fishes.",
		"Spin the wheel to win diamonds, coins, lives and boosters.",
		"Come back every day to claim your daily bonus.",
		"Connect to Facebook to see your friends' scores.",
		"Invite your friends to earn rewards.",
		"Exchange diamonds for coins in the shop.",
		"Chain your matches to make combos and earn more points.",
		"Defeat the boss before it attacks your fishes.",
		"Match next to trapped fruits to rescue them.",
		"Collect the eggs and flowers that the stage asks for.",
		"Clear all the pigs to finish a pig stage.",
		"Stuck? Wait a moment and a hint shows you a move."
	};

	public static LangManager GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		_instance = this;
	}

	public string GetString(int id)
	{
		if (id == STRING_ID_COMBO)
		{
			return "Combo ";
		}
		if (id >= STRING_ID_TIP_FIRST && id < STRING_ID_TIP_FIRST + _tips.Length)
		{
			return _tips[id - STRING_ID_TIP_FIRST];
		}
		return string.Empty;
	}

	public bool IsChinese()
	{
		return false;
	}
}
