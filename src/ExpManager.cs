/*
 * Converts total experience to a level and back using triangular thresholds: leaving level L needs
 * 100*L*(L+1)/2, which gives 100, 300, 600 and so on. For 250 exp, ExpToLevel gives level 2 and
 * ExpToPercent gives (250-100)/(300-100) = 0.75. Levels are capped at 100.
 */
using System;
using UnityEngine;

public class ExpManager
{
	const float EXP_FACTOR = 0.2f;

	public static int ExpToLevel(int exp)
	{
		int level = 1;
        while (exp >= level * 100 * (level + 1)/ 2)
		{
			level ++;
		}
		if (level > 100)
			level = 100;

		return level;
	}

	public static int LevelToExp(int heroID, int level)
	{
		float factor = 1.2f - (float)level / 100.0f;
		if (factor > 1.0f)
			factor = 1.0f;
		// At level 10 the factor is clamped to 1, so the limit is 0.2*1*1000*11/2 = 1100. The
		// method returns a random value from 990 to 1209.
		int expLimit = (int)(EXP_FACTOR * factor * ((level - 1) * 100 + 100) * (level + 1) / 2);
		return UnityEngine.Random.Range((int)((float)expLimit * 0.9f), (int)((float)expLimit * 1.1f));
	}

    public static int LevelToExpEx(int heroID, int level)
    {
        return level * 100 * (level + 1) / 2 + 1;
    }

	public static float ExpToPercent(int exp)
	{
		int level = 1;
        while (exp >= level * 100 * (level + 1) / 2)
		{
			level ++;
		}
		if (level > 100)
		{
			return 1.0f;
		}

        return ((float)exp - (float)((level - 1) * 100 * ((level - 1) + 1) / 2)) / (float)(level * 100 * (level + 1) / 2 - (level - 1) * 100 * ((level - 1) + 1) / 2);
	}
}
