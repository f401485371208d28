/*
 * Runs the level's countdown clock. ResetTimer picks a starting amount from the stored "Level".
 * OnGUI counts it down, shows it as minutes and seconds, and stops at zero. At zero, unless the
 * level is completed, it plays the die animation and loads LevelFail after a delay. The timer
 * values are static, so they are shared by every instance.
 */
using UnityEngine;
using System.Collections;

public class TimeManager : MonoBehaviour {

	static public bool isnotReset = true;
	public static TimeManager instance;
	public GUISkin TimeSkin;
	private GUIStyle myStyle = new GUIStyle();
	static public float guiTime = 120;
	public static float startTime;
	public static float restSeconds; 
	public static int roundedRestSeconds;
	private int displaySeconds;
	private int displayMinutes;
	private int countDownSeconds = 0;
	public static string text; 
	private Font myFont;
	private bool start;
	private GameObject GameM;
	private float timePos;
	GameObject DinoDie;
	private bool timerfalse;
	private string currentAnim;
	public GUIText Time_Text;
	// Use this for initialization
	void Start () {
		Debug.Log("What Happen DUde");
		instance = this;
		ResetTimer();
		ControlFontSize(TimeSkin);
		GameM = GameObject.Find("GameManager");
		DinoDie = GameObject.FindWithTag("DinoDie");
	}
	
	void Update ()
	{
		// Text size follows screen width each frame; for example, 1000 pixels gives 20.
		Time_Text.fontSize = Screen.width/50;
		
	}
	
	public void ResetTimer () 
	{
		startTime = Time.time;
		Debug.Log(PlayerPrefs.GetInt("Level"));
		// Levels outside 1 to 15, and an unset key read as 0, fall to the default case. That case
		// keeps the static guiTime's current value, which starts at 120.
		switch(PlayerPrefs.GetInt("Level"))
		{

			case 1:
			Debug.Log("Happening Here");
				guiTime = 60;
				break;
			case 2:
			Debug.Log("Happening Here2");
				guiTime = 60;
				break;
			case 3:
			Debug.Log("Setttting Time");
				guiTime = 100;
				break;
			case 4:
				guiTime = 130;
				break;
			case 5:
				guiTime = 160;
				break;
			case 6:
				guiTime = 180;
				break;
			case 7:
				guiTime = 150;
				break;
			case 8:
				guiTime = 180;
				break;
			case 9:
				guiTime = 180;
				break;
			case 10:
				guiTime = 200;
				break;
			case 11:
				guiTime = 200;
				break;
			case 12:
				guiTime = 220;
				break;
			case 13:
				guiTime = 220;
				break;
			case 14:
				guiTime = 240;
				break;
			case 15:
				guiTime = 240;
				break;

			default:

			break;
		}

		
	}
	
	void IncreaseTime()
	{
				// Each call adds 10 units, which at the half-speed countdown is 20 seconds of
				// play.
				guiTime += 10;
	}
	
	public string GetTime ()
	{
		return TimeManager.text;
	}
	
	public float GetTimeFloat ()
	{
		return  guiTime;
	}
	
	void TimerFalse()
	{
		// This only stops the countdown; the death check in OnGUI still runs.
		timerfalse = true;
	}
	
	void OnGUI()
	{
		GUI.skin = TimeSkin;
		// Counting pauses while the "HelpShowing" preference is "true".
		if(!timerfalse && PlayerPrefs.GetString("HelpShowing") != "true" )
		{
             
			// The timer counts down at half speed: one second of play takes 0.5 from guiTime, so
			// 60 units last 120 seconds. OnGUI runs for several events a frame; only the repaint counts.
			if(Event.current.type == EventType.Repaint) guiTime -= (Time.deltaTime)/2;
             restSeconds =  countDownSeconds - guiTime;
			    if(restSeconds == 60)
                {
                    print("One Minute Left");
                }
                if(restSeconds <= 0)
                {
                }
                // countDownSeconds stays 0, so restSeconds is -guiTime and Abs restores the sign.
                // For example, a guiTime of 75.3 gives a ceiling of -75. That gives 15 seconds and
                // 1 minute, shown as "01:15".
                roundedRestSeconds = Mathf.CeilToInt(restSeconds); 
                displaySeconds = Mathf.Abs(roundedRestSeconds % 60);
                displayMinutes = Mathf.Abs(roundedRestSeconds / 60);
                GUI.color = Color.white;
                text = string.Format("{0:00}:{1:00}" , displayMinutes , displaySeconds);
                Time_Text.text = text;
				if (guiTime <= 0)
				{
                    // Once time runs out, the values are set to zero, counting stops and the
                    // "Attack" preference is reset.
                    countDownSeconds = 0;
                    restSeconds = 0;
                    guiTime = 0;
					timerfalse = true;
					PlayerPrefs.SetInt("Attack" , 0);
			}
		}
		// Setting currentAnim to "die" keeps the coroutine and animation from starting again on
		// later OnGUI calls.
		if(guiTime <= 0 && !GameManager.LevelCompleted && currentAnim != "die")
		{
			StartCoroutine(Die());
            currentAnim = "die";
			DinoDie.animation.Play("die");
					  
		}
	}
	
	IEnumerator Die() {
    	// The 2.5 second wait gives the die animation time to play before the scene changes.
    	yield return new WaitForSeconds(2.5f);
		Application.LoadLevel("LevelFail");
		Debug.Log("waiting before die");
	}
	
	void ControlFontSize(GUISkin gSkin)
	{
		if (Screen.width > 1024)
		{
		    // Above 1024 pixels wide, GUI drawing is scaled against a 1024x768 layout. Font size
		    // is a fortieth of the width either way; for example, 1280 gives 32.
		    GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1024.0f, Screen.height / 768.0f, 1));
		    gSkin.label.fontSize = Screen.width/40;
		    gSkin.box.fontSize = Screen.width/40;
		}else
		{
		    gSkin.label.fontSize = Screen.width/40;
		    gSkin.box.fontSize = Screen.width/40;
			Debug.Log("Must Be Effected");
			Debug.Log("Me Yes ");
			
		}
 
	}
	
}
