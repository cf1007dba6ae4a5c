/*
 * Rolls a coin reward near ten per level. Level 5 gives 40 to 59, since Random.Range excludes the
 * int maximum.
 */
using System;
using UnityEngine;

public class CornsManager
{
	const int CORNS_PER_LEVEL = 10;

	public static int LevelToCorns(int heroID, int level)
	{
		int baseCorns = level * CORNS_PER_LEVEL;
		int min = (int)(baseCorns * 0.8f);
		int max = (int)(baseCorns * 1.2f);
		return UnityEngine.Random.Range(min, max);
	}
}
