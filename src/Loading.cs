using UnityEngine;

/// <summary>
/// Loading screen; only the name of the scene it goes on to is part of this project.
/// </summary>
public class Loading : MonoBehaviour {
	
	public static string LevelToGo;
}
