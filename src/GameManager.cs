using UnityEngine;

/// <summary>
/// Counts the level's four targets and completes the level once each count reaches what the level
/// needs; Controller sends it CheckLevelComplete after each counted hit.
/// </summary>
public class GameManager : MonoBehaviour {
	
	public static int target1Destroyed;
	public static int target2Destroyed;
	public static int target3Destroyed;
	public static int target4Destroyed;
	public static int TargetsFinished;
	public static bool LevelCompleted;
	public int target1Needed;
	public int target2Needed;
	public int target3Needed;
	public int target4Needed;
	public GUIText TextTarget;
	
	// The counts are static, so each level sets them back; otherwise a completed earlier level
	// would keep the timer from ever ending this one.
	void Start () {
		target1Destroyed = 0;
		target2Destroyed = 0;
		target3Destroyed = 0;
		target4Destroyed = 0;
		TargetsFinished = 0;
		LevelCompleted = false;
		PlayerPrefs.SetInt("LevelScore", 0);
	}
	
	void CheckLevelComplete()
	{
		if(!LevelCompleted && target1Destroyed >= target1Needed && target2Destroyed >= target2Needed && target3Destroyed >= target3Needed && target4Destroyed >= target4Needed)
		{
			LevelCompleted = true;
			// totalscore is what selectionDino unlocks dinosaurs with.
			PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + PlayerPrefs.GetInt("LevelScore"));
			Application.LoadLevel("LevelComplete");
		}
	}
	
	void DisableTextTarget()
	{
		TextTarget.enabled = false;
	}
	
	void EnableTextTarget()
	{
		TextTarget.enabled = true;
	}
	
	// Sent when the mission panel closes and play starts.
	void Timer()
	{
		TimeManager.instance.ResetTimer();
	}
}
