/*
 * Runs the main menu: it shows the saved score, switches the settings, rate and exit panels, and
 * stores the chosen steering mode. On start it registers a video listener with the StartApp
 * wrapper and preloads a rewarded video. FreeCoins shows that video and then queues the next one.
 * When a video completes, the listener adds 500 to the stored score and loads the InApp scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using StartApp;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {
    /// <summary>
    /// Set by the first MainMenu to run Awake; any later copy returns early and skips the
    /// orientation and time-scale setup.
    /// </summary>
    public static MainMenu instance;

	public GameObject MainPanel;
    public GameObject Settings;
    public GameObject Rate;
    public GameObject Exit;
    public Button volumeBtn;
    public Sprite[] sp;

    static public bool purchase = false;
    public Text Score;
    public SampleAd adsObj;
    private VideoListenerImplementation videoListener;
	private void Awake () {
        Settings.SetActive(false);
        Exit.SetActive(false);
        Rate.SetActive(false);
        if (instance == null)
            instance = this;
        else return;
		// fixed the screen orientation
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// Time.timeScale persists across scene loads, so this undoes any freeze or slow-down left
		// by the previous scene.
		Time.timeScale = 1.0f;
		
        
	}
	
	// Use this for initialization
	void Start () {
        // Must find a SampleAd in the scene, because play calls it without a null check.
        adsObj = FindObjectOfType(typeof(SampleAd)) as SampleAd;
        // Set value
        Score.text = PlayerPrefs.GetInt("PlayerScore").ToString();
        videoListener = new VideoListenerImplementation();
        StartAppWrapper.setVideoListener(videoListener);
        StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO);

    }
    IEnumerator Wait()
    {
        // After five seconds the static purchase flag becomes true and stays true for the rest of
        // the session.
        yield return new WaitForSeconds(5);
        if (!purchase) {
            purchase = true;
        }
    }

    public void Purchasedclose()
    {

    }
    // Update is called once per frame
    void Update () {
        // Unity maps the Android back button to Escape, so pressing back opens the rate prompt.
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            ExitWindow();
        }
	}
	public void play (string name) {
        adsObj.appLovinAd();
        // The name must match a scene in the build settings.
        SceneManager.LoadScene(name);
    }
    IEnumerator playTheGame()
    {
        yield return new WaitForSeconds(2.0f);
        SceneManager.LoadScene("InApp");
    }
    public void rateUrl()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.lorletor.atv.taxi");
    }
    public void settings()
    {
        Exit.SetActive(false);
        Rate.SetActive(false);
        Settings.SetActive(true);
    }
    public void moregames()
    {
        // More Apps Link
        Application.OpenURL("https://play.google.com/store/apps/dev?id=1234567890123456789");
    }

    public void ExitWindow()
    {
     
        Exit.SetActive(false);
        // The rate panel comes before the exit panel; Ratelater then opens the exit panel.
        Rate.SetActive(true);
        Settings.SetActive(false);
    }
    public void Exityes()
    {
        Application.Quit();
    }
    public void ExitNo()
    {
        MainPanel.SetActive(true);
        Exit.SetActive(false);
    }
    public void RateNow()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.lorletor.atv.taxi");
        MainPanel.SetActive(true);
        Rate.SetActive(false);
        Exit.SetActive(false);
    }
    public void Ratelater()
    {

        Rate.SetActive(false);
        Exit.SetActive(true);
    }
    public void SettingsWindExit()
    {
        Settings.SetActive(false);
    }
    public void triggerAudio()
    {
        // Any volume above zero counts as on. sp[0] is the muted icon and sp[1] the sound-on icon,
        // so sp needs at least two sprites.
        if (AudioListener.volume > 0)
        {
            AudioListener.volume = 0;
            volumeBtn.GetComponent<Image>().sprite = sp[0];

        }
        else
        {
            AudioListener.volume = 1;
            volumeBtn.GetComponent<Image>().sprite = sp[1];
        }
    }
    public void optTilt()
    {
        // Saves the steering choice under the key optSteering as one of Tilt, Touch or Steer.
        PlayerPrefs.SetString("optSteering", "Tilt");
        MainPanel.SetActive(true);
        Settings.SetActive(false);
    }
    public void optTouch()
    {
        PlayerPrefs.SetString("optSteering", "Touch");
        MainPanel.SetActive(true);
        Settings.SetActive(false);

    }

    public void optSteer()
    {
        PlayerPrefs.SetString("optSteering", "Steer");
        MainPanel.SetActive(true);
        Settings.SetActive(false);

    }
    // show ad video here
    public void FreeCoins()
    {
        // videoListener is only set in Start; before then this falls back to loading InApp.
        if (videoListener != null)
        {
            ShowAdvideo();
        }
        else
        {
            SceneManager.LoadScene("InApp");
        }
    }
    public void ShowAdvideo()
    {
        StartAppWrapper.showAd();
        // Queues the next rewarded video so a later FreeCoins has one ready.
        StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO);
    }
    public class VideoListenerImplementation : StartAppWrapper.VideoListener
    {
        public void onVideoCompleted()
        {
            // With a saved score of 1200, the stored score becomes 1700.
            int score = PlayerPrefs.GetInt("PlayerScore", 0);
            score += 500;
            PlayerPrefs.SetInt("PlayerScore", score);
            SceneManager.LoadScene("InApp");
        }
    }
}
