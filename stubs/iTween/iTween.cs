// Replacement for the iTween tween library: MoveTo and FadeTo only, on a linear path, driven by the
// engine stand-in's frames. A tween is a component on the object it moves; when it starts (after its
// delay) it takes over from an older running tween of its kind there, then removes itself when done.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>The easing names the game uses; the path is linear whichever is named.</summary>
	public enum EaseType { linear, easeInExpo, easeOutExpo, easeInCubic }

	Hashtable args;
	bool fade, running, local;
	float created;
	Vector3 from, to;
	GUITexture[] textures;
	float[] startAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Moves the axes given ("x", "y", "z" or "position"; "islocal": the offset from the parent) in "time" seconds after "delay".</summary>
	public static void MoveTo(GameObject target, Hashtable args) { Add(target, args, false); }

	/// <summary>Brings the alpha of the GUI textures on the object and its children to "alpha".</summary>
	public static void FadeTo(GameObject target, Hashtable args) { Add(target, args, true); }

	static void Add(GameObject target, Hashtable args, bool fade)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.fade = fade;
		tween.created = Time.time;
	}

	float Get(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	void Update()
	{
		float elapsed = Time.time - created - Get("delay", 0);
		if (elapsed < 0) return;
		if (!running) Begin();
		float time = Get("time", 0);
		float done = time > 0 ? Mathf.Clamp01(elapsed / time) : 1;
		if (fade)
		{
			for (int i = 0; i < textures.Length; i++)
			{
				Color c = textures[i].color;
				c.a = startAlpha[i] + (Get("alpha", c.a) - startAlpha[i]) * done;
				textures[i].color = c;
			}
		}
		else if (local) transform.localPosition = Vector3.Lerp(from, to, done);
		else transform.position = Vector3.Lerp(from, to, done);
		if (done >= 1) Destroy(this);
	}

	void Begin()
	{
		running = true;
		foreach (iTween older in gameObject.components.OfType<iTween>().ToArray())
			if (older != this && older.running && older.fade == fade) Destroy(older);
		if (fade)
		{
			textures = GetComponentsInChildren<GUITexture>();
			startAlpha = textures.Select(t => t.color.a).ToArray();
			return;
		}
		local = args.ContainsKey("islocal") && (bool)args["islocal"];
		from = local ? transform.localPosition : transform.position;
		to = args.ContainsKey("position") ? (Vector3)args["position"] : new Vector3(Get("x", from.x), Get("y", from.y), Get("z", from.z));
	}
}
