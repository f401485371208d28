/*
 * Controls a player character from arrow keys, cross-platform input axes and touches, and handles
 * what it collides with. Each frame Update first handles clicks on the start-up panels, then moves
 * the character forward or back, turns it, and starts a jump/bite. The Jumping flag and the static
 * Attacking flag are set together and both cleared two seconds later by ResetJump. Start pauses
 * the game with Time.timeScale 0 behind a mission panel, or behind a help panel on level1; closing
 * the mission panel resumes time and messages GameManager. Collisions push tagged objects away,
 * add to the "LevelScore" PlayerPrefs value, bump GameManager target counters and ask GameManager
 * to check for level completion.
 */
using UnityEngine;
using System.Linq;
public class Controller : MonoBehaviour {
	/// <summary>
	/// Start sets this to 5, replacing any Inspector value.
	/// </summary>
	public float MoveSpeed;								
	public float RotateSpeed;							
	private CharacterController Player;					
	/// <summary>
	/// Recomputed every Update from the vertical axis. ForceObj and OnCollisionStay also use it as
	/// the push direction, so a standing character pushes with zero force.
	/// </summary>
	private Vector3 MoveDir; 
	/// <summary>
	/// Set to forward * MoveSpeed every Update. Jump adds 10 to y, and ResetJump zeroes it.
	/// </summary>
	private Vector3 JumpDir = Vector3.zero;	
	public GUIText DebugText;							
	public GameObject DinoAnim;							
	private GameObject ObjToDestroy;
	/// <summary>
	/// OnCollisionStay keeps onGround and inWater opposite once either has been set.
	/// </summary>
	public bool onGround = false;
	public bool inWater = false;
	public bool Jumping = false;
	public bool isrunning = false;
	public bool MovingForward = false;
	public bool MovingBackward = false;
    public GUITexture AttackButtn ;
    /// <summary>
    /// Static so other classes can read it; it is true from a jump start until ResetJump runs.
    /// </summary>
    public static bool Attacking = false;
    public ParticleSystem blood1;
	public GUITexture mission;
	public GUITexture missionclose;
	public GUITexture mission_bg;
	/// <summary>
	/// Stays true from Start until the mission panel's close button is clicked.
	/// </summary>
	public static bool pausebool;
	public static bool textbool;
	GameObject GameM;
	public GUITexture helpbg;
	public GUITexture helpclose;
	public string loadedlevelname;
	public bool helpbool = false;
	private string currentClip;
	/// <summary>
	/// The charmove flags are set by entering the named triggers in OnTriggerEnter and cleared in
	/// Start.
	/// </summary>
	public static bool charmove;
	public static bool charmove1;
	public static bool charmove2;
	/// <summary>
	/// Reference resolution for GuiTextureSizer; sizes given for 1280x800 are scaled to the current
	/// screen.
	/// </summary>
	private float buildTexPageWidth = 1280.0f;
	private float buildTexPageHeight = 800.0f;
	void Start () {
		helpbool = false;
		GameM = GameObject.Find("GameManager");
		GuiTextureSizer(mission, 512, 183);
		GuiTextureSizer(missionclose, 83, 84);
		GuiTextureSizer(mission_bg, 512, 306);
		Jumping = false;
		isrunning = false;
		MovingForward = false;
		MovingBackward = false;
        Attacking = false;
		// If the "AttackButn" object is absent, Find returns null and this line throws.
		AttackButtn = GameObject.Find("AttackButn").GetComponent("GUITexture") as GUITexture;
		GuiTextureSizer(AttackButtn, 128, 128);
        blood1 = GameObject.Find("BloodParticles").GetComponent("ParticleSystem") as ParticleSystem;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        loadedlevelname = Application.loadedLevelName;
        MoveSpeed = 5f;
        charmove = false;
        charmove1 = false;
        charmove2 = false;
		// With timeScale 0, Time.deltaTime is 0, so every Translate and Rotate step is zero until
		// the mission panel is closed. Invoke timers also wait, because they run on scaled time.
		Time.timeScale = 0;
		mission.enabled = true;
		missionclose.enabled = true;
		mission_bg.enabled = true;
		pausebool = true;
		textbool = true;
		// On level1 the help panel is shown first and the mission panel is hidden. Closing help in
		// InputActions brings the mission panel back.
		if(LevelSelection.levelname == "level1" || loadedlevelname == "level1")
		{
			GuiTextureSizer(helpbg, 512, 306);
			GuiTextureSizer(helpclose, 83, 84);
			helpbg = GameObject.Find("helpbg").GetComponent("GUITexture") as GUITexture;
			helpclose = GameObject.Find("helpclose").GetComponent("GUITexture") as GUITexture;
			helpbg.enabled = true;
			helpclose.enabled = true;
			Time.timeScale = 0;
			mission.enabled = false;
			mission_bg.enabled = false;
			missionclose.enabled = false;
			GameM.SendMessage("DisableTextTarget");
		}
 		
	}
	
