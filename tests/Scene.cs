using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays on level 6 built anew by the example's scene code.
public abstract class Scene
{
	protected readonly Level l = Level.Build();

	protected Scene() { UnityEngine.Random.InitState(1); }

	protected static void Run(float seconds) { Host.Run(seconds); }
	protected static Animation Anim(Component c) { return c.transform.GetChild(0).GetComponent<Animation>(); }
	protected static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 1e-3f, expected + " != " + actual); }
	protected static void Faces(Transform t, Transform target) { Near((target.position - t.position).normalized, t.rotation * Vector3.forward); }

	protected void Begin()
	{
		Host.Frame(Level.Step);
		l.Click("begin_button");
	}

	// The player has fired (his own code, not in this project) and entered the enemies' zone.
	protected void Fire()
	{
		Host.Frame(Level.Step);
		l.player.playerisfiring = true;
		Level.Enter(l.entrance, l.policeMan);
	}
}
