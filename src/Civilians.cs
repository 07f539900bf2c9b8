using UnityEngine;

public class Civilians : MonoBehaviour {
	Transform player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The lookup runs again whenever player is missing or destroyed; it throws if nothing is
		// tagged "Player".
		if(!player)
		{
			player = GameObject.FindGameObjectWithTag("Player").transform;
		}
		transform.LookAt(player);
	
	}
}