	void Update () {
		
		// Runs before the movement code, so a click that closes the mission panel restores
		// timeScale for this frame's movement.
		InputActions();
		// eulerAngles.z is in 0–360, so a slight tilt the other way (for example -2°, read as 358)
		// also triggers this. Roll and pitch are zeroed while yaw is kept.
		if (transform.eulerAngles.z > 5f) transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,0);
        if (transform.rotation.z >= 20.0f) transform.localRotation = Quaternion.identity;	
		
		 // Example: axis 1 with MoveSpeed 5 gives a length-5 vector along facing; axis -0.5 gives
		 // length 2.5 pointing backward. This sign is what lets MoveBackward reuse the same
		 // Translate.
		 MoveDir = CrossPlatformInput.GetAxis("Vertical") * transform.TransformDirection(Vector3.forward) * MoveSpeed  ;
         JumpDir = transform.TransformDirection(Vector3.forward) * MoveSpeed ;
		// If the up arrow is held but the axis reads 0, MoveForward still plays the sound and
		// animation, but MoveDir is zero so there is no movement.
		if (Input.GetKey(KeyCode.UpArrow) || CrossPlatformInput.GetAxis ("Vertical")>0.1f)
		{
			MoveForward();
           
		}
        else
        {
          
            MovingForward = false;
        }
		
		if (Input.GetKey(KeyCode.DownArrow) || CrossPlatformInput.GetAxis("Vertical")<-0.1f)
		{
			MoveBackward();
		}
        else
        {
           
            MovingBackward = false;
        }

		
		// Turning uses a wider dead zone (0.2) than moving forward or back (0.1).
		if (Input.GetKey(KeyCode.LeftArrow)|| CrossPlatformInput.GetAxis ("Horizontal")<-0.2f)
		{
         
			MoveLeft();
		}
		if (Input.GetKey(KeyCode.RightArrow)|| CrossPlatformInput.GetAxis("Horizontal")>0.2f)
		{
           
			MoveRight();
		}
        
		// The !Jumping guard blocks a new jump until ResetJump runs two seconds later. The touch
		// path below uses the same guard.
		if (Input.GetKeyDown(KeyCode.Space) && !Jumping)
        {
            Jumping = true;
            Jump();
            Attacking = true;
        }

