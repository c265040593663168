// Replacement for the Spline path-interpolation plug-in, written here from its caller
// (CustomPath), not the maker's code: straight segments between the path's points.
using UnityEngine;

public enum EasingType { Linear }

public static class Spline
{
	// t runs from 0 to 1 over the whole path at maxSpeed units a second and holds at 1; the point
	// of the path at t is returned. An empty path gives back the position.
	public static Vector3 MoveOnPath(Vector3[] path, Vector3 position, ref float t, float maxSpeed, float smoothness, EasingType ease, bool easeIn, bool easeOut)
	{
		if (path.Length == 0)
			return position;
		float length = 0;
		for (int i = 1; i < path.Length; i++)
			length += Vector3.Distance(path[i - 1], path[i]);
		t = length > 0 ? Mathf.Clamp01(t + maxSpeed * Time.deltaTime / length) : 1;
		float along = t * length;
		for (int i = 1; i < path.Length; i++)
		{
			float d = Vector3.Distance(path[i - 1], path[i]);
			if (d > 0 && along <= d)
				return path[i - 1] + (path[i] - path[i - 1]) * (along / d);
			along -= d;
		}
		return path[path.Length - 1];
	}
}
