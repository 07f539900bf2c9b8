using UnityEngine;

public class Level : MonoBehaviour {

    public static Level level;

    public int totalPoints;
    public int currentPoints;
    // Use this for initialization
    void Awake()
    {
        // The first Level to wake becomes the shared instance. Later ones are not registered but
        // stay in the scene.
        if (level == null)
        {
            level = this;
        }
        else
        {
            return;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
