/*
 * Reacts to taps by casting a ray from the main camera and acting on the tag of the nearest
 * collider hit: it switches scenes, steps a car index and a mode index, toggles which gear objects
 * are drawn, pauses the game, opens a share dialog or a store page, and opens levels whose
 * PlayerPrefs lock value is 1. Update does the ray casting on the frame a click starts, and on
 * every frame slides the CarStrip object toward the x held in CarPosition. OnGUI draws the pause
 * box that a PauseGame tap opens. State crosses scenes through static fields here and on
 * MainController and through PlayerPrefs keys such as "Color" and "LockN". Start clears this
 * class's statics each time a scene holding it starts.
 */
using UnityEngine;

[System.Serializable]
public class RayCastButton : MonoBehaviour
{
    /// <summary>
    /// Public, but each GearBox tap overwrites gearD and gearR with GameObject.Find results, so any
    /// Inspector value is replaced. After a tap they hold the GearDt and GearRt objects, because
    /// those are found last.
    /// </summary>
    public GameObject gearD;
    public GameObject gearR;
    /// <summary>
    /// Static, so one value is shared by every instance and kept across scene loads until Start
    /// clears it. Each GearBox tap flips it, and it picks which pair of gear objects is drawn. It
    /// is public, so other classes can read it.
    /// </summary>
    public static bool isRearGear;

    /// <summary>
    /// Played as a one-shot through the IntroSound object's AudioSource on almost every tap, and
    /// only while soundSettings.isMusicOn is false.
    /// </summary>
    public AudioClip btnTapSound;

    /// <summary>
    /// The CSRightSelect and CSLeftSelect taps set these two flags, and each tap leaves them in
    /// opposite states. While one is set, Update slides the strip toward CarPosition. They stay set
    /// after the strip arrives; Update just stops moving it once x has passed the target.
    /// </summary>
    public bool isMoveR;
    public bool isMoveL;
    /// <summary>
    /// Target x for the CarStrip. Start sets it to 290, and the arrow taps set it to 290, 97, -96
    /// or -289 to match buttonCount 0, 1, 2 or 3.
    /// </summary>
    public float CarPosition;

    /// <summary>
    /// Static car index. The CarPosition guards on the arrow taps keep it between 0 and 3. Each
    /// arrow tap and each CarStrip tap copies it to MainController.carNumber and to the "Color"
    /// pref.
    /// </summary>
    public static int buttonCount;
    /// <summary>
    /// Static index for the three Mode objects. It is 0 after Start and is changed by the
    /// Mode1Right and Mode1Left taps. Positions are set only for the values 0, 1 and 2.
    /// </summary>
    public static int modeCount;
    public bool buttonEnable;
    /// <summary>
    /// Holds the LockN value last read by a level button tap. Only the value 1 lets that level
    /// load.
    /// </summary>
    private int val;

    /// <summary>
    /// Pixel rects in GUI coordinates. They stay zero-sized until a PauseGame tap fills them, which
    /// happens in the same step that sets showBox, so the box always has a size when it is drawn.
    /// </summary>
    private Rect crashMessage;
    private Rect crashMessageBtn1;
    private Rect crashMessageBtn2;
    private Rect crashMessageBtn3;
    /// <summary>
    /// Drawn in the rects above. Button 1 resumes play, button 2 loads LevelSelection, and button 3
    /// reloads the current scene.
    /// </summary>
    public Texture2D crashMesgTexture;
    public Texture2D crashMesgBtnTexture1;
    public Texture2D crashMesgBtnTexture2;
    public Texture2D crashMesgBtnTexture3;
    /// <summary>
    /// Turned on and off by the mode taps, so that the arrow pointing past either end of the mode
    /// row is hidden.
    /// </summary>
    public GameObject rightButton;
    public GameObject leftButton;

