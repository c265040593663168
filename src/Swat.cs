using UnityEngine;

/// <summary>
/// A swat man; while FollowLeader is true he walks to his leader.
/// </summary>
public class Swat : MonoBehaviour {

	public bool FollowLeader = false;
	public Transform leader;
	public float speed = 3;

	void Update()
	{
		if (FollowLeader)
			transform.position = Vector3.MoveTowards(transform.position, leader.position, speed * Time.deltaTime);
	}
}
