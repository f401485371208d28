/*
 * Holds a static level-unlock array and static string fields that are shared across the game; any
 * class can reassign them.
 */
using UnityEngine;

public class GameEnums : MonoBehaviour
{
	public static int[] unlocksLevels;
	public static string Totalscore = "TotalScores";
	public static string TotalUnlockedLevs = "LevelsUnlock1";
	public static string TotalDinosaurs = "TotalDinosaurs";
	public static string NoAdsDone = "noadsdata";
	public static string LevelsUnlocked = "checklevlnumber"; 
}
