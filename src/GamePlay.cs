using UnityEngine;

/// <summary>
/// On the main camera: gives the selected weapon's FPS script.
/// </summary>
public class GamePlay : MonoBehaviour {

	public FPS GetSelectedWeaponComponent()
	{
		return GameObject.Find(GameConstants.SelectedWeaponName).GetComponent<FPS>();
	}
}
