/*
 * Keeps the player's XP, gold and cash totals as PlayerPrefs integers under three keys. Each Add
 * method reads the current total through its Get method, adds the amount and saves the sum. A key
 * that was never set reads as 0.
 */
using UnityEngine;

/// <summary>
/// The player's totals, kept in PlayerPrefs.
/// </summary>
public class ServerPreference
{
	public const string TANK_FUTURE_FORCE_XP = "TANK_FUTURE_FORCE_XP";
	public const string TANK_FUTURE_FORCE_GOLD = "TANK_FUTURE_FORCE_GOLD";
	public const string TANK_FUTURE_FORCE_CASH = "TANK_FUTURE_FORCE_CASH";

	public static void AddXP(int xp)
	{
		PlayerPrefs.SetInt(TANK_FUTURE_FORCE_XP, GetXP() + xp);
	}

	public static void AddGold(int gold)
	{
		PlayerPrefs.SetInt(TANK_FUTURE_FORCE_GOLD, GetGold() + gold);
	}

	public static void AddCash(int cash)
	{
		PlayerPrefs.SetInt(TANK_FUTURE_FORCE_CASH, GetCash() + cash);
	}

	public static int GetXP()
	{
		return PlayerPrefs.GetInt(TANK_FUTURE_FORCE_XP, 0);
	}

	public static int GetGold()
	{
		return PlayerPrefs.GetInt(TANK_FUTURE_FORCE_GOLD, 0);
	}

	public static int GetCash()
	{
		return PlayerPrefs.GetInt(TANK_FUTURE_FORCE_CASH, 0);
	}
}
