// Stand-in for the Unity engine (not Unity's code): animation, audio, camera, text and renderer
// components. Nothing is drawn or heard: each keeps the state that scripts set and read.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object { }

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1;
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		string playing;
		public AnimationClip clip;

		public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName, clip = clip }); }
		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public AnimationClip GetClip(string name) { return this[name]?.clip; }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

		public bool Play(string animation)
		{
			if (this[animation] == null)
				return false;
			playing = animation;
			return true;
		}

		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void Stop() { playing = null; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { }
	}

	// An orthographic camera: its position is the screen centre, orthographicSize the world units
	// up to the top edge, and rays run along +z.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (position.x - Screen.width / 2f) * UnitsPerPixel, p.y + (position.y - Screen.height / 2f) * UnitsPerPixel, p.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3((position.x - p.x) / UnitsPerPixel + Screen.width / 2f, (position.y - p.y) / UnitsPerPixel + Screen.height / 2f, position.z - p.z);
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Sprite : Object
	{
		public Rect rect, textureRect;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}
}
