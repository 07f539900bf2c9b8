/*
 * Keeps a single audio player alive across scene loads, and when Music is called it picks a clip
 * by the name of the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicManger : MonoBehaviour {

	public static MusicManger ins;
	AudioSource audio;
	public AudioClip[] clips;
	// Use this for initialization
	void Awake () {

		// A second copy destroys its whole GameObject and returns, so it never reaches
		// DontDestroyOnLoad.
		if (ins == null) {
			ins = this;
		}else{

			Destroy(gameObject);
			return;
		}

		DontDestroyOnLoad(gameObject);
		audio = gameObject.GetComponent<AudioSource>();

	}

	/// <summary>
	/// Needs at least two clips. Any other scene name leaves the current playback unchanged.
	/// </summary>
	public void Music(){
		Scene CurLevel =  SceneManager.GetActiveScene();
		if(CurLevel.name == "InAppPurchase"){
			audio.clip = clips[0];
			audio.Play();
		}
		if(CurLevel.name == "MainScene"){
			audio.clip = clips[1];
			audio.Play();
		}
		if(CurLevel.name == "Scene 2"){
			audio.clip = clips[1];
			audio.Play();
		}
	}
}
