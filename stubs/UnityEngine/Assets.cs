// Stand-in for the Unity engine: named assets, the GUI elements, sound, animation flags, particles,
// lights and cameras. Nothing draws here; the speaker prints the name of each clip it plays.

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Material : Object { }
	public class AudioClip : Object { }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = Color.white;

		/// <summary>The object's position is a fraction of the screen; pixelInset is added to it in pixels.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public void Play() { PlayOneShot(clip); }
		public void PlayOneShot(AudioClip sound) { Debug.Log("[sound] " + sound); }
	}

	public class Animator : Behaviour
	{
		readonly System.Collections.Generic.Dictionary<string, bool> flags = new System.Collections.Generic.Dictionary<string, bool>();
		public void SetBool(string name, bool value) { flags[name] = value; }
		public bool GetBool(string name) { bool value; return flags.TryGetValue(name, out value) && value; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>The old emitter: emit keeps it emitting; Emit() sends one burst, which nothing draws here.</summary>
	public class ParticleEmitter : Component
	{
		public bool emit;
		public void Emit() { }
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
	}
}
