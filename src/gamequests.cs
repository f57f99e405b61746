/*
 * Runs the quest and intro flow of one Unity scene: the skippable intro, the jelly bean counter,
 * the on-screen quest prompts and completion effects, the bad trip visual mode, the end cutscene
 * and the music changes. Awake finds its scene objects by name and hides most UI with zero-length
 * alpha fades; Start then shifts the layout to suit the screen's aspect ratio. Each frame, Update
 * gates player movement, starts the intro on Space, and calls GameStarting, GameObjectivesRunning
 * and GameEndCheck in that order, then pulses several texts. Public flags such as
 * questcomplete0-3, JellyBeansCollected and GameEnded are read every frame, and each
 * QuestCompleteN method clears its flag so its effects play once per setting. Timed steps use
 * Invoke with method names as strings, so renaming any invoked method stops its timed call without
 * a compile error.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using DG.Tweening;
using UnityEngine.SceneManagement;
/// <summary>
/// Awake needs every object it looks up by name to exist: GameObject.Find returns null for a
/// missing name, and the GetComponent call that follows then throws.
/// </summary>
public class gamequests : MonoBehaviour
{
    public GameObject questfeedbackobject;
    public GameObject questfeedbackobject1;
    public AudioClip firstJellyBeanPickUpSound;

    public AudioClip IntroSound1;
    public AudioClip IntroSound2;
    public bool hasplayedfirstjellysound;
    GameObject PlayerObj;
    public bool isintransition;
    public Material inverted;
    public Material normal;
    public Texture icetexture;
    CameraController camcontrol;
    public Text questcompletetext;
    /// <summary>
    /// Shown each frame as "collected/needed" and compared with numberofjellybeansforboat to start
    /// the final music and show the completion text.
    /// </summary>
    public int JellyBeansCollected;
    public Text jellybeancountertext;
    public AudioClip questcompleteSound;
    public AudioClip questprogressSound;
    public AudioClip queststartSound;
    /// <summary>
    /// Setting one of these to true requests that quest's completion effects; GameObjectivesRunning
    /// sees it on the next started frame and the matching QuestComplete method sets it back to
    /// false.
    /// </summary>
    public bool questcomplete0;
    public bool questcomplete1;
    public bool questcomplete2;
    public bool questcomplete3;
    public Text increasetext;
    /// <summary>
    /// Resting local position of the floating increase text, captured in Awake so Setbackposition
    /// can return the text there after each rise.
    /// </summary>
    public Vector3 origincreasetextposition;
    /// <summary>
    /// Height the increase text must rise past before it fades; Awake sets it to 30 units above the
    /// resting y.
    /// </summary>
    float yvalmax;
    bool textanim;
    /// <summary>
    /// Added to the text's y once per frame, not scaled by deltaTime, so the rise is quicker at
    /// higher frame rates.
    /// </summary>
    public float textspeedincreasetext;
    public GameObject blacksquare;
    public GameObject jellybean;
    public GameObject boatincutscene;
    public GameObject introimage;
    public GameObject introbackground;
    public bool GameStarted;
    public bool GameEnded;
    public Text introText;
    Color blackcolor;
    public bool playingintro;
    public Text boattext;
    public GameObject boatcanvas;
    Vector3 startscale;
    Vector3 endscale;
    /// <summary>
    /// Multiplied by Time.deltaTime to give the fraction of the remaining distance the intro
    /// image's scale covers each frame.
    /// </summary>
    public float speedofintro;
    /// <summary>
    /// Fixed x step per frame for the intro image, applied until its x reaches 60.2.
    /// </summary>
    public float speedofintrotranslation;
    public int numberofjellybeansforboat;
    public bool finalgamesequence;
    public AudioSource gamemusic;
    public AudioSource finalmusic;
    public AudioSource endmusic;
    GameObject endimage;
    public Text sheepcollectiontext;
    public Text skittlecollectiontext;
    public Text lollipopcollectiontext;
    public Text findgreentext;
    public Text completetextobject;
    public int lolscollected;
    public int lolstobecollected;
    public bool lolsquestdone;
    public bool badtrip;
    ParticleSystem badtripparticles;
    ParticleSystem quescompleteparticleschronogale;
    ParticleSystem quescompleteparticleschronogale2;
    public Image check1;
    public Image check2;
    public Image check0;
    public bool introbeingskipped;
    bool wiggletext;
    public Text dothething;
    public Text dothething1;
    public Text dothething2;
    public Text dothething3;
    Text progresstext;
    GameObject transitionparts;
    public Text yougotasheeptext;
    public bool movingquest0;
    public bool movingquest1;
    public bool movingquest2;
    public bool movingquest3;
    public bool movingquest0complete;
    public bool movingquest1complete;
    public bool movingquest2complete;
    public bool movingquest3complete;
    float newzstart;
    float newzend;
    float oscillationRange;
    float oscillationOffset;
    /// <summary>
    /// Slide targets for the quest texts, each derived in Awake from a check image's position.
    /// </summary>
    Vector3 newquest0textpos;
    Vector3 newquest1textpos;
    Vector3 newquest2textpos;
    Vector3 newquest3textpos;
    Vector3 origquest0postext;
    Vector3 origquest1postext;
    Vector3 origquest2postext;
    Vector3 origquest3postext;
    bool sheepcollectiontextgrowing;
    Vector3 origscaletext;
    Vector3 growscaletext;
    /// <summary>
    /// Default z angles for the completion banner's rocking, so it swings between -10 and +10
    /// degrees.
    /// </summary>
    public Vector3 from = new Vector3(0, 0, -10);
    public Vector3 to = new Vector3(0, 0, 10);
    ParticleSystem progressparticles;
    Vector3 origplayerpos;
    /// <summary>
    /// False until StopIntro runs; Update writes it into FirstPersonController.canmove every frame,
    /// which holds the player still during the intro.
    /// </summary>
    bool playerReleased;
    /// <summary>
    /// True for aspect ratios below 1.6; chosen once in Start and used there to pick the HUD
    /// layout.
    /// </summary>
    bool smallmode;
    /// <summary>
    /// Makes sure the switch from game music to final music happens only once, even though its
    /// condition stays true on every frame after.
    /// </summary>
    bool finalmode;
    Image jellybeancounterimage;
    Image questbackimage;



    /// <summary>
    /// Called every frame from Update but acts only while the intro plays: it keeps the cinematic
    /// camera stopped, animates the intro image and listens for Enter.
    /// </summary>
    void GameStarting()
    {
        if (GameStarted && playingintro == true)
        {
            camcontrol.StopCinematicCam();

            ScaleIntroImage();

            introText.text = "Press Enter to skip intro";

            if (Input.GetKeyDown(KeyCode.Return))
            {
                // Cancelling the pending timed StopIntro first stops it from running a second time
                // once its ten seconds are up.
                CancelInvoke("StopIntro");
                StopIntro();
            }

        }

    }

    public void PlayIntroSound1()
    {
        AudioSource.PlayClipAtPoint(IntroSound1, transform.position);
    }

    public void PlayIntroSound2()
    {
        AudioSource.PlayClipAtPoint(IntroSound2, transform.position);
    }
    public void PlayFirstJellyBeanSound()
    {
        AudioSource.PlayClipAtPoint(firstJellyBeanPickUpSound, transform.position);
    }

    /// <summary>
    /// Each frame the scale covers deltaTime*speedofintro of the remaining gap; for example, with
    /// speed 2 at 60 frames per second it covers about 3.3% per frame and so slows as it nears
    /// endscale. The inequality uses Unity's approximate Vector3 comparison, so scaling stops once
    /// within that tolerance.
    /// </summary>
    public void ScaleIntroImage()
    {
        if (introimage.transform.localScale != endscale)
        {
            introimage.transform.localScale = Vector3.Lerp(introimage.transform.localScale, endscale, Time.deltaTime * speedofintro);
        }

        var Pos = introimage.GetComponent<RectTransform>().position;

        // The test runs before each step, so a step of 0.5 starting at x 50 takes 21 frames and
        // ends at 60.5, past the 60.2 limit.
        if (Pos.x < 60.2f)
        {
            Pos.x += speedofintrotranslation;
            introimage.GetComponent<RectTransform>().position = Pos;
        }

    }

    /// <summary>
    /// Reached either by the Invoke scheduled ten seconds after Space or by Enter in GameStarting.
    /// It frees the player, fades the intro out over one second and fades in the quest backdrop
    /// that Awake hid.
    /// </summary>
    public void StopIntro()
    {
        playingintro = false;
        introText.text = string.Empty;
        introimage.GetComponent<Image>().CrossFadeAlpha(0.0f, 1, false);
        introbackground.GetComponent<Image>().CrossFadeAlpha(0.0f, 1, false);
        playerReleased = true;
        questbackimage.CrossFadeAlpha(1,1, false);

    }

    void CalculateScreenRatio()
    {
        // The float cast prevents integer division: 1024x768 gives 1.33, so smallmode, and
        // 1920x1080 gives 1.78, so wide. Exactly 1.6, as with 1280x800, counts as wide.
        Debug.Log("screenwidth is  " + Screen.width + " " + Screen.height);

        //if less than 1.6 screen is a square screen
        if ((float)Screen.width / Screen.height < 1.6)
        {
            smallmode = true;
        }
        //else is a wider screen and will have a different format
        else
        {
            smallmode = false;
        }
    }

    /// <summary>
    /// CrossFadeAlpha with a duration of zero sets the alpha at once, which hides elements that
    /// later calls fade back in. It acts on the CanvasRenderer, not Graphic.color, so later color
    /// changes do not undo it.
    /// </summary>
    void Awake()
    {
        jellybeancounterimage = GameObject.Find("jellybeancounterimage").GetComponent<Image>();
        questbackimage = GameObject.Find("questbackimage").GetComponent<Image>();
        GameObject.Find("questbackimage").GetComponent<Image>().CrossFadeAlpha(0f, 0f, true);
        PlayerObj = GameObject.FindGameObjectWithTag("Player");
        yougotasheeptext = GameObject.Find("yougotasheeptext").GetComponent<Text>();
        yougotasheeptext.CrossFadeAlpha(0f, 0f, true);
        progressparticles = GameObject.Find("progressparticles").GetComponent<ParticleSystem>();
        newquest0textpos = new Vector3(0f, 0f, 0f);
        newquest1textpos = new Vector3(0f, 0f, 0f);
        newquest2textpos = new Vector3(0f, 0f, 0f);
        sheepcollectiontextgrowing = false;
        movingquest0 = false;
        movingquest1 = false;
        movingquest2 = false;
        origscaletext = new Vector3(1f, 1f, 1f);
        growscaletext = new Vector3(1.2f, 1.2f, 1.2f);
        // These four texts are faded here before they are looked up by name further down, so they
        // must also be assigned in the Inspector or these calls throw.
        sheepcollectiontext.CrossFadeAlpha(0f, 0f, false);
        lollipopcollectiontext.CrossFadeAlpha(0f, 0f, false);
        skittlecollectiontext.CrossFadeAlpha(0f, 0f, false);
        findgreentext.CrossFadeAlpha(0f, 0f, false);
        check0 = GameObject.Find("check0").GetComponent<Image>();
        check1 = GameObject.Find("check1").GetComponent<Image>();
        check2 = GameObject.Find("check2").GetComponent<Image>();
        transitionparts = GameObject.Find("Abyssal_Worms");
        // Transition particles start with emission off; TransitionTemp and TurnOffTransition
        // switch it.
        transitionparts.GetComponent<ParticleSystem>().enableEmission = false;
        progresstext = GameObject.Find("progresstext").GetComponent<Text>();
        dothething = GameObject.Find("dothethingtext").GetComponent<Text>();
        dothething1 = GameObject.Find("dothethingtext 1").GetComponent<Text>();
        dothething2 = GameObject.Find("dothethingtext 2").GetComponent<Text>();
        dothething3 = GameObject.Find("dothethingtext 3").GetComponent<Text>();
        progresstext.CrossFadeAlpha(0f, 0f, true);
        dothething.CrossFadeAlpha(0f, 0f, true);
        dothething1.CrossFadeAlpha(0f, 0f, true);
        dothething2.CrossFadeAlpha(0f, 0f, true);
        dothething3.CrossFadeAlpha(0f, 0f, true);
        check0.CrossFadeAlpha(0f, 0f, false);
        check1.CrossFadeAlpha(0f, 0f, false);
        check2.CrossFadeAlpha(0f, 0f, false);
        quescompleteparticleschronogale = GameObject.Find("Chrono_Gale").GetComponent<ParticleSystem>();
        quescompleteparticleschronogale2 = GameObject.Find("Chrono_Gale2").GetComponent<ParticleSystem>();
        badtripparticles = GameObject.Find("Scorching_Smoke").GetComponent<ParticleSystem>();
        badtripparticles.Stop();
        badtrip = false;
        lolscollected = 0;
        lolsquestdone = false;
        sheepcollectiontext = GameObject.Find("sheepcollectiontext").GetComponent<Text>();
        skittlecollectiontext = GameObject.Find("skittlecollectiontext").GetComponent<Text>();
        lollipopcollectiontext = GameObject.Find("lolcollectiontext").GetComponent<Text>();
        findgreentext = GameObject.Find("Green Mint Found Text").GetComponent<Text>();

        endimage = GameObject.Find("EndImage");
        finalgamesequence = false;
        introimage = GameObject.Find("IntroImage");
        introbackground = GameObject.Find("introbackground");
        introbackground.GetComponent<Image>().enabled = true;
        startscale = introimage.transform.localScale;
        introimage.GetComponent<Image>().enabled = true;
        // Target scale that ScaleIntroImage shrinks the intro image toward.
        endscale = new Vector3(0.2756644f, 0.2756644f, 0.2756644f);
        questcompletetext = GameObject.Find("questcompletetext").GetComponent<Text>();
        jellybeancountertext = GameObject.Find("JellyBeansText").GetComponent<Text>();
        completetextobject = GameObject.Find("completetext").GetComponent<Text>();
        completetextobject.CrossFadeAlpha(0.0f, 0f, true);
        gamemusic = GameObject.Find("GameMusic").GetComponent<AudioSource>();
        finalmusic = GameObject.Find("finalmusic").GetComponent<AudioSource>();
        endmusic = GameObject.Find("EndMusic").GetComponent<AudioSource>();
        boattext = GameObject.Find("boattext").GetComponent<Text>();
        boatcanvas = GameObject.Find("boatcanvas");
        boatcanvas.SetActive(false);
        textanim = false;
        increasetext.CrossFadeAlpha(0f, 0f, true);
        // Captured before any animation so that Setbackposition has a fixed position to return to.
        origincreasetextposition = new Vector3(increasetext.transform.localPosition.x, increasetext.transform.localPosition.y, increasetext.transform.localPosition.z);
        yvalmax = origincreasetextposition.y + 30;
        blackcolor = new Color(0, 0, 0, 255);
        blacksquare.GetComponent<Image>().color = blackcolor;
        // The black square starts tinted black and fades out over one second, revealing the scene.
        blacksquare.GetComponent<Image>().CrossFadeAlpha(0f, 1f, true);
        camcontrol = GetComponent<CameraController>();
        boatincutscene = GameObject.Find("movingboat");
        boatincutscene.SetActive(false);
        GameObject.Find("gameuiobject").transform.position = new Vector3(90f, 48f, 0f);

        // Each target is the check image's position moved 1275 right and 275 up; Update slides a
        // quest text right until its x passes the target x.
        newquest0textpos = check0.rectTransform.position;
        newquest0textpos.x += 1275;
        newquest0textpos.y += 275f;
        origquest0postext = sheepcollectiontext.rectTransform.position;
        newquest1textpos = check1.rectTransform.position;
        newquest1textpos.x += 1275;
        newquest1textpos.y += 275f;
        origquest1postext = skittlecollectiontext.rectTransform.position;
        newquest2textpos = check2.rectTransform.position;
        newquest2textpos.x += 1275;
        newquest2textpos.y += 275f;
        origquest2postext = lollipopcollectiontext.rectTransform.position;
    }

    /// <summary>
    /// Runs after every Awake, so camcontrol and the cached UI references are already set.
    /// </summary>
    void Start()
    {
        isintransition = false;
        GameObject.Find("pausemenuobject").transform.position = Vector3.zero;
        questcompletetext.CrossFadeAlpha(0f, 0f, true);
        camcontrol.stopboatcutsceneCam();
        camcontrol.transitionCam.enabled = false;
        CalculateScreenRatio();
        Debug.Log("smallmode is " + smallmode);
        if (smallmode == false)
        {
            Vector2 newpos = new Vector2(-580f, -233f);
            questbackimage.GetComponent<RectTransform>().localPosition = newpos;
        }

        if (smallmode == true)
        {
            // On narrow screens the sheep text, the quest title and the green mint text move 428
            // right and 81 up, and the jelly bean counter text and its icon move 40 down.
            Vector3 newpossheep = sheepcollectiontext.GetComponent<RectTransform>().localPosition;
            newpossheep.x += 428f;
            newpossheep.y += 81f;
            sheepcollectiontext.GetComponent<RectTransform>().localPosition = newpossheep;

            Vector3 newpostime = GameObject.Find("QuestTitleText").GetComponent<RectTransform>().localPosition;
            newpostime.x += 428f;
            newpostime.y += 81f;
            GameObject.Find("QuestTitleText").GetComponent<RectTransform>().localPosition = newpostime;

            Vector3 newpostext = findgreentext.GetComponent<RectTransform>().localPosition;
            newpostext.x += 428f;
            newpostext.y += 81f;
            findgreentext.GetComponent<RectTransform>().localPosition = newpostext;

            Vector3 jellcountposition = jellybeancountertext.transform.position;
            jellcountposition.y -= 40;
            jellybeancountertext.transform.position = jellcountposition;

            Vector3 jellcountimageposition = jellybeancounterimage.transform.position;
            jellcountimageposition.y -= 40;
            jellybeancounterimage.transform.position = jellcountimageposition;


        }


    }

    /// <summary>
    /// Starts the increase text animation: the text fades in and GameObjectivesRunning moves it up
    /// each frame while textanim is true.
    /// </summary>
    public void CollectJellyBeanTextFunction()
    {

        increasetext.CrossFadeAlpha(1f, 1f, false);
        textanim = true;

    }

    /// <summary>
    /// Runs every frame, so while GameEnded is true it reapplies the cutscene setup every frame
    /// until SetFinalGameSequence sets finalgamesequence.
    /// </summary>
    public void GameEndCheck()
    {
        if (GameEnded == true && finalgamesequence == false)
        {

            completetextobject.CrossFadeAlpha(0.0f, 0.0f, false);
            jellybeancountertext.CrossFadeAlpha(0.0f, 0.0f, false);
            camcontrol.boatcutsceneCam();
            boatincutscene.SetActive(true);
            boatincutscene.GetComponent<boatcutscene>().playcutscene = true;
            FindObjectOfType<LocatorHUD>().GetComponent<LocatorHUD>().isVisible = false;
            boattext.CrossFadeAlpha(0.0f, 0.0f, false);
        }

    }

    /// <summary>
    /// Hides the counter icon, the quest backdrop and the quest title at once while changing from
    /// the final music to the end music.
    /// </summary>
    public void ChangeToEndMusic()
    {
        finalmusic.Stop();
        jellybeancounterimage.CrossFadeAlpha(0f, 0f, true);
        questbackimage.CrossFadeAlpha(0f, 0f, true);
        GameObject.Find("QuestTitleText").GetComponent<Text>().CrossFadeAlpha(0f, 0f, true);
        endmusic.Play();

    }

    /// <summary>
    /// Ends the per-frame cutscene setup in GameEndCheck and opens the end menu through the
    /// pausemenureal component on this GameObject.
    /// </summary>
    public void SetFinalGameSequence()
    {
        finalgamesequence = true;
        GetComponent<pausemenureal>().EndGameMenu();
    }

    public void Setbackposition()
    {
        increasetext.transform.localPosition = origincreasetextposition;
    }

    void Update()
    {

        if (!playerReleased)
        {
            PlayerObj.GetComponent<FirstPersonController>().canmove = false;
        }
        else
        {
            PlayerObj.GetComponent<FirstPersonController>().canmove = true;
        }

        // Works only once, because GameStarted stays true. It schedules StopIntro at 10 seconds
        // and the second intro sound at 4 seconds.
        if (Input.GetKeyDown(KeyCode.Space) && GameStarted == false)
        {
            GameStarted = true;
            playingintro = true;
            Invoke("StopIntro", 10);
            PlayIntroSound1();
            Invoke("PlayIntroSound2", 4);
        }

        GameStarting();

        GameObjectivesRunning();
        GameEndCheck();
        UpdateTexts();
        // pingping rises from 0 to 1 and back once per second; pingping2 does so twice per second.
        // At Time.time 0.25, pingping is 0.5 and pingping2 is 1.
        float pingping = Mathf.PingPong(Time.time * 1 * 2, 1);
        float pingping2 = Mathf.PingPong(Time.time * 2 * 2, 1);


        // Scales between 1 and 1.2 with the pulse, so a pingping of 0.5 gives 1.1.
        dothething.rectTransform.localScale = Vector3.Lerp(origscaletext, growscaletext, pingping);
        dothething1.transform.localScale = Vector3.Lerp(origscaletext, growscaletext, pingping);
        dothething2.rectTransform.localScale = Vector3.Lerp(origscaletext, growscaletext, pingping);
        dothething3.rectTransform.localScale = Vector3.Lerp(origscaletext, growscaletext, pingping);
        questcompletetext.transform.eulerAngles = Vector3.Lerp(from, to, pingping);
        questcompletetext.rectTransform.localScale = Vector3.Lerp(origscaletext, growscaletext, pingping);


        if (movingquest0complete)
        {
        }

        // The text moves 10 units per frame. The frame that passes the target still applies its
        // step, so a text at x 495 with target 500 ends at 505.
        if (movingquest1complete)
        {



            Vector3 newpos = skittlecollectiontext.rectTransform.position;
            newpos.x += 10f;

            if (newpos.x > newquest1textpos.x)
            {
                movingquest1complete = false;

            }
            skittlecollectiontext.rectTransform.position = newpos;




        }

        if (movingquest2complete)
        {

            Vector3 newpos = lollipopcollectiontext.rectTransform.position;
            newpos.x += 10f;

            if (newpos.x > newquest2textpos.x)
            {
                movingquest2complete = false;
            }
            lollipopcollectiontext.rectTransform.position = newpos;



        }

        if (movingquest3complete)
        {

            Vector3 newpos = findgreentext.rectTransform.position;
            newpos.x += 10f;

            if (newpos.x > newquest3textpos.x)
            {
                movingquest3complete = false;

            }
            findgreentext.rectTransform.position = newpos;


        }

        // While sheepcollectiontextgrowing is true the sheep text pulses at the faster rate;
        // StopGrowingText0 clears the flag, which snaps the text back to scale 1.
        if (sheepcollectiontextgrowing == true)
        {

            sheepcollectiontext.rectTransform.localScale = Vector3.Lerp(origscaletext, growscaletext, pingping2);
        }
        else
        {
            sheepcollectiontext.rectTransform.localScale = origscaletext;
        }
    }

    void UpdateTexts()
    {




    }



    /// <summary>
    /// Does nothing until Space has set GameStarted; after that it runs every frame.
    /// </summary>
    void GameObjectivesRunning()
    {
        if (GameStarted == true)
        {
            jellybeancountertext.text = JellyBeansCollected.ToString() + "/" + numberofjellybeansforboat;
            if (JellyBeansCollected >= numberofjellybeansforboat && GameEnded == false)
            {
                // The completion text appears at once and is shown again every frame while enough
                // beans are held and the game has not ended.
                completetextobject.CrossFadeAlpha(1f, 0f, false);
            }

            // The text climbs until it passes yvalmax, then fades over 0.4 seconds, and
            // Setbackposition moves it home half a second later, after the fade has ended.
            if (textanim == true)
            {
                Vector3 newpos = new Vector3(increasetext.transform.localPosition.x, increasetext.transform.localPosition.y, increasetext.transform.localPosition.z);
                newpos.y += textspeedincreasetext;
                increasetext.transform.localPosition = newpos;

                if (increasetext.transform.localPosition.y > yvalmax)
                {
                    textanim = false;
                    increasetext.CrossFadeAlpha(0f, 0.4f, false);
                    Invoke("Setbackposition", 0.5f);

                }



            }


            lollipopcollectiontext.text = lolscollected.ToString() + " / " + lolstobecollected.ToString() + " lollipops lit";
            // Completion needs an exact match, and lolsquestdone lets it fire once; if both counts
            // are zero it fires on the first started frame. The questcomplete2 it sets is handled
            // below in the same frame.
            if (lolscollected == lolstobecollected && lolsquestdone == false)
            {
                lolsquestdone = true;
                check2.CrossFadeAlpha(1f, 1f, false);
                // Greying the text leaves its faded-in alpha as it is, because that alpha lives on
                // the CanvasRenderer.
                lollipopcollectiontext.color = Color.grey;

                questcomplete2 = true;

            }

            if (JellyBeansCollected >= numberofjellybeansforboat && GameEnded == false)
            {
                GameObject.Find("playercamvictoryparticles").GetComponent<ParticleSystem>().Play();
                // finalmode limits the music swap to the first frame on which the bean target is
                // met, even though this block runs every frame after that.
                if (finalmode == false)
                {
                    gamemusic.Stop();
                    finalmusic.Play();
                    finalmode = true;
                }
                FindObjectOfType<LocatorHUD>().GetComponent<LocatorHUD>().isVisible = true;
            }


            // Each QuestComplete method clears its own flag, so its effects run once per setting.
            if (questcomplete0 == true)
            {
                QuestComplete0();
            }

            if (questcomplete1 == true)
            {
                QuestComplete1();
            }

            if (questcomplete2 == true)
            {
                QuestComplete2();
            }

            if (questcomplete3 == true)
            {
                QuestComplete3();
            }

        }
    }

    /// <summary>
    /// Plays the shared completion sequence: the first particle burst, the rainbow banner, a second
    /// burst 0.9 seconds later, the completion sound and 100 feedback objects. Only this variant
    /// also sets movingquest0complete.
    /// </summary>
    public void QuestComplete0()
    {

        movingquest0complete = true;
        questcomplete0 = false;
        quescompleteparticleschronogale.Play();
        DisplayQuestCompleteText();

        Invoke("PlayOtherParticles", 0.9f);

        AudioSource.PlayClipAtPoint(questcompleteSound, transform.position, 1f);

        QuestFeedback();

    }

    /// <summary>
    /// Spawns 100 copies at the world origin on each call; nothing in this class destroys them.
    /// </summary>
    public void QuestFeedback()
    {
        for (int i = 0; i < 100; i++)
        {
            Instantiate(questfeedbackobject, Vector3.zero, Quaternion.identity);
        }


    }

    /// <summary>
    /// The same burst as QuestFeedback, using the quest start prefab.
    /// </summary>
    public void QuestStartFeedback()
    {
        for (int i = 0; i < 100; i++)
        {
            Instantiate(questfeedbackobject1, Vector3.zero, Quaternion.identity);
        }
    }

    public void StopmovingQuest0Complete()
    {
        movingquest0complete = false;
    }

    public void QuestComplete3()
    {

        questcomplete3 = false;
        quescompleteparticleschronogale.Play();
        DisplayQuestCompleteText();

        Invoke("PlayOtherParticles", 0.9f);

        AudioSource.PlayClipAtPoint(questcompleteSound, transform.position, 1f);

        QuestFeedback();

    }

    public void QuestComplete1()
    {


        questcomplete1 = false;
        quescompleteparticleschronogale.Play();
        DisplayQuestCompleteText();

        Invoke("PlayOtherParticles", 0.9f);

        AudioSource.PlayClipAtPoint(questcompleteSound, transform.position, 1f);

        QuestFeedback();

    }

    public void QuestComplete2()
    {

        questcomplete2 = false;
        quescompleteparticleschronogale.Play();
        DisplayQuestCompleteText();
        Invoke("PlayOtherParticles", 0.9f);

        AudioSource.PlayClipAtPoint(questcompleteSound, transform.position, 1f);

        QuestFeedback();

    }

    public void QuestProgress()
    {
        AudioSource.PlayClipAtPoint(questprogressSound, transform.position, 0.8f);
    }
    public void StopGrowingText0()
    {
        sheepcollectiontextgrowing = false;
    }
    void DisplayProgressText()
    {
    }

    void FadeProgText()
    {
        progresstext.CrossFadeAlpha(0f, 1.0f, false);
    }

    public void PlayOtherParticles()
    {
        quescompleteparticleschronogale2.Play();
    }

    public void DisplayDoTheThing0()
    {

        dothething.CrossFadeAlpha(1f, 1f, false);
        Invoke("Shrinkandmovethingtext", 3f);
    }


    public void Shrinkandmovethingtext()
    {

    }


    /// <summary>
    /// Banner timeline: it fades in over one second, changes color at 1, 1.6, 2 and 2.4 seconds,
    /// and at 4 seconds turns magenta while fading out over one second. Invokes from completions
    /// close together pile up rather than restart.
    /// </summary>
    public void DisplayQuestCompleteText()
    {
        questcompletetext.CrossFadeAlpha(1f, 1f, false);
        RainbowQuestComplete();
        Invoke("FadeQuestText", 4f);
    }


    /// <summary>
    /// Each color is a 0.3 second CrossFadeColor tint on the banner's CanvasRenderer; the timing is
    /// set by the Invoke delays here.
    /// </summary>
    public void RainbowQuestComplete()
    {
        Invoke("Red", 1f);
        Invoke("Blue", 1.6f);
        Invoke("Pink", 2f);
        Invoke("Green", 2.4f);

    }

    public void Red()
    {
        questcompletetext.CrossFadeColor(Color.red, 0.3f, false, false);
    }

    public void Blue()
    {
        questcompletetext.CrossFadeColor(Color.blue, 0.3f, false, false);
    }

    public void Pink()
    {
        questcompletetext.CrossFadeColor(Color.magenta, 0.3f, false, false);
    }

    public void Green()
    {
        questcompletetext.CrossFadeColor(Color.green, 0.3f, false, false);
    }

    void FadeQuestText()
    {
        questcompletetext.CrossFadeColor(Color.magenta, 0.5f, false, false);
        questcompletetext.CrossFadeAlpha(0f, 1.0f, false);
    }


    /// <summary>
    /// Sets the inverted skybox, starts the smoke particles and gives the first material of every
    /// object tagged jelloplatform the ice texture with a white tint. Renderer.materials makes
    /// per-renderer material copies, so this change affects only those objects.
    /// ActivateGoodTripMode restores the particles and the skybox but leaves these textures as they
    /// are.
    /// </summary>
    public void ActivateBadTripMode()
    {

        badtrip = true;
        badtripparticles.enableEmission = true;
        badtripparticles.Play();
        RenderSettings.skybox = inverted;
        GameObject[] jelloplatforms;
        jelloplatforms = GameObject.FindGameObjectsWithTag("jelloplatform");

        Color mycolor0 = new Color(1, 1, 1);

        foreach (GameObject jelloplatform in jelloplatforms)
        {
            Debug.Log("size of jelloplatforms " + jelloplatforms.Length);

            jelloplatform.GetComponent<Renderer>().materials[0].mainTexture = icetexture;
            jelloplatform.GetComponent<Renderer>().materials[0].color = mycolor0;

        }

    }

    public void ActivateGoodTripMode()
    {
        badtripparticles.Stop();
        badtripparticles.enableEmission = false;
        badtrip = false;
        RenderSettings.skybox = normal;
    }


    /// <summary>
    /// Chain for each quest: StartQuestN fades its prompt in, MoveQuestN runs 4 seconds later, and
    /// 2 seconds after that FadeQuestN fades the prompt while StopMovingQuestN fades the quest's
    /// list text in, about 6 seconds in all. Quest 0 plays its start sound at volume 2; the others
    /// use the default.
    /// </summary>
    void StartQuest0()
    {
        dothething.CrossFadeAlpha(1f, 1f, false);
        Invoke("MoveQuest0", 4f);
        AudioSource.PlayClipAtPoint(queststartSound, transform.position, 2f);
    }

    public void MoveQuest0()
    {
        movingquest0 = true;
        Invoke("FadeQuest0", 2f);
        Invoke("StopMovingQuest0", 2f);
    }

    public void FadeInQuest0()
    {
        sheepcollectiontext.CrossFadeAlpha(1f, 1f, false);
    }

    public void FadeInQuest1()
    {
        skittlecollectiontext.CrossFadeAlpha(1f, 1f, false);
    }

    public void FadeInQuest2()
    {
        lollipopcollectiontext.CrossFadeAlpha(1f, 1f, false);
    }

    public void FadeInQuest3()
    {
        findgreentext.CrossFadeAlpha(1f, 1f, false);
    }

    public void MoveQuest1()
    {
        movingquest1 = true;
        Invoke("FadeQuest1", 2f);
        Invoke("StopMovingQuest1", 2f);
    }

    public void MoveQuest2()
    {
        movingquest2 = true;
        Invoke("FadeQuest2", 2f);
        Invoke("StopMovingQuest2", 2f);
    }

    public void MoveQuest3()
    {
        movingquest3 = true;
        Invoke("FadeQuest3", 2f);
        Invoke("StopMovingQuest3", 2f);
    }

    public void StopMovingQuest0()
    {
        movingquest0 = false;
        FadeInQuest0();
    }

    public void StopMovingQuest1()
    {
        movingquest1 = false;
        FadeInQuest1();
    }

    public void StopMovingQuest2()
    {
        movingquest2 = false;
        FadeInQuest2();
    }

    public void StopMovingQuest3()
    {
        movingquest3 = false;
        FadeInQuest3();
    }

    public void FadeQuest0()
    {
        dothething.CrossFadeAlpha(0f, 1f, false);
    }

    public void FadeQuest1()
    {
        dothething1.CrossFadeAlpha(0f, 1f, false);
    }

    public void FadeQuest2()
    {
        dothething2.CrossFadeAlpha(0f, 1f, false);
    }

    public void FadeQuest3()
    {
        dothething3.CrossFadeAlpha(0f, 1f, false);
    }

    void StartQuest1()
    {
        dothething1.CrossFadeAlpha(1f, 1f, false);
        Invoke("MoveQuest1", 4f);
        AudioSource.PlayClipAtPoint(queststartSound, transform.position);
    }

    void StartQuest2()
    {
        dothething2.CrossFadeAlpha(1f, 1f, false);
        Invoke("MoveQuest2", 4f);
        AudioSource.PlayClipAtPoint(queststartSound, transform.position);
    }

    void StartQuest3()
    {
        dothething3.CrossFadeAlpha(1f, 1f, false);
        Invoke("MoveQuest3", 4f);
        AudioSource.PlayClipAtPoint(queststartSound, transform.position);
    }

    /// <summary>
    /// Entry point for starting quests 0-3. Any other number skips the prompt chain but still
    /// spawns the start feedback and the delayed second particle burst.
    /// </summary>
    public void QuestStart(int quest)
    {
        switch (quest)
        {
            case 0:
                StartQuest0();
                break;
            case 1:
                StartQuest1();
                break;
            case 2:
                StartQuest2();
                break;
            case 3:
                StartQuest3();
                break;
            default:
                break;
        }

        QuestStartFeedback();

        Invoke("PlayOtherParticles", 0.9f);

    }

    /// <summary>
    /// Paired with TurnOffTransition: the two switch isintransition, the transition camera and the
    /// emission of the transition particles together.
    /// </summary>
    public void TransitionTemp()
    {
        isintransition = true;
        camcontrol.transitionCam.enabled = true;
        transitionparts.GetComponent<ParticleSystem>().enableEmission = true;

    }

    public void TurnOffTransition()
    {
        isintransition = false;
        camcontrol.transitionCam.enabled = false;
        transitionparts.GetComponent<ParticleSystem>().enableEmission = false;
    }
}
