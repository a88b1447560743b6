using UnityEngine;

/// <summary>
/// Settings saved in PlayerPrefs.
/// </summary>
public class PreferenceManager
{
	public const string TANK_FUTURE_FORCE_SOUND = "TANK_FUTURE_FORCE_SOUND";

	// Sound is on until it is saved as 0.
	public static bool getSoundStatus()
	{
		return PlayerPrefs.GetInt(TANK_FUTURE_FORCE_SOUND, 1) == 1;
	}
}
