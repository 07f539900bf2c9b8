using UnityEngine;

public class LevelManager : MonoBehaviour {

  

    public GameObject[] levels;
    public GameObject[] players;
    public bl_MiniMap map;
    public int argu;
	public int playerIndex;
	public GameObject currentPlayer;
	public RCC_Camera cam;

	void Awake()
	{
		// The first instance wins. Later ones stay alive but are never reachable through ins.
		if(ins==null){
			ins = this;

		}
		else 
		{
			return;
		}
	}
	public static LevelManager ins;
    // Use this for initialization
    void Start () {

		if (MusicManger.ins)
			MusicManger.ins.Music ();

        playerIndex = PlayerPrefs.GetInt("SelectedCar", 0);
        // CurrentLevel is 1-based in PlayerPrefs and defaults to 1. Saved level 3 opens levels[2].
        argu = PlayerPrefs.GetInt("CurrentLevel", 1);
        argu -= 1;
        levels[argu].SetActive(true);

		players [playerIndex].SetActive (true);
		map.m_Target = players [playerIndex];
		currentPlayer = players [playerIndex];

		// Popwindows.instance must already exist when this Start runs.
		Popwindows.instance.rb = players [playerIndex].GetComponent<Rigidbody> ();

// The camera, minimap target and currentPlayer all point at the same selected car.
cam.SetPlayerCar (players[playerIndex]);

    }


	/// <summary>
	/// The level just played is done, so the next one becomes CurrentLevel; after the last level
	/// it stays on the last.
	/// </summary>
	public void LevelCompleted(int stars)
	{
		if (argu + 1 < levels.Length)
			PlayerPrefs.SetInt("CurrentLevel", argu + 2);
	}

	public void config(string s)
	{
		currentPlayer.GetComponent<RCC_CameraConfig> ().Active(s);

	}

}
