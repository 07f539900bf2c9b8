/*
 * Runs a car-shop screen. Spawn shows one of selectableVehicles at a time, then CheckCarPrice sets
 * that car's price and Buy/Play buttons, and UnlockCar shows Play if PlayerPrefs marks the car as
 * bought. Coins live in PlayerPrefs under "PlayerScore": a finished rewarded video adds 500, and
 * BuyNow subtracts the price. Play stores the index as "SelectedCar" and loads LevelSelect.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/UI/Demo Manager")]
public class InApp : MonoBehaviour {
	
	public GameObject[] selectableVehicles;
	VideoListenerImplementation videoListener;

	public int selectedCarIndex = 0;
	public int selectedBehaviorIndex = 0;
	public GameObject Parent;
	public int CarPrice;
	public int PlayerScore;
	public Text PSText;
	public Text priceText;
	public GameObject Playbtn;
	public GameObject Buybtn;
	public GameObject BuyWindow;
	public GameObject NotEnoughCoins;

	float duration = 1f;

	public void SelectVehicle(int index) {
		selectedCarIndex = index;
	}


	/// <summary>
	/// Re-reads the stored score every frame because the video listener writes PlayerPrefs directly
	/// and never updates this component.
	/// </summary>
	void LateUpdate()
	{
		priceText.text = CarPrice.ToString();
		PlayerScore = PlayerPrefs.GetInt("PlayerScore");
		PSText.text = PlayerScore.ToString ();

	}


	GameObject newVehicle;


	public void Start(){
		videoListener = new VideoListenerImplementation();
		
		StartApp.StartAppWrapper.setVideoListener(videoListener);
		StartApp.StartAppWrapper.loadAd(StartApp.StartAppWrapper.AdMode.REWARDED_VIDEO);

		// Spawn(true) steps from the default index 0 to 1, so the screen opens on the second
		// vehicle, or wraps back to 0 when there is only one.
		Spawn (true);
		PlayerScore = PlayerPrefs.GetInt ("PlayerScore");
		PSText.text = PlayerScore.ToString ();
	}



	/// <summary>
	/// Reward callback that adds 500 to the stored score, starting from 0 if none is stored; for
	/// example, 1200 becomes 1700.
	/// </summary>
	public class VideoListenerImplementation : StartApp.StartAppWrapper.VideoListener {
		public void onVideoCompleted() {
			
			int playerScore = PlayerPrefs.GetInt("PlayerScore", 0);
			playerScore=playerScore+500;
			PlayerPrefs.SetInt("PlayerScore",playerScore);
			
		}
	}

	/// <summary>
	/// Shows the loaded video and then requests the next one right away.
	/// </summary>
	public void ShowAdvideo(){
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd(StartApp.StartAppWrapper.AdMode.REWARDED_VIDEO);
	}
	
	/// <summary>
	/// Maps a vehicle index to its price. Index 1 costs 0 and leaves Playbtn as it was, and indices
	/// outside 0–9 change nothing, so the previous price stays.
	/// </summary>
	public void CheckCarPrice (int index)
	{
		switch (index) 
		{
			
		case 0:
			CarPrice = 11000;
			Buybtn.SetActive (true);
			Playbtn.SetActive (false);
			break;
		case 1:
			CarPrice = 0;
			Buybtn.SetActive (false);
			break;
		case 2:
			CarPrice = 4500;
			Buybtn.SetActive (true);
			Playbtn.SetActive (false);
			break;
		case 3:

			CarPrice = 7500;
			Buybtn.SetActive (true);
			Playbtn.SetActive (false);
			break;
		case 4:
			CarPrice = 1100;
			Buybtn.SetActive (true);
			Playbtn.SetActive (false);
			break;
		case 5:
			CarPrice = 25000;
			Buybtn.SetActive (true);
			Playbtn.SetActive (false);
			break;
		case 6:
			CarPrice = 30000;
			Buybtn.SetActive (true);
			Playbtn.SetActive (false);
			break;
		case 7:
			CarPrice = 35000;
			Buybtn.SetActive (true);
			Playbtn.SetActive (false);
			break;

		case 8:
			CarPrice = 38000;
			Buybtn.SetActive (true);
			Playbtn.SetActive (false);
			break;

		case 9:
			CarPrice = 40000;
			Buybtn.SetActive (true);
			Playbtn.SetActive (false);
			break;

		}

	}

	public void Spawn(bool next){
	

		if (next) {
			
			selectableVehicles [selectedCarIndex].SetActive (false);
			selectedCarIndex++;
			
			// Wraps past the end: with 10 vehicles, index 9 goes to 0.
			if (selectedCarIndex > selectableVehicles.Length - 1)
				selectedCarIndex = 0;
			
			selectableVehicles [selectedCarIndex].SetActive (true);

		}

		if (!next) {
		
			selectableVehicles [selectedCarIndex].SetActive (false);
			selectedCarIndex--;
			
			// Wraps below zero to the last index.
			if (selectedCarIndex < 0)
				selectedCarIndex = selectableVehicles.Length - 1;
			
			selectableVehicles [selectedCarIndex].SetActive (true);


		}





		CheckCarPrice (selectedCarIndex);


		// The price and buttons are set first so that UnlockCar can then switch an already-bought
		// car to Play.
		UnlockCar (selectableVehicles [selectedCarIndex].gameObject.name);
	}

	public void Play(){
		PlayerPrefs.SetInt ("SelectedCar", selectedCarIndex);
		SceneManager.LoadScene("LevelSelect");
	}

	public void SelectBehavior(int index) {

		selectedBehaviorIndex = index;

	}

	public void RestartScene() {
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}

	public void Quit(){
		Application.Quit ();
	
	}

	/// <summary>
	/// Only checks whether the player can afford the car; nothing is spent until BuyNow.
	/// </summary>
	public void BuyItem()
	{
		if (PlayerScore >= CarPrice)
			BuyWindow.SetActive (true);
		else 
			NotEnoughMoney ();


	}


	/// <summary>
	/// Subtracts without checking the balance again; for example, 12000 coins buying the 11000 car
	/// leaves 1000.
	/// </summary>
	public void BuyNow()
	{
		PlayerScore = PlayerScore - CarPrice;
		PlayerPrefs.SetInt ("PlayerScore", PlayerScore);
		PSText.text = PlayerScore.ToString ();
		// The car's GameObject name is the PlayerPrefs key, and 1 marks the car as bought.
		PlayerPrefs.SetInt (selectableVehicles [selectedCarIndex].gameObject.name, 1);
		BuyWindow.SetActive (false);
		UnlockCar (selectableVehicles [selectedCarIndex].gameObject.name);
		

	}

	public void BuyLater()
	{
		BuyWindow.SetActive (false);
		NotEnoughCoins.SetActive (false);

	}

	public void NotEnoughMoney()
	{
		BuyWindow.SetActive (false);

		NotEnoughCoins.SetActive (true);


	}

	/// <summary>
	/// Matches the GameObject names "1" to "9" and, for a bought car, hides Buy and shows Play. For
	/// "2", Play is shown even if the car is not bought. Any other name leaves the buttons
	/// unchanged.
	/// </summary>
	public void UnlockCar(string name)
	{
		switch (name) 
		{
			
		case "2":
			if(PlayerPrefs.GetInt (selectableVehicles [selectedCarIndex].gameObject.name) == 1)
			{
				Buybtn.SetActive (false);
				Playbtn.SetActive (true);
				break;
				
			}
			Playbtn.SetActive (true);
			break;

		case "1":
			if(PlayerPrefs.GetInt (selectableVehicles [selectedCarIndex].gameObject.name) == 1)
			{
				Buybtn.SetActive (false);
				Playbtn.SetActive (true);
				break;
			}

			break;
			
		case "3":
			if(PlayerPrefs.GetInt (selectableVehicles [selectedCarIndex].gameObject.name) == 1)
			{
				Buybtn.SetActive (false);
				Playbtn.SetActive (true);
				break;
				
			}
			break;
			
		case "4":
			if(PlayerPrefs.GetInt (selectableVehicles [selectedCarIndex].gameObject.name) == 1)
			{
				Buybtn.SetActive (false);
				Playbtn.SetActive (true);
				break;
				
			}
			break;
			
		case "5":
			if(PlayerPrefs.GetInt (selectableVehicles [selectedCarIndex].gameObject.name) == 1)
			{
				Buybtn.SetActive (false);
				Playbtn.SetActive (true);
				break;
				
			}
			break;


		case "6":
			if(PlayerPrefs.GetInt (selectableVehicles [selectedCarIndex].gameObject.name) == 1)
			{
				Buybtn.SetActive (false);
				Playbtn.SetActive (true);
				break;
				
			}
			break;

		case "7":
			if(PlayerPrefs.GetInt (selectableVehicles [selectedCarIndex].gameObject.name) == 1)
			{
				Buybtn.SetActive (false);
				Playbtn.SetActive (true);
				break;
				
			}
			break;

		case "8":
			if(PlayerPrefs.GetInt (selectableVehicles [selectedCarIndex].gameObject.name) == 1)
			{
				Buybtn.SetActive (false);
				Playbtn.SetActive (true);
				break;
				
			}
			break;

		case "9":
			if(PlayerPrefs.GetInt (selectableVehicles [selectedCarIndex].gameObject.name) == 1)
			{
				Buybtn.SetActive (false);
				Playbtn.SetActive (true);
				break;
				
			}
			break;
			
		}
	}
}
