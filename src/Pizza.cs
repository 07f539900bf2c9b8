using UnityEngine;

public class Pizza : MonoBehaviour , IKillable
{
    // Use this for initialization
    void Start()
    {

        // kill runs once at Start, before the Click subscription is added.
        kill();
        EventManager.OnClicked += TakePizza;
    }


    void OnDestroy()
    {
        EventManager.OnClicked -= TakePizza;
    }

    void TakePizza()
    {
        print("TakePizza");
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void kill()
    {
        print("Pizza");
    }
}
