using UnityEngine;

/// <summary>
/// Counts game time; Toggle is true once each time the duration has passed.
/// </summary>
public class Timer : MonoBehaviour {

	float duration;
	float elapsed;
	bool running = false;

	public void SetTimeDuration(float seconds)
	{
		duration = seconds;
	}

	// A stopped timer starts from zero; a running one goes on.
	public void StartTimer()
	{
		if (running == false)
		{
			running = true;
			elapsed = 0;
		}
	}

	public void Stop()
	{
		running = false;
	}

	public bool Toggle()
	{
		if (running && elapsed >= duration)
		{
			elapsed = 0;
			return true;
		}
		return false;
	}

	void Update()
	{
		if (running)
			elapsed += Time.deltaTime;
	}
}
