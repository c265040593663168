/// <summary>
/// State of one play, shared by the level's scripts.
/// </summary>
public class GameConstants
{
	// The level played, 1 to 15.
	public static int levelNo = 1;
	public static bool isGameOver = false;
	public static bool isWrongKilled = false;
	public static bool isTimeUp = false;
	public static bool FiringMode = false;
	public static bool isGamePaused = false;
	public static bool isSlowMotionBullet = false;
	public static bool wasHeadShot = false;
	public static bool isShowingObjective = false;
	// Enemies act and hurt only while this is true.
	public static bool isFireEnabled = true;
	// The name of the weapon object that carries FPS.
	public static string SelectedWeaponName = "Sniper";
	// Health that one body hit takes from an enemy.
	public static float SelectedWeaponKillPower = 2;
	public static int totalKills = 0;
	public static string currentObjectiveText = string.Empty;
	public static int currentObjectivePrice = 0;
	// PlayerPrefs key; the value 1 means the ads were bought away.
	public static string remove_Ads_Preference_Tag = "RemoveAds";

	// Puts the flags of a play back to their start values; the level, the weapon and the kill
	// count stay.
	public static void Reset()
	{
		isGameOver = false;
		isWrongKilled = false;
		isTimeUp = false;
		FiringMode = false;
		isGamePaused = false;
		isSlowMotionBullet = false;
		wasHeadShot = false;
		isShowingObjective = false;
		isFireEnabled = true;
	}
}
