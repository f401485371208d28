// Stand-in for the ad-configuration service (gameConfigs, LoadXML): no ad is shown; the call is
// logged with its page and level.
using UnityEngine;

public class gameConfigs
{
	public static gameConfigs mee = new gameConfigs();

	public void runActions (string page, int level)
	{
		Debug.Log("no ad: " + page + " " + level);
	}
}

public class LoadXML
{
	public static string LEVELCOMPLETE_page = "LevelComplete";
}
