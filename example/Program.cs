// The start: the host program that does the engine's part. It opens the Menu level, then plays the
// moves typed on standard input, one a line ('#' starts a comment), at 60 frames a second.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public const float FrameTime = 1f / 60;
	static readonly string[] flags = { "Jump", "Roll", "LeftTurn", "RightTurn", "Dead", "Idle" };

	public static void Main()
	{
		Levels.Register();
		Host.PrefsFile = Path.GetFullPath("prefs.txt");
		Host.Open("Menu");
		Console.WriteLine("level Menu");
		string line;
		while ((line = Console.ReadLine()) != null) Play(line);
	}

	/// <summary>Plays one move: tap NAME, swipe left|right|up|down, key K, wait S, level NAME, show.</summary>
	public static void Play(string line)
	{
		string[] words = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		Console.WriteLine("> " + string.Join(" ", words));
		string arg = words.Length > 1 ? words[1] : "";
		float seconds;
		KeyCode key;
		if (words[0] == "tap") Tap(arg);
		else if (words[0] == "swipe" && "left right up down".Split(' ').Contains(arg)) Swipe(arg);
		else if (words[0] == "key" && Enum.TryParse(arg, out key)) Frame(Input.mousePosition, false, false, false, key);
		else if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			for (int i = 0; i < Mathf.RoundToInt(seconds / FrameTime); i++) Frame(Input.mousePosition, false, false, false);
		else if (words[0] == "level") { Host.Open(arg); Console.WriteLine("level " + arg); }
		else if (words[0] == "show") Show();
		else Console.WriteLine("moves: tap NAME, swipe left|right|up|down, key K, wait S, level NAME, show");
	}

	static void Frame(Vector3 pointer, bool down, bool held, bool up, KeyCode key = KeyCode.None)
	{
		string level = Application.loadedLevelName;
		Host.SetInput(pointer, down, held, up, key);
		Host.Frame(FrameTime);
		if (Application.loadedLevelName != level) Console.WriteLine("level " + Application.loadedLevelName);
	}

	/// <summary>Active, visible, with its middle inside the screen.</summary>
	public static bool OnScreen(GUITexture t)
	{
		Rect r = t.GetScreenRect();
		float x = r.x + r.width / 2, y = r.y + r.height / 2;
		return t.gameObject.activeInHierarchy && t.color.a > 0 && x >= 0 && x < Screen.width && y >= 0 && y < Screen.height;
	}

	static void Tap(string name)
	{
		GUITexture t = Host.Objects.Where(o => o.name == name).Select(o => o.guiTexture).FirstOrDefault(g => g && OnScreen(g));
		if (!t)
		{
			Console.WriteLine(name + " is not on screen");
			return;
		}
		Rect r = t.GetScreenRect();
		Frame(new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0), true, true, true);
	}

	static void Swipe(string way)
	{
		Vector3 from = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		Vector3 to = from + new Vector3(way == "left" ? -1 : way == "right" ? 1 : 0, way == "up" ? 1 : way == "down" ? -1 : 0, 0) * (Screen.width / 5f);
		Frame(from, true, true, false);
		Frame(to, false, true, false);
		Frame(to, false, false, true);
	}

	static void Show()
	{
		Console.WriteLine("level " + Application.loadedLevelName);
		foreach (GameObject o in Host.Objects.Where(o => o.activeInHierarchy))
		{
			if (o.guiTexture && OnScreen(o.guiTexture)) Console.WriteLine("  " + o.name + " shows " + (o.guiTexture.texture ? o.guiTexture.texture.name : "nothing"));
			if (o.guiText) Console.WriteLine("  " + o.name + " reads \"" + o.guiText.text + "\"");
		}
		PlyerMStright runner = PlyerMStright.playerStraight;
		if (Application.loadedLevelName == "Game" && runner)
		{
			Console.WriteLine("  runner " + runner.GetComponent<characterSelTween>().models.First(m => m.activeSelf).name + " at " + runner.transform.position + ", flags: " + string.Join(" ", flags.Where(runner.anim.GetBool)));
			SmoothFollowCs cam = SmoothFollowCs.mee;
			Console.WriteLine("  camera at " + cam.transform.position + ", runOnGround " + cam.runOnGround + ", runOnballs " + cam.runOnballs);
		}
		if (File.Exists(Host.PrefsFile ?? "")) Console.WriteLine("  saved: " + string.Join(", ", File.ReadAllLines(Host.PrefsFile)));
	}
}
