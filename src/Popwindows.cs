/*
 * Runs the countdown for a level and its end-of-level popups. Each frame, Update copies the saved
 * PlayerScore into four labels. Until gameEnd is set, it also counts myTimer down and fails the
 * level when the timer reaches zero. LevelFail and LevelUp hide the driving UI and show their
 * popup two seconds later through Invoke, and rb is frozen at that point. Pause and resume switch
 * gameEnd, which also stops or restarts the countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Popwindows : MonoBehaviour {

    public static Popwindows instance;
    public GameObject success;
    public GameObject fail;
    public GameObject pause;

    bool completed;

    public Text Cash;
    public Text timerTxt;
    public float myTimer;
    [HideInInspector]
    public bool failLevel;
    [HideInInspector]
    public bool level_up;
    [HideInInspector]
    public bool level_Start;
    [HideInInspector]
    public bool Crash;
    public bool gameEnd;

    public Text failScore;
    public Text PauseScore;
    public Text TotalScore;

    public GameObject map;

    public Button pausebtn;

    public GameObject RccCanvas;

    public bool AdsTrig;
    int currentLevel;

    public Rigidbody rb;

    public bool turn;
    public bool tmestop;

    bool wait;
    int carindex;


    public SampleAd AdsObj;


	void Awake () {

        // A later copy returns early and skips the panel resets, but it is not destroyed and keeps
        // running Update.
        if (instance == null)
        {
            instance = this;
        }
        else {
            return;
        }
		currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 0);

        Time.timeScale = 1;
		success.SetActive (false);
		pause.SetActive (false);
		fail.SetActive (false);

        tmestop = false;


    }

    void Start()
    {
        
        // A SampleAd must exist in the scene, because the next lines use the found object
        // directly.
        AdsObj = FindObjectOfType(typeof(SampleAd)) as SampleAd;
        AdsObj.chartboostAdsWithAdMob ();
        AdsObj.RequestBanner();

    }

    // Update is called once per frame
    void Update () {

        failScore.text = PlayerPrefs.GetInt("PlayerScore").ToString();
        TotalScore.text = PlayerPrefs.GetInt("PlayerScore").ToString();
        PauseScore.text = PlayerPrefs.GetInt("PlayerScore").ToString();
        Cash.text = PlayerPrefs.GetInt("PlayerScore").ToString();

        if (!gameEnd)
        {
            // The label shows the time left before this frame's delta is taken off.
            if (myTimer > 0)
            {
           
                ConvertTimer();
                myTimer -= Time.deltaTime;
            }
            else if (myTimer <= 0)
            {
                // Runs only once, because gameEnd is then set and later frames skip this branch.
                // Clamping myTimer to zero makes the label read 00:00.
                LevelFail();
                myTimer = 0;
                ConvertTimer();
                gameEnd = true;
            } 
        }

	}

    public void ConvertTimer()
    {
        // For example, 125.7 seconds gives 02 for the minutes and 05 for the seconds, so the label
        // shows 02:05.
        string minutes = Mathf.Floor(myTimer / 60).ToString("00");
        string seconds = Mathf.Floor(myTimer % 60).ToString("00");
        timerTxt.text = minutes + ":" + seconds;
    }


    public void LevelFail()
    {
		// The two flags make failure and success exclusive of each other, and each can happen only
		// once.
		if (!failLevel && !level_up)
        {
            failLevel = true;

            pausebtn.interactable = false;
            RccCanvas.SetActive(false);
            map.SetActive(false);		
            // The popup appears after a two-second delay, and rb is frozen only at that point.
            Invoke("waitForLevelFail", 2.0f);
            gameEnd = true;

        }
    }

    void  waitForLevelFail()
    {
        fail.SetActive(true);
        rb.constraints = RigidbodyConstraints.FreezeAll;
    }

    public void LevelUp()
    {
		if( !level_up && !failLevel)
        {
            level_up = true;
            pausebtn.interactable = false;
            // Adds 500 to the saved score before the popup appears.
            ScoreCounter();
            Invoke("waitForLevelUp", 2.0f);
            RccCanvas.SetActive(false);
            map.SetActive(false);
            gameEnd = true;
        }
    }

    void waitForLevelUp()
    {
        success.SetActive(true);
        rb.constraints = RigidbodyConstraints.FreezeAll;
    }

    public void menu()
    {
        Application.LoadLevel("MainScene");
        AdsObj.bannerView.Hide();
    }

    public void next()
    {
        AdsObj.ShowAds(AdsObj.randNum);
        Time.timeScale = 1;
		completed = true;
		MarkLevelCompleted ();
			
    }

    public void Pause()
    {
        // Time.timeScale is left unchanged. Setting gameEnd halts the countdown, and rb stays free
        // until the delayed popup freezes it.
        AdsObj.bannerView.Hide();
        tmestop = true;
        gameEnd = true;
        pausebtn.interactable = false;
        map.SetActive(false);
        Invoke("PausewaitAnimation", 2.0f);
    }

    void PausewaitAnimation()
    {
        pause.SetActive(true);
        rb.constraints = RigidbodyConstraints.FreezeAll;
    }

    public void back() {


        success.SetActive(false);
        Time.timeScale = 1;
        pausebtn.interactable = true;

        Application.LoadLevel("MainScene");
    }

    public void restart()
    {
        AdsObj.ShowAds(AdsObj.randNum);

        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
        pausebtn.interactable = true;
    }

    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }


    public void resume(){

        AdsObj.bannerView.Show();
        gameEnd = false;
        rb.constraints = RigidbodyConstraints.None;

        map.SetActive(true);
        pause.SetActive(false);
        pausebtn.interactable = true;
    }

	void MarkLevelCompleted() {

		// Reports the level as completed with the value 3, then loads the level selection scene.
		LevelManager.ins.LevelCompleted (3);
		Application.LoadLevel ("LevelSelect");

		completed = true;

	}


    public void ScoreCounter()
    {

        // Returns 0 when nothing has been saved yet, so the first win stores 500.
        int score = PlayerPrefs.GetInt("PlayerScore");

        score += 500;
        PlayerPrefs.SetInt("PlayerScore", score);

    }
}
