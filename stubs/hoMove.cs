// Replacement for the hoMove waypoint-mover plug-in, written here from its callers (not the
// maker's code): moves at speed through the children of path, waits StopAtPoint seconds at each
// and stops after the last.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Transform path;
	public float speed = 4;
	public bool onStart = true;
	// Seconds to wait at each waypoint, one entry per waypoint once Start has run.
	public float[] StopAtPoint;
	// Played, on the Animation of this object or of a child, while moving.
	public AnimationClip walkAnim;

	int point = -1;
	float waited;
	bool paused;

	void Start()
	{
		System.Array.Resize(ref StopAtPoint, path.childCount);
		if (onStart)
			StartMove();
	}

	public void StartMove()
	{
		point = 0;
		waited = 0;
	}

	public void Stop() { point = -1; }
	public void Pause() { paused = true; }
	public void Resume() { paused = false; }
	public void ChangeSpeed(float value) { speed = value; }

	void Update()
	{
		if (point < 0 || paused)
			return;
		Vector3 target = path.GetChild(point).position;
		if (Vector3.Distance(transform.position, target) > 0)
		{
			transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
			Animation[] anim = GetComponentsInChildren<Animation>();
			if (walkAnim != null && anim.Length > 0 && !anim[0].IsPlaying(walkAnim.name))
				anim[0].Play(walkAnim.name);
			return;
		}
		waited += Time.deltaTime;
		if (waited < StopAtPoint[point])
			return;
		waited = 0;
		if (++point == path.childCount)
			point = -1;
	}
}