        // This runs every frame while no key is held, re-issuing the idle crossfade.
        if (!Input.anyKey && TimeManager.guiTime >= 0.1f)
		{
           
           DinoAnim.animation.CrossFade("idle", 0.5f);
        }
        if (Input.GetMouseButtonDown(0)) InputControll(Input.mousePosition);
        // Only touches that begin inside the attack button's screen rect count; moving or held
        // touches are ignored.
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);

            if (touch.phase == TouchPhase.Began)
            {
                if (AttackButtn.GetScreenRect().Contains(touch.position) && !Jumping) { Jumping = true; Jump(); Attacking = true; }
                
            }
        }
	}
	
	private void MoveForward()
	{
        PlayDinoStepClip();
        RotateSpeed = 7.0f;
        // MoveDir is already scaled by MoveSpeed, so the step grows with MoveSpeed squared: at 5
        // it is 5/5 * 5 = 5 units per second at full stick.
        // MoveDir is already a world direction (TransformDirection), so it moves in world space.
        transform.Translate(MoveSpeed / 5 * MoveDir * Time.deltaTime, Space.World);
       
		// While jumping, the bite animation is left playing instead of being replaced by run.
		if (!Jumping)
		{
			DinoAnim.animation.CrossFade("run", 0.2f);
			DinoAnim.animation["run"].speed = 0.5f;
		}
		MovingForward = true;
	}

    /// <summary>
    /// currentClip works as a latch: once the step sound plays, it cannot play again until
    /// ResetDinoStep clears it 0.73 s later. This gives at most one step sound per 0.73 s of scaled
    /// time.
    /// </summary>
    private void PlayDinoStepClip()
    {
        if (currentClip != "DinoStep")
        {
            this.currentClip = "DinoStep";
            // The clip is loaded from Resources and played at the main camera's position, so it
            // sounds at full presence wherever the character is. Every Resources.Load and
            // PlayClipAtPoint below follows this pattern.
            AudioSource.PlayClipAtPoint(Resources.Load("DinoStep") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
            this.Invoke("ResetDinoStep", 0.73f);
        }
    }

    private void ResetDinoStep()
    {
        this.currentClip = "None";
    }
	
	private void MoveBackward()
	{
        PlayDinoStepClip();
		RotateSpeed = 10.0f;
            transform.Translate(MoveSpeed / 5 * MoveDir * Time.deltaTime, Space.World);
		DinoAnim.animation.CrossFade("run",0.2f);
        // A negative speed plays the run clip in reverse for backward walking.
        DinoAnim.animation["run"].speed = -0.5f;
		MovingBackward = true;

	}
	
	private void Jump()
	{
        AudioSource.PlayClipAtPoint(Resources.Load("DinoShout") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position); 
		// Example with MoveSpeed 5 and deltaTime 0.02: JumpDir is forward*5 plus y 10. The step
		// below is 1.25*0.02 = 0.025 times that, which is 0.125 forward and 0.25 up in one frame.
		JumpDir.y += 10 ;
        transform.Translate(MoveSpeed / 4 * JumpDir * Time.deltaTime, Space.World);
        DinoAnim.animation.CrossFade("bite", 0.2f);
        DinoAnim.animation["bite"].speed = 0.5f;
        
        // ResetJump is the only place that clears Jumping and Attacking, so each attack lasts 2 s
        // of scaled time.
        Invoke("ResetJump", 2);
	}
	
	private void MoveLeft()
	{
        RotateSpeed = 40.0f;
        // At 40 degrees per second, holding a turn for 0.5 s rotates the character 20°.
        transform.Rotate(new Vector3(0, -RotateSpeed * Time.deltaTime, 0));
	}
	
	private void MoveRight()
	{
        RotateSpeed = 40.0f;
        transform.Rotate(new Vector3(0, RotateSpeed * Time.deltaTime, 0));
	}
	
	private void InputControll(Vector2 Pos)
	{
		
	}
	
	private void ResetJump()
	{
        Jumping = false;
        Attacking = false;
		JumpDir = Vector3.zero;
	}
	
	/// <summary>
	/// Adds a Rigidbody and pushes the object along MoveDir * force. The Rigidbody is removed after
	/// 1.5 s.
	/// </summary>
	private void ForceObj(float force, GameObject obj)
	{
	
		obj.AddComponent<Rigidbody>();
        obj.rigidbody.AddForce(MoveDir * force);
		// Retagging means the tag-based branches in OnCollisionEnter do not match this object on
		// later hits, or in later branches of the same call.
		obj.tag = "Secondtime";
		Destroy(obj.rigidbody, 1.5f);
			
	
	}
  
/// <summary>
/// The tag checks run in sequence. Each matching branch plays a sound, pushes the object and adds
/// its score to "LevelScore" by reading and writing PlayerPrefs. Some branches also destroy the
/// object, increment a GameManager counter and send CheckLevelComplete.
/// </summary>
void OnCollisionEnter(Collision ObjBody)
{
	
	
		
		// Adds 5 points per hit. Tree or PalmTree names play an extra tree sound on top of the
		// generic one.
		if(ObjBody.gameObject.tag == "Objects")
		{
			
			AudioSource.PlayClipAtPoint(Resources.Load("Villas") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			if(ObjBody.gameObject.name == "Tree" || ObjBody.gameObject.name == "PalmTree")
			{
				
				 AudioSource.PlayClipAtPoint(Resources.Load("TreeSound") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			}
			  
			ForceObj(100, ObjBody.gameObject);
			PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore") + 5);
			Debug.Log("Force added");
			
		}
		if(ObjBody.gameObject.tag == "PoleMe")
		{
			
			 AudioSource.PlayClipAtPoint(Resources.Load("SignBoard") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			ForceObj(50, ObjBody.gameObject);
			PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore") + 50);
			// The 0.2 s delay lets the push and sound start before the object disappears.
			Destroy(ObjBody.gameObject,0.2f);
				GameManager.target2Destroyed ++;
			
			Debug.Log("hits the tanks");
			
			GameM.SendMessage("CheckLevelComplete");
		}
		if(ObjBody.gameObject.tag == "Fire")
		{
			
			AudioSource.PlayClipAtPoint(Resources.Load("Blast") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			ForceObj(50, ObjBody.gameObject);
			PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore") + 50);
			Destroy(ObjBody.gameObject,0.25f);
			
			
			Debug.Log("hits the tanks");
		}
		if(ObjBody.gameObject.tag == "dummy")
		{
			
			AudioSource.PlayClipAtPoint(Resources.Load("Villas") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			ForceObj(20, ObjBody.gameObject);
			
			
			Debug.Log("hits the dummy");
		}
		if(ObjBody.gameObject.tag == "PowerPole")
		{

			ForceObj(30, ObjBody.gameObject);
			PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore") + 10);
			Destroy(ObjBody.gameObject,0.25f);
			Debug.Log("the score when hits the objects is"+PlayerPrefs.GetInt("LevelScore"));
			Debug.Log("Force added");
		}
		if(ObjBody.gameObject.tag == "ParkingCars")
		{
			
			AudioSource.PlayClipAtPoint(Resources.Load("CarCrash") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			ForceObj(30, ObjBody.gameObject);
			PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore") + 50);
				
				GameManager.target4Destroyed ++;
			Debug.Log("hits the carhit");
			
			GameM.SendMessage("CheckLevelComplete");
		}
		
		if(ObjBody.gameObject.tag == "Tree")		
		{
			
			// Gas_Tank is tagged Tree but plays the blast sound instead of the tree sound. Both
			// cases get the same push, 10 points and target1 count.
			if(ObjBody.gameObject.name == "Gas_Tank")
			{
				
				 AudioSource.PlayClipAtPoint(Resources.Load("Blast") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
				
				
			}
			else
			{
				 AudioSource.PlayClipAtPoint(Resources.Load("TreeSound") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			}
			 
			ForceObj(50, ObjBody.gameObject);
			PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore") + 10);
				GameManager.target1Destroyed ++;
			Debug.Log("Tree Hit By ME");	
			ObjBody.gameObject.tag = "Secondtime";	
			Debug.Log("hits the tree");

			
			GameM.SendMessage("CheckLevelComplete");
		}
		if(ObjBody.gameObject.tag == "Villas")
		{
			
			AudioSource.PlayClipAtPoint(Resources.Load("Villas") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			ForceObj(20, ObjBody.gameObject);
			PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore") + 50);
			ObjBody.gameObject.tag = "Secondtime";
			Debug.Log("hits the villas");
			
		}
		if(ObjBody.gameObject.tag == "carhit")
		{
			// The waypoint-following components are switched off first, so the car stops following
			// its path and only the pushing force moves it.
			if(ObjBody.gameObject.GetComponent<wpobstacle>())
			{
				ObjBody.gameObject.GetComponent<wpobstacle>().enabled = false;
			}
			if(ObjBody.gameObject.GetComponent<wpObstacle2>())
			{
				ObjBody.gameObject.GetComponent<wpObstacle2>().enabled = false;
			}
			if(ObjBody.gameObject.GetComponent<wpObstacle3>())
			{
				ObjBody.gameObject.GetComponent<wpObstacle3>().enabled = false;
			}
			if(ObjBody.gameObject.GetComponent<wpObstacle4>())
			{
				ObjBody.gameObject.GetComponent<wpObstacle4>().enabled = false;
			}
			
			AudioSource.PlayClipAtPoint(Resources.Load("CarCrash") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			 ForceObj(50, ObjBody.gameObject);
			PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore") + 50);
				
				GameManager.target4Destroyed ++;
			Debug.Log("hits the carhit");
			
			
			GameM.SendMessage("CheckLevelComplete");
		}
		
		
		if(ObjBody.gameObject.tag == "Walls")
		{
			
			AudioSource.PlayClipAtPoint(Resources.Load("Wall") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			ForceObj(10, ObjBody.gameObject);
			PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore") + 10);
			
			
			Debug.Log("hits the wall");
			GameM.SendMessage("CheckLevelComplete");
			
		}
		
		if(ObjBody.gameObject.tag == "Enemy") 
		{
			
			AudioSource.PlayClipAtPoint(Resources.Load("HumanGuy") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
            // A force of 0 only adds the temporary Rigidbody and retags; the enemy is then
            // destroyed after 0.25 s.
            ForceObj(0, ObjBody.gameObject);
			PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore") + 50);
			Destroy(ObjBody.gameObject,0.25f);
				GameManager.target3Destroyed ++;
			GameM.SendMessage("CheckLevelComplete");
			
			Debug.Log("Enemy Hit By ME");
			
	
		}
	
		
	
	
}

	
	private void cardestroy()
	{
		
		Destroy(ObjToDestroy);
		
	}

/// <summary>
/// Entering trigger1 through trigger4 (matched by object name) sets the matching obstacle class's
/// static start flag. Some of them also set a charmove flag.
/// </summary>
void OnTriggerEnter(Collider ColOn)
{

if(ColOn.gameObject.name == "trigger1")
	{
		wpobstacle.StartNowcar = true;
				Debug.Log("touched to trigger1");
				charmove2 = true;
	}
	if(ColOn.gameObject.name == "trigger2")
	{
		wpObstacle2.StartNow = true;
				Debug.Log("touched to trigger2");
				charmove1 = true;
	}
	if(ColOn.gameObject.name == "trigger3")
	{
		wpObstacle3.StartNow = true;
				Debug.Log("touched to trigger2");
	}
	if(ColOn.gameObject.name == "trigger4")
	{
		wpObstacle4.StartNow = true;
		Debug.Log("touched to trigger2");
		charmove = true;
		Debug.Log(charmove);
	}


}							  
	
void OnCollisionStay(Collision hit) 
  {
      // Each state flips only when it is currently false, so standing on ground does not re-assign
      // it every physics step.
      if (inWater == false)
      {
          if (hit.gameObject.tag == "Water")
          {
           inWater = true;
           onGround = false;
         }
     }
      if (onGround == false)
      {
          if (hit.gameObject.tag == "Ground")
          {
           inWater = false;
           onGround = true;
          }
      }
		
		if(hit.gameObject.tag == "Objects")
		{
			hit.rigidbody.AddForce(new Vector3(MoveDir.x, MoveDir.y+ Random.Range(10, 15),MoveDir.z));
			Debug.Log("Force added");
		}
		
	}
	
	private void InputActions()
{
	
		// Only mouse-button-down events are handled here; touches are handled in Update.
		if(Input.GetMouseButtonDown(0))
		{
			// The mission.enabled check stops the hidden close button from resuming the game again
			// after the panel is closed.
			if(missionclose.GetScreenRect().Contains(Input.mousePosition) && mission.enabled)
			{
				AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position); 
				
				Time.timeScale = 1;
				Debug.Log("clicked the misssion close");
				mission.enabled = false;
				missionclose.enabled = false;
				mission_bg.enabled = false;
				pausebool = false;
				GameM.SendMessage("DisableTextTarget");
				GameM.SendMessage("Timer");
			}

if(LevelSelection.levelname == "level1" || loadedlevelname == "level1")
			{
				// helpbool makes this run once. Closing help shows the mission panel but leaves
				// timeScale at 0, so the game resumes only when the mission panel is closed.
				if(helpclose.GetScreenRect().Contains(Input.mousePosition) && !helpbool)
				{
					AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position); 
					Debug.Log("clicked on the helpclose button");
					helpclose.enabled = false;
					helpbg.enabled = false;
					mission.enabled = true;
					mission_bg.enabled = true;
					missionclose.enabled = true;
					GameM.SendMessage("EnableTextTarget");
					helpbool = true;
	
	
	}
	
	}
}
}
    private void GuiTextureSizer(GUITexture texture, float textureWidth, float textureHeight)
    {

        // Only the size scales; the inset offset stays 0,0. Example: the 128x128 attack button on
        // a 1920x1080 screen becomes 1920*0.1 = 192 wide and 1080*0.16 = 172.8 high.
        texture.pixelInset = new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));

    }

	
}
