using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Unity's part: loads scenes, feeds the input of each frame, steps frames and shows the screen.
/// A frame is 1/30 s.
/// </summary>
public static class Host
{
	public const float FrameLength = 1 / 30f;

	public static void Load (string name)
	{
		World.build = Scenes.Build;
		Application.LoadLevel(name);
		World.LoadPending();
	}

	/// <summary>
	/// Holds the keys for n frames; they are down on the first of them.
	/// </summary>
	public static void Frames (int n, params KeyCode[] keys)
	{
		Input.keys.UnionWith(keys);
		Input.keysDown.UnionWith(keys);
		for (int i = 0; i < n; i++)
		{
			World.Frame(FrameLength);
			Input.keysDown.Clear();
		}
		Input.keys.Clear();
		Input.keysDown.Clear();
	}

	/// <summary>
	/// One frame with the left mouse button pressed at screen pixel x, y (origin bottom left).
	/// </summary>
	public static void Click (float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mouseDown = true;
		World.Frame(FrameLength);
		Input.mouseDown = false;
	}

	/// <summary>
	/// One frame with a touch beginning at screen pixel x, y.
	/// </summary>
	public static void Touch (float x, float y)
	{
		Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) });
		World.Frame(FrameLength);
		Input.touches.Clear();
	}

	public static void Show ()
	{
		Console.WriteLine("level " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
		foreach (GameObject o in World.objects.Where(o => o.activeSelf))
		{
			string line = "  " + o.name + " [" + o.tag + "] at " + o.transform.position;
			GUITexture gui = o.guiTexture;
			if (gui) line += (gui.enabled ? ", shown at " : ", hidden at ") + gui.GetScreenRect() + (gui.texture ? " " + gui.texture.name : "");
			GUIText text = o.GetComponent<GUIText>();
			if (text) line += (text.enabled ? ", text " : ", hidden text ") + "\"" + text.text + "\"";
			Animation animation = o.animation;
			if (animation && animation.playing != null) line += ", clip " + animation.playing;
			Animator animator = o.GetComponent<Animator>();
			if (animator) line += ", anim " + animator.GetInteger("anim");
			ParticleSystem particles = o.GetComponent<ParticleSystem>();
			if (particles && particles.isPlaying) line += ", particles playing";
			Console.WriteLine(line);
		}
		Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.all.Select(p => p.Key + "=" + p.Value)));
	}
}
