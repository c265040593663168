using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	// The main menu's page; leaving a level for the menu sets it to 0.
	public static int ii = 0;
}
