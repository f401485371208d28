using UnityEngine;

/// <summary>
/// Level selection screen; only the chosen level's name is part of this project.
/// </summary>
public class LevelSelection : MonoBehaviour {
	
	public static string levelname;
}
