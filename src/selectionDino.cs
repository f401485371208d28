/*
 * A selection screen that steps through five characters numbered 1 to 5 and commits the one on
 * show when it is clicked. Update polls the mouse each frame: the two GUI buttons move
 * currentIndex down or up under a click cooldown, and a raycast hit on an object tagged "DinoSel"
 * passes the current index to CheckPointsToLoad. CheckIndex restarts the run animation for the
 * current character and its two neighbours, then schedules InvokeBiteAnim. Characters 2 to 5 open
 * once a saved total score passes a threshold, and that unlock is then kept in PlayerPrefs.
 * Without enough score, Menu is loaded instead.
 */
using UnityEngine;

public class selectionDino : MonoBehaviour
{

    public GUITexture previouGui;
    public GUITexture nextGui;
    public GUITexture notEMoneyGui;
    /// <summary>
    /// Indexed 2 to 5 by DisablePoints and by currentIndex in ShowPoints, so it needs at least six
    /// elements, and element 0 is never used.
    /// </summary>
    public GUITexture[] points;
    /// <summary>
    /// Indexed 1 to 5 by CheckIndex, so like DinoAnim it needs at least six elements.
    /// </summary>
    public Animator[] anim;
    /// <summary>
    /// Cleared on each accepted button click and set again by AllowClick 1.2 seconds later, so
    /// rapid clicks move the selection only one step.
    /// </summary>
    bool allowClick;
    /// <summary>
    /// Static, so the last choice, "Croc1" to "Croc5", stays readable after the scene changes.
    /// </summary>
    public static string SelectedCroc;
    /// <summary>
    /// Kept between 1 and 5 by ButtonEvent, and used directly as an array index.
    /// </summary>
    int currentIndex;
    public Animation[] DinoAnim;
    RaycastHit hit = new RaycastHit();
    Ray ray = new Ray();
    /// <summary>
    /// Starts on character 1, and nextGui is hidden because it lowers the index and 1 is already
    /// the lowest value.
    /// </summary>
    void Start()
    {
        allowClick = true;
        Debug.Log(PlayerPrefs.GetInt("totalscore"));
        currentIndex = 1;
        CheckIndex();
        OneTimeLockDino();
        nextGui.gameObject.SetActive(false);
    }
    void LevelComAd()
    {
        print(" add in Level complete");
        gameConfigs.mee.runActions(LoadXML.LEVELCOMPLETE_page, PlayerPrefs.GetInt("Level"));
    }
    /// <summary>
    /// Both handlers check GetMouseButtonDown in the same frame, so one click can hit both a button
    /// rect and a 3D object.
    /// </summary>
    void Update()
    {

        CheckSelection();
        ButtonEvent();
    }
    /// <summary>
    /// The 0.45 second delay keeps the message on screen briefly before the Menu scene replaces
    /// this one.
    /// </summary>
    void ShowNotEnoughMoney()
    {
        notEMoneyGui.gameObject.SetActive(true);
        PlayerPrefs.SetString("ComeFrom", "DinoSel");
        Invoke("GotoStore", 0.45f);
    }
    void GotoStore()
    {

        Debug.Log("Going To Store");
        Application.LoadLevel("Menu");
    }
    /// <summary>
    /// Character 1 has no points element, so only indices 2 to 5 show one.
    /// </summary>
    void ShowPoints()
    {
        if (currentIndex > 1)
        {
            points[currentIndex].gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Each button is hit-tested against its screen rect, and hidden buttons are ignored through
    /// activeInHierarchy. Because the first accepted click clears allowClick, the second block
    /// cannot also move the index in the same frame. For example, from index 2 a nextGui click
    /// gives index 1, runs CheckIndex and hides nextGui. From index 4 a previouGui click gives 5
    /// and hides previouGui.
    /// </summary>
    void ButtonEvent()
    {
        if (nextGui.GetScreenRect().Contains(Input.mousePosition))
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (allowClick && nextGui.gameObject.activeInHierarchy)
                {
                    allowClick = false;
                    Invoke("AllowClick", 1.2f);
                    AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
                    if (currentIndex > 1)
                    {
                        previouGui.gameObject.SetActive(true);
                        currentIndex--;
                        CheckIndex();
                    }
                    if (currentIndex == 1)
                    {
                        nextGui.gameObject.SetActive(false);
                    }
                    Debug.Log("Changing--" + currentIndex);

                }
            }
        }
        if (previouGui.GetScreenRect().Contains(Input.mousePosition))
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (allowClick && previouGui.gameObject.activeInHierarchy)
                {
                    allowClick = false;
                    Invoke("AllowClick", 1.2f);
                    AudioSource.PlayClipAtPoint(Resources.Load("Button") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
                    if (currentIndex < 5)
                    {
                        nextGui.gameObject.SetActive(true);
                        currentIndex++;
                        CheckIndex();

                    }
                    if (currentIndex == 5)
                    {
                        previouGui.gameObject.SetActive(false);
                    }
                    Debug.Log("Changing" + currentIndex);
                }
            }
        }
    }
    void AllowClick()
    {
        allowClick = true;
    }


    /// <summary>
    /// Casts from the main camera through the mouse position, up to 100 units, and only a hit on a
    /// "DinoSel"-tagged object commits the choice.
    /// </summary>
    void CheckSelection()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit, 100))
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (hit.transform.tag == "DinoSel")
                {
                    Debug.Log("Dino Selected" + currentIndex);
                    SelectedCroc = "Croc" + currentIndex;
                    CheckPointsToLoad();
                }
            }
        }
    }
    /// <summary>
    /// On the first run the missing "OneTimeDino" key reads as 0, so characters 2 to 5 are stored
    /// as locked. The flag is then set to 2 so later runs keep any unlocks already earned.
    /// </summary>
    void OneTimeLockDino()
    {
        if (PlayerPrefs.GetInt("OneTimeDino") <= 0)
        {
            PlayerPrefs.SetString("isDino2Lock", "true");
            PlayerPrefs.SetString("isDino3Lock", "true");
            PlayerPrefs.SetString("isDino4Lock", "true");
            PlayerPrefs.SetString("isDino5Lock", "true");
            PlayerPrefs.SetInt("OneTimeDino", 2);
        }
    }
    /// <summary>
    /// An index outside 1 to 5 does nothing. For indices 2 to 5, a lock string of "false" lets the
    /// choice through whatever the current score.
    /// </summary>
    void CheckPointsToLoad()
    {
        switch (currentIndex)
        {
            case 1:
                Debug.Log("Dino Selected" + currentIndex);
                SelectedCroc = "Croc" + currentIndex;
                // As for dinos 2 to 5, the Loading scene goes on to LevelSelection.
                if (PlayerPrefs.GetString("ComeFrom") == "LevelComplete")
                {
                    Loading.LevelToGo = "LevelSelection";
                    Application.LoadLevel("Loading");
                }
                else
                {
                    Application.LoadLevel("LevelSelection");
                }
                break;
            case 2:
                // The score thresholds are strict: 25000 or more opens character 2. With a score
                // of 60000, characters 2 and 3 pass but 4 (over 99999) and 5 (over 124999) do not.
                // Once a character passes, its lock is written as "false", so it stays open even
                // if totalscore later drops.
                if (PlayerPrefs.GetInt("totalscore") > 24999 || PlayerPrefs.GetString("isDino2Lock") == "false")
                {
                    PlayerPrefs.SetString("isDino2Lock", "false");
                    Debug.Log("Dino Selected" + currentIndex);
                    SelectedCroc = "Croc" + currentIndex;
                    Loading.LevelToGo = "LevelSelection";
                    // Coming from LevelComplete, the game goes through the Loading scene, which is
                    // given LevelToGo; otherwise LevelSelection is loaded directly.
                    if (PlayerPrefs.GetString("ComeFrom") == "LevelComplete")
                    {
                        Application.LoadLevel("Loading");
                    }
                    else
                    {
                        Application.LoadLevel("LevelSelection");
                    }
                    
                }
                else
                {
                    // This shows the message and then sends the player to Menu; SelectedCroc is
                    // not touched by this branch.
                    ShowNotEnoughMoney();
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("totalscore") > 49999 || PlayerPrefs.GetString("isDino3Lock") == "false")
                {
                    PlayerPrefs.SetString("isDino3Lock", "false");
                    Debug.Log("Dino Selected" + currentIndex);
                    SelectedCroc = "Croc" + currentIndex;
                    Loading.LevelToGo = "LevelSelection";
                    if (PlayerPrefs.GetString("ComeFrom") == "LevelComplete")
                    {
                        Application.LoadLevel("Loading");
                    }
                    else
                    {
                        Application.LoadLevel("LevelSelection");
                    }
                   
                }
                else
                {
                    ShowNotEnoughMoney();
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("totalscore") > 99999 || PlayerPrefs.GetString("isDino4Lock") == "false")
                {
                    PlayerPrefs.SetString("isDino4Lock", "false");
                    Debug.Log("Dino Selected" + currentIndex);
                    SelectedCroc = "Croc" + currentIndex;
                    Loading.LevelToGo = "LevelSelection";
                    if (PlayerPrefs.GetString("ComeFrom") == "LevelComplete")
                    {
                        Application.LoadLevel("Loading");
                    }
                    else
                    {
                        Application.LoadLevel("LevelSelection");
                    }
                  
                }
                else
                {
                    ShowNotEnoughMoney();
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("totalscore") > 124999 || PlayerPrefs.GetString("isDino5Lock") == "false")
                {
                    PlayerPrefs.SetString("isDino5Lock", "false");
                    Debug.Log("Dino Selected" + currentIndex);
                    SelectedCroc = "Croc" + currentIndex;
                    Loading.LevelToGo = "LevelSelection";
                    if (PlayerPrefs.GetString("ComeFrom") == "LevelComplete")
                    {
                        Application.LoadLevel("Loading");
                    }
                    else
                    {
                        Application.LoadLevel("LevelSelection");
                    }
                    
                }
                else
                {
                    ShowNotEnoughMoney();
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Runs 2.3 seconds after CheckIndex and reads currentIndex when it fires, not when it was
    /// scheduled. The click cooldown is 1.2 seconds, so two calls can be pending at once and both
    /// use the newest index.
    /// </summary>
    void InvokeBiteAnim()
    {
        AudioSource.PlayClipAtPoint(Resources.Load("DinoShout") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
        ShowPoints();
        DinoAnim[currentIndex].CrossFade("bite");
    }
    /// <summary>
    /// Every CheckIndex case calls this, so a points element reappears only when the delayed bite
    /// fires.
    /// </summary>
    void DisablePoints()
    {
        points[2].gameObject.SetActive(false);
        points[3].gameObject.SetActive(false);
        points[4].gameObject.SetActive(false);
        points[5].gameObject.SetActive(false);
    }
    /// <summary>
    /// The current character gets animator value 1, and its two neighbours get 5, wrapping so that
    /// 1 and 5 count as neighbours. For example, index 1 sets characters 5 and 2 to 5, and index 3
    /// sets 2 and 4. All three also cross-fade to "run", and the current one switches to "bite" 2.3
    /// seconds later.
    /// </summary>
    void CheckIndex()
    {


        switch (currentIndex)
        {
            case 1:
                anim[5].SetInteger("anim", 5);
                anim[2].SetInteger("anim", 5);
                anim[currentIndex].SetInteger("anim", 1);
                Invoke("InvokeBiteAnim", 2.3f);
                DinoAnim[currentIndex].CrossFade("run");
                DinoAnim[5].CrossFade("run");
                DinoAnim[2].CrossFade("run");
                DisablePoints();
                break;
            case 2:
                anim[currentIndex].SetInteger("anim", 1);
                anim[1].SetInteger("anim", 5);
                anim[3].SetInteger("anim", 5);
                Invoke("InvokeBiteAnim", 2.3f);
                DinoAnim[currentIndex].CrossFade("run");
                DinoAnim[1].CrossFade("run");
                DinoAnim[3].CrossFade("run");
                DisablePoints();
                break;
            case 3:
                anim[currentIndex].SetInteger("anim", 1);
                anim[2].SetInteger("anim", 5);
                anim[4].SetInteger("anim", 5);
                Invoke("InvokeBiteAnim", 2.3f);
                DinoAnim[currentIndex].CrossFade("run");
                DinoAnim[2].CrossFade("run");
                DinoAnim[4].CrossFade("run");
                DisablePoints();
                break;
            case 4:
                anim[currentIndex].SetInteger("anim", 1);
                anim[3].SetInteger("anim", 5);
                anim[5].SetInteger("anim", 5);
                Invoke("InvokeBiteAnim", 2.3f);
                DinoAnim[currentIndex].CrossFade("run");
                DinoAnim[3].CrossFade("run");
                DinoAnim[5].CrossFade("run");
                DisablePoints();
                break;
            case 5:
                anim[currentIndex].SetInteger("anim", 1);
                anim[4].SetInteger("anim", 5);
                anim[1].SetInteger("anim", 5);
                Invoke("InvokeBiteAnim", 2.3f);
                DinoAnim[currentIndex].CrossFade("run");
                DinoAnim[4].CrossFade("run");
                DinoAnim[1].CrossFade("run");
                DisablePoints();
                break;
            default:
                break;
        }
    }
}
