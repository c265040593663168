using UnityEngine;

/// <summary>
/// On the police man: the firing points of his route and the one he is at.
/// </summary>
public class PlayerMovement : MonoBehaviour {

	public GameObject[] firingPoint;
	public int currentFiringPoint = 0;
}
