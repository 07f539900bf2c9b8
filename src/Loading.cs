/*
 * Start loads MainScene after one second; until then, OnGUI asks StartApp for its splash on every
 * GUI event.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	int levelNo;
	void OnGUI()
	{
		
		
		StartApp.StartAppWrapper.showSplash();
		
		
	}
	IEnumerator wait()
	{
		
		yield return new WaitForSeconds (1);
		Application.LoadLevel ("MainScene");
		
		
	}
	void Start () {

		StartCoroutine (wait ());


		levelNo = PlayerPrefs.GetInt ("CurrentLevel",0);
				
	}

}
