using UnityEngine;

/// <summary>
/// The player's weapon script, on the object named GameConstants.SelectedWeaponName.
/// </summary>
public class FPS : MonoBehaviour {

	// True once the player has fired; enemies react only then.
	public bool playerisfiring = false;
	public bool isZoom = false;
	public float health = 100;
	// Health one enemy burst takes.
	public float burstDamage = 10;
	public int totalKills = 0;

	public void zoomOut()
	{
		isZoom = false;
	}

	public void SetTotalKills(int kills)
	{
		totalKills = kills;
	}

	// An enemy burst landed; with no health left the mission fails.
	public void DoDamage()
	{
		health -= burstDamage;
		if (health <= 0)
		{
			health = 0;
			MissionFailed();
		}
	}

	public void MissionFailed()
	{
		GameConstants.isGameOver = true;
		playerisfiring = false;
		Debug.Log("Mission Failed");
	}
}
