/*
 * Toggles global audio on and off from a clickable GUI texture and keeps the choice in the "Sound"
 * preference. Start seeds that preference once, then applies it to the volume and the icon. Each
 * click in Update flips it.
 */
using UnityEngine;



public class SoundOnOff : MonoBehaviour {
	
	public Texture onTexture;
	public Texture OffTexture;
	
	// Use this for initialization
	void Start () {
		
		FirstTimeSoundOn();
		CheckSound();
		
	}
	
	// Update is called once per frame
	void Update () {
	 	
		bool clickButton = transform.guiTexture.GetScreenRect().Contains(Input.mousePosition);
		 
		if(clickButton && Input.GetMouseButtonDown(0))
		{
			SwitchSound();
		}
	}
	
	
	
	
	void FirstTimeSoundOn()
	{
		// GetInt returns 0 for a missing key, so this block runs only until the flag is first
		// stored.
		if(PlayerPrefs.GetInt("OneTimeSoundCheck") == 0)
		{
			Debug.Log("SoundOn");
			PlayerPrefs.SetString("Sound","On");
			
			
			PlayerPrefs.SetInt("OneTimeSoundCheck",1);
			
			AudioListener.volume = 1.0f;
		}
		
	}
	
	
	void CheckSound()
	{
		// Any value other than "On", including an unset key, counts as off.
		if(PlayerPrefs.GetString("Sound") != "On")
		{
			AudioListener.volume = 0.0f;
			transform.guiTexture.texture = OffTexture;
		}
		
		else
		{
			AudioListener.volume = 1.0f;
			transform.guiTexture.texture = onTexture;
		}
	}
	
	void SwitchSound()
	{
		if(PlayerPrefs.GetString("Sound") != "On")
		{
			transform.guiTexture.texture = onTexture;
			
			Debug.Log("On");
			PlayerPrefs.SetString("Sound","On");
			
			AudioListener.volume= 1.0f;
		}
		else{
			AudioListener.volume = 0.0f;
			transform.guiTexture.texture= OffTexture;
			
			PlayerPrefs.SetString("Sound","Off");
			
			Debug.Log("Off");
			
		}
	}

}