    /// <summary>
    /// Values for the share dialog's query string. ShareScoreOnFB passes Name, Caption and
    /// Description through ReplaceSpace and puts AppID, Link and Picture in as they are.
    /// </summary>
    public string AppID = "YOUR_FACEBOOK_APP_ID";
    public string Link = "https://play.google.com/store/apps/developer?id=com.LorvaDex.SteerIt3D";
    public string Picture = "http://screenshots.en.sftcdn.net/en/scrn/69676000/69676394/thumbnail_1388129475-100x100.png";
    public string Name = "Steer It 3D";
    public string Caption = "I am playing Steer It 3D! Its FREE.";
    public string Description = "Enjoy fun, free games! Challenge yourself or share with friends. Fun and easy-to-use game.";

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        // Static fields keep their values through scene loads, so they are reset here whenever a
        // scene containing this component starts. If a scene holds several instances, each Start
        // resets them again.
        buttonCount = 0;
        modeCount = 0;
        isRearGear = false;

        // 290 is the slot for buttonCount 0. The left-arrow guard (CarPosition >= 289) therefore
        // blocks any decrement until a right tap has happened.
        CarPosition = 290f;
        showBox = false;
    }

    /// <summary>
    /// Read by OnGUI on every GUI event. A PauseGame tap sets it, and only the resume button in the
    /// box clears it. Loading a scene gives a new instance, which starts with it false.
    /// </summary>
    public bool showBox = false;

    /// <summary>
    /// Unity calls this for every GUI event (layout, repaint, input), often more than once per
    /// frame, and it draws nothing unless showBox is set. GUI.Button returns true only on the event
    /// where a press is released over its rect, so each action below runs once per press.
    /// </summary>
    void OnGUI()
    {
        if (showBox)
        {
            // Looked up by name on every GUI event while the box is shown. The scene must hold an
            // active object named IntroSound with an AudioSource, or playing the tap sound throws.
            GameObject introSound = GameObject.Find("IntroSound");

            string boxStyle = string.Empty;
            string buttonStyle = string.Empty;

            // IMGUI draws in call order, so the box is drawn first and the three buttons land on
            // top of it.
            GUI.Box(crashMessage, crashMesgTexture, boxStyle);
            if (GUI.Button(crashMessageBtn1, crashMesgBtnTexture1, buttonStyle))
            {
                // The action runs only while exactly one touch is reported. A mouse click with no
                // touches gives touchCount 0, so it does nothing here.
                if (Input.touchCount == 1)
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    // Resuming clears MainController.startSound, MainController.isCarAudio and
                    // MainController.isSelected, and sets Time.timeScale back to 1. Clearing
                    // isSelected is what lets a later PauseGame tap open the box again.
                    MainController.startSound = false;
                    MainController.isCarAudio = false;
                    MainController.isSelected = false;
                    Time.timeScale = 1;
                    showBox = false;
                }
            }
            // Leaves the pause box for the LevelSelection scene.
            if (GUI.Button(crashMessageBtn2, crashMesgBtnTexture2, buttonStyle))
            {
                if (Input.touchCount == 1)
                {
                    if (!soundSettings.isMusicOn)
                    {
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                        // This is the only path that sets the IntroSound source volume to 0.5, and
                        // it does so only when the tap sound plays.
                        introSound.GetComponent<AudioSource>().volume = 0.5f;
                    }
                    MainController.isSelected = false;
                    // Time.timeScale is global and is not reset by a scene load. Without this line
                    // the next scene would start with timeScale 0 from the pause.
                    Time.timeScale = 1;
                    Application.LoadLevel("LevelSelection");
                }
            }
            // Restarts the level.
            if (GUI.Button(crashMessageBtn3, crashMesgBtnTexture3, buttonStyle))
            {
                if (Input.touchCount == 1)
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    MainController.isSelected = false;
                    Time.timeScale = 1;
                    // Reloads the scene that is running now by its name. Start on the new instance
                    // then resets this class's statics.
                    Application.LoadLevel(Application.loadedLevelName);
                }
            }
        }
    }

    /// <summary>
    /// Builds a share-dialog URL with six query parameters and a fixed redirect_uri, then hands it
    /// to Application.OpenURL. Nothing comes back to the game. For example, if Name were "a b", the
    /// name parameter would read "a%20b".
    /// </summary>
    public virtual void ShareScoreOnFB()
    {
        Application.OpenURL("https://www.facebook.com/dialog/feed?" + "app_id=" + AppID + "&link=" + Link +
            "&picture=" + Picture + "&name=" + ReplaceSpace(Name) + "&caption=" + ReplaceSpace(Caption) + "&description=" +
            ReplaceSpace(Description) + "&redirect_uri=https://facebook.com/");
    }

    /// <summary>
    /// Replaces spaces only. Other reserved characters pass through unchanged, so "x&amp;y z"
    /// becomes "x&amp;y%20z", and the '&amp;' would start a new query parameter. A null argument
    /// makes Replace throw.
    /// </summary>
    public virtual string ReplaceSpace(string val)
    {
        return val.Replace(" ", "%20");
    }

    /// <summary>
    /// Each frame, this method first slides the strip, then checks the Android back key, and then
    /// handles a new click.
    /// </summary>
    void Update()
    {
        GameObject carStrip;
        // While isMoveR is set and x is above CarPosition, the strip moves along its own forward
        // axis at 400 units per second. At 60 frames per second that is about 6.7 units per frame,
        // so the strip can stop up to that far beyond the target. With Time.timeScale at 0,
        // deltaTime is 0 and the strip does not move.
        if (isMoveR)
        {
            // Looked up by name every frame while the flag is set. The scene needs an active
            // object named CarStrip, or this throws.
            carStrip = GameObject.Find("CarStrip");
            if (isMoveR)
            {
                if (!(carStrip.transform.position.x <= CarPosition))
                    carStrip.transform.Translate(Vector3.forward * Time.deltaTime * 400);
            }
        }
        GameObject carStrip1;
        if (isMoveL)
        {
            carStrip1 = GameObject.Find("CarStrip");
            if (isMoveL)
            {
                // The mirror of the right move, running while x is below CarPosition. A tap on
                // one arrow clears the other's flag, so a strip that stops one step past its slot
                // is not pulled back and forth.
                if (!(carStrip1.transform.position.x >= CarPosition))
                    carStrip1.transform.Translate(-Vector3.forward * Time.deltaTime * 400);
            }
        }

        // Unity reports Android's back key as KeyCode.Escape. GetKey is true on every frame the
        // key is held, and the app quits on the first of them.
        if ((Application.platform == RuntimePlatform.Android) && (Input.GetKey(KeyCode.Escape)))
        {
            Application.Quit();
        }

        // The ray is cast only on the frame mouse button 0 goes down, so holding the press does
        // not repeat the action.
        if (Input.GetMouseButtonDown(0))
        {
            // IntroSound and Loading are looked up once per click, before the tag is known. Only
            // the branches that use them need those objects to exist.
            RaycastHit Buttonhit = new RaycastHit();
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            GameObject introSound = GameObject.Find("IntroSound");
            GameObject LoadingButtonState = GameObject.Find("Loading");

            string soundValue = PlayerPrefs.GetString("music");

            // With no distance or layer mask, the cast reports the nearest collider on any layer
            // except Ignore Raycast. A click that hits nothing does nothing. A collider has a
            // single tag, so at most one of the separate tag checks below matches a click.
            if (Physics.Raycast(ray, out Buttonhit))
            {
                // The gear toggles only while MainController.isReady is true and
                // MainController.isCarCrashed is false.
                if (Buttonhit.collider.tag == "GearBox" && MainController.isReady && !MainController.isCarCrashed)
                {
                    // Going from drive to rear hides GearD and GearDt and shows GearR and GearRt.
                    if (!isRearGear)
                    {
                        isRearGear = true;
                        // Both values of cameraRaycast.isCamMove lead to the same four renderer
                        // changes. Each Find needs an active object with that exact name and a
                        // renderer, or it throws.
                        if (!cameraRaycast.isCamMove)
                        {
                            gearD = GameObject.Find("GearD");
                            gearD.renderer.enabled = false;
                            gearR = GameObject.Find("GearR");
                            gearR.renderer.enabled = true;

                            gearD = GameObject.Find("GearDt");
                            gearD.renderer.enabled = false;
                            gearR = GameObject.Find("GearRt");
                            gearR.renderer.enabled = true;
                        }
                        if (cameraRaycast.isCamMove)
                        {
                            gearD = GameObject.Find("GearD");
                            gearD.renderer.enabled = false;
                            gearR = GameObject.Find("GearR");
                            gearR.renderer.enabled = true;

                            gearD = GameObject.Find("GearDt");
                            gearD.renderer.enabled = false;
                            gearR = GameObject.Find("GearRt");
                            gearR.renderer.enabled = true;
                        }
                    }
                    else
                    {
                        // Going back to drive shows GearD and GearDt and hides GearR and GearRt,
                        // the reverse of the block above.
                        isRearGear = false;
                        if (!cameraRaycast.isCamMove)
                        {
                            gearD = GameObject.Find("GearD");
                            gearD.renderer.enabled = true;
                            gearR = GameObject.Find("GearR");
                            gearR.renderer.enabled = false;

                            gearD = GameObject.Find("GearDt");
                            gearD.renderer.enabled = true;
                            gearR = GameObject.Find("GearRt");
                            gearR.renderer.enabled = false;
                        }
                        if (cameraRaycast.isCamMove)
                        {
                            gearD = GameObject.Find("GearD");
                            gearD.renderer.enabled = true;
                            gearR = GameObject.Find("GearR");
                            gearR.renderer.enabled = false;

                            gearD = GameObject.Find("GearDt");
                            gearD.renderer.enabled = true;
                            gearR = GameObject.Find("GearRt");
                            gearR.renderer.enabled = false;
                        }
                    }
                }

                // Loads CarSelection. Unlike the pause-related taps, it leaves Time.timeScale as
                // it is.
                if (Buttonhit.collider.tag == "Play")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    Application.LoadLevel("CarSelection");
                }
                // Moves one scene back, to MenuPage.
                if (Buttonhit.collider.tag == "CarSelectionBack")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    Application.LoadLevel("MenuPage");
                }
                // Moves one scene back, to CarSelection.
                if (Buttonhit.collider.tag == "LevelSelectionBack")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    Application.LoadLevel("CarSelection");
                }
                // Shifts the Mode row one slot to the left. For example, at count 0 Mode1 sits at
                // -6. After one tap Mode1 is at -380, Mode2 is at -6 and Mode3 is at 373, so each
                // slot is roughly 374 to 379 units wide.
                if (Buttonhit.collider.tag == "Mode1Right")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    modeCount++;
                    GameObject Mode1 = GameObject.Find("Mode1");
                    GameObject Mode2 = GameObject.Find("Mode2");
                    GameObject Mode3 = GameObject.Find("Mode3");
                    // Set true on every right tap and false on every left tap, whatever modeCount
                    // ends up as.
                    MainController.isNextLevel = true;
                    if (modeCount == 1)
                    {
                        Mode1.transform.position = new Vector3(-380, Mode1.transform.position.y, Mode1.transform.position.z);
                        Mode2.transform.position = new Vector3(-6, Mode2.transform.position.y, Mode2.transform.position.z);
                        Mode3.transform.position = new Vector3(373, Mode3.transform.position.y, Mode3.transform.position.z);
                    }
                    else if (modeCount == 2)
                    {
                        // At count 2 all three objects move a further slot left, so Mode3 reaches
                        // -6.
                        Mode1.transform.position = new Vector3(-754, Mode1.transform.position.y, Mode1.transform.position.z);
                        Mode2.transform.position = new Vector3(-380, Mode2.transform.position.y, Mode2.transform.position.z);
                        Mode3.transform.position = new Vector3(-6, Mode3.transform.position.y, Mode3.transform.position.z);
                    }
                    // The right arrow is hidden at count 2, the last position with coordinates.
                    // The left arrow is shown after any right tap.
                    if (modeCount == 1)
                        rightButton.gameObject.SetActive(true);
                    else if (modeCount == 2)
                        rightButton.gameObject.SetActive(false);

                    leftButton.gameObject.SetActive(true);
                }
                // The mirror of the right tap. It lowers modeCount and moves the row one slot to
                // the right, back to the count 0 or count 1 layout.
                if (Buttonhit.collider.tag == "Mode1Left")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    modeCount--;
                    GameObject Mode1 = GameObject.Find("Mode1");
                    GameObject Mode2 = GameObject.Find("Mode2");
                    GameObject Mode3 = GameObject.Find("Mode3");
                    // Cleared on every left tap.
                    MainController.isNextLevel = false;
                    if (modeCount == 0)
                    {
                        Mode1.transform.position = new Vector3(-6, Mode1.transform.position.y, Mode1.transform.position.z);
                        Mode2.transform.position = new Vector3(373, Mode2.transform.position.y, Mode2.transform.position.z);
                        Mode3.transform.position = new Vector3(751, Mode3.transform.position.y, Mode3.transform.position.z);
                    }
                    else if (modeCount == 1)
                    {
                        Mode1.transform.position = new Vector3(-380, Mode1.transform.position.y, Mode1.transform.position.z);
                        Mode2.transform.position = new Vector3(-6, Mode2.transform.position.y, Mode2.transform.position.z);
                        Mode3.transform.position = new Vector3(373, Mode3.transform.position.y, Mode3.transform.position.z);
                    }

                    // The right arrow is always shown again after a left tap. The left arrow is
                    // hidden once count 0 is reached.
                    rightButton.gameObject.SetActive(true);
                    if (modeCount == 0)
                        leftButton.gameObject.SetActive(false);
                    else if (modeCount == 1)
                        leftButton.gameObject.SetActive(true);

                }

                // Steps the car index up. From Start: 290→97 with count 1, then -96 with count 2,
                // then -289 with count 3. A fourth tap finds CarPosition at -289, so the count
                // stays 3.
                if (Buttonhit.collider.tag == "CSRightSelect")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    // The guard tests the target CarPosition, not the strip's current x. Taps made
                    // while the strip is still moving therefore still step the index.
                    if (!(CarPosition <= -289))
                        buttonCount++;

                    if (buttonCount == 1)
                        CarPosition = 97;
                    else if (buttonCount == 2)
                        CarPosition = -96;
                    else if (buttonCount == 3)
                        CarPosition = -289;

                    // Sets the right-move flag and clears the left one, so Update only moves
                    // toward the new target.
                    isMoveR = true;
                    isMoveL = false;
                    // The index is stored as soon as it changes, both in the shared MainController
                    // field and in the "Color" pref.
                    MainController.carNumber = buttonCount;
                    PlayerPrefs.SetInt("Color", buttonCount);
                }

                // Steps the car index down. From count 3: -96 with count 2, then 97 with count 1,
                // then 290 with count 0. At 290 the guard stops any further decrement.
                if (Buttonhit.collider.tag == "CSLeftSelect")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    if (!(CarPosition >= 289))
                        buttonCount--;

                    // Count 3 has no case here. A decrement never produces it, because the highest
                    // count is 3 and it drops to 2.
                    if (buttonCount == 0)
                        CarPosition = 290;
                    else if (buttonCount == 1)
                        CarPosition = 97;
                    else if (buttonCount == 2)
                        CarPosition = -96;

                    MainController.carNumber = buttonCount;
                    PlayerPrefs.SetInt("Color", buttonCount);
                    isMoveL = true;
                    isMoveR = false;
                }
                // A tap on the strip itself confirms the choice. It stores the index again, so a
                // player who never tapped an arrow saves 0, and then loads LevelSelection.
                if (Buttonhit.collider.tag == "CarStrip")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    MainController.carNumber = buttonCount;
                    PlayerPrefs.SetInt("Color", buttonCount);
                    Application.LoadLevel("LevelSelection");
                }

                // Opens the pause box, at most once until the resume button clears
                // MainController.isSelected.
                if (Buttonhit.collider.tag == "PauseGame")
                {
                    if (!MainController.isSelected)
                    {
                        MainController.isCarAudio = true;
                        MainController.isSelected = true;


                        if (!soundSettings.isMusicOn)
                            introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);

                        // The rects are filled in this same step, before the next OnGUI call draws
                        // them.
                        showBox = true;
                        // Fixed pixel layout that does not scale with screen size. The box spans x
                        // 260 to 760 and y 100 to 500. Button 1 spans x 415 to 615 at y 200.
                        // Buttons 2 and 3 sit side by side at y 270, spanning x 300 to 500 and 520
                        // to 720.
                        crashMessage = new Rect(260, 100, 500, 400);
                        crashMessageBtn1 = new Rect(415, 200, 200, 50);
                        crashMessageBtn2 = new Rect(300, 270, 200, 50);
                        crashMessageBtn3 = new Rect(520, 270, 200, 50);
                        // A timeScale of 0 stops deltaTime-driven motion and physics. This Update
                        // and OnGUI keep running, so taps and the box still work.
                        Time.timeScale = 0;
                    }
                }
                // Restores normal time and reloads the current scene.
                if (Buttonhit.collider.tag == "PlayAgain")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    Time.timeScale = 1;
                    Application.LoadLevel(Application.loadedLevelName);
                }
                // Restores normal time and loads LevelSelection.
                if (Buttonhit.collider.tag == "LevelSelect")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    Time.timeScale = 1;
                    Application.LoadLevel("LevelSelection");
                }
                // Opens the share dialog through ShareScoreOnFB.
                if (Buttonhit.collider.tag == "Facebook")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    ShareScoreOnFB();
                }
                // Opens the store page in the browser or store app through Application.OpenURL.
                if (Buttonhit.collider.tag == "Rate It")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.LorvaDex.SteerIt3D&hl=en");
                }
                if (Buttonhit.collider.tag == "More Games")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                }
                // The first level has no lock check and always loads.
                if (Buttonhit.collider.tag == "Button1")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    // The Loading object's renderer and collider are turned on before the load is
                    // requested. The scene needs an object named Loading with both components, or
                    // this throws.
                    LoadingButtonState.renderer.enabled = true;
                    LoadingButtonState.gameObject.collider.enabled = true;
                    // Asks for unused assets to be released and forces a collection just before
                    // the level scene is requested.
                    unLoadScene();
                    Application.LoadLevel("loadLevel1");

                }
                if (Buttonhit.collider.tag == "Button2")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    // GetInt returns 0 for a key that was never set, so a level counts as locked
                    // until some code stores 1 under its LockN key. Any other value, such as 2,
                    // also counts as locked. The tap sound plays even when the level stays locked.
                    val = PlayerPrefs.GetInt("Lock2");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel2");
                    }
                }
                if (Buttonhit.collider.tag == "Button3")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    // Every level block from here on follows one naming chain: the tag ButtonN,
                    // the pref LockN and the scene loadLevelN. Renaming any one of the three
                    // breaks that level.
                    val = PlayerPrefs.GetInt("Lock3");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel3");
                    }
                }
                if (Buttonhit.collider.tag == "Button4")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock4");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel4");
                    }
                }
                // Application.LoadLevel by name works only for scenes listed in the build
                // settings. Each loadLevelN scene named in these blocks must be listed there.
                if (Buttonhit.collider.tag == "Button5")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock5");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel5");
                    }
                }
                if (Buttonhit.collider.tag == "Button6")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock6");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel6");
                    }
                }
                if (Buttonhit.collider.tag == "Button7")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock7");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel7");
                    }
                }
                if (Buttonhit.collider.tag == "Button8")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock8");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel8");
                    }
                }
                if (Buttonhit.collider.tag == "Button9")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock9");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel9");
                    }
                }
                if (Buttonhit.collider.tag == "Button10")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock10");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel10");
                    }
                }
                if (Buttonhit.collider.tag == "Button11")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock11");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel11");
                    }
                }
                if (Buttonhit.collider.tag == "Button12")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock12");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel12");
                    }
                }
                // Same lock rule as the blocks above, with Lock13 deciding whether loadLevel13
                // opens.
                if (Buttonhit.collider.tag == "Button13")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock13");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel13");
                    }
                }
                if (Buttonhit.collider.tag == "Button14")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock14");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel14");
                    }
                }
                if (Buttonhit.collider.tag == "Button15")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock15");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel15");
                    }
                }
                if (Buttonhit.collider.tag == "Button16")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock16");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel16");
                    }
                }
                if (Buttonhit.collider.tag == "Button17")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock17");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel17");
                    }
                }
                if (Buttonhit.collider.tag == "Button18")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock18");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel18");
                    }
                }
                if (Buttonhit.collider.tag == "Button19")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock19");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel19");
                    }
                }
                if (Buttonhit.collider.tag == "Button20")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock20");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel20");
                    }
                }
                // Same pattern again, with Lock21 deciding whether loadLevel21 opens.
                if (Buttonhit.collider.tag == "Button21")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock21");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel21");
                    }
                }
                if (Buttonhit.collider.tag == "Button22")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock22");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel22");
                    }
                }
                if (Buttonhit.collider.tag == "Button23")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock23");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel23");
                    }
                }
                if (Buttonhit.collider.tag == "Button24")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock24");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel24");
                    }
                }
                if (Buttonhit.collider.tag == "Button25")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock25");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel25");
                    }
                }
                if (Buttonhit.collider.tag == "Button26")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock26");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel26");
                    }
                }
                if (Buttonhit.collider.tag == "Button27")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock27");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel27");
                    }
                }
                if (Buttonhit.collider.tag == "Button28")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock28");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel28");
                    }
                }
                // Same pattern again, with Lock29 deciding whether loadLevel29 opens.
                if (Buttonhit.collider.tag == "Button29")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock29");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel29");
                    }
                }
                if (Buttonhit.collider.tag == "Button30")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock30");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel30");
                    }
                }
                if (Buttonhit.collider.tag == "Button31")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock31");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel31");
                    }
                }
                if (Buttonhit.collider.tag == "Button32")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock32");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel32");
                    }
                }
                if (Buttonhit.collider.tag == "Button33")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock33");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel33");
                    }
                }
                if (Buttonhit.collider.tag == "Button34")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock34");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel34");
                    }
                }
                if (Buttonhit.collider.tag == "Button35")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock35");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel35");
                    }
                }
                if (Buttonhit.collider.tag == "Button36")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock36");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel36");
                    }
                }
                // Same pattern again, with Lock37 deciding whether loadLevel37 opens.
                if (Buttonhit.collider.tag == "Button37")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock37");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel37");
                    }
                }
                if (Buttonhit.collider.tag == "Button38")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock38");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel38");
                    }
                }
                if (Buttonhit.collider.tag == "Button39")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock39");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel39");
                    }
                }
                if (Buttonhit.collider.tag == "Button40")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock40");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel40");
                    }
                }
                if (Buttonhit.collider.tag == "Button41")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock41");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel41");
                    }
                }
                if (Buttonhit.collider.tag == "Button42")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock42");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel42");
                    }
                }
                if (Buttonhit.collider.tag == "Button43")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock43");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel43");
                    }
                }
                if (Buttonhit.collider.tag == "Button44")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock44");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel44");
                    }
                }
                // The last level block, with tag Button45, key Lock45 and scene loadLevel45. A
                // further level needs another block of the same shape.
                if (Buttonhit.collider.tag == "Button45")
                {
                    if (!soundSettings.isMusicOn)
                        introSound.GetComponent<AudioSource>().PlayOneShot(btnTapSound);
                    val = PlayerPrefs.GetInt("Lock45");
                    if (val == 1)
                    {
                        LoadingButtonState.renderer.enabled = true;
                        LoadingButtonState.gameObject.collider.enabled = true;
                        unLoadScene();
                        Application.LoadLevel("loadLevel45");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called by every level button right before Application.LoadLevel.
    /// </summary>
    public virtual void unLoadScene()
    {
        // Resources.UnloadUnusedAssets starts unloading loaded assets that nothing references
        // anymore. The GC.Collect that follows forces a full managed collection.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}
