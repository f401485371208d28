using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty preferences and reset statics, in the scenes the start builds, and
/// reads what was printed.
/// </summary>
public abstract class SceneTest
{
	StringWriter printed = new StringWriter();

	protected SceneTest ()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Screen.width = 1280;
		Screen.height = 800;
		LevelSelection.levelname = null;
		selectionDino.SelectedCroc = null;
		TimeManager.guiTime = 120;
		wpobstacle.StartNowcar = wpObstacle2.StartNow = wpObstacle3.StartNow = wpObstacle4.StartNow = false;
		Console.SetOut(printed);
	}

	protected static GameObject Find (string name) { return GameObject.Find(name); }

	protected int Printed (string line) { return printed.ToString().Split('\n').Count(l => l.Trim() == line); }

	/// <summary>
	/// Opens level2 and closes its mission panel, which starts play.
	/// </summary>
	protected static Controller Play ()
	{
		Host.Load("level2");
		Host.Frames(1);
		Host.Click(900, 570);
		return Find("Dino").GetComponent<Controller>();
	}

	/// <summary>
	/// Puts the dinosaur on the named object for one frame.
	/// </summary>
	protected static void Hit (string name)
	{
		Find("Dino").transform.position = Find(name).transform.position;
		Host.Frames(1);
	}
}
