/*
 * Prints damage values through IDamagable, damages itself by 15 at Start, and listens to
 * EventManager.OnClicked until destroyed.
 */
using UnityEngine;

public class Bike : MonoBehaviour , IDamagable<float>
{
    public void TakeDamage(float damage)
    {
        print("Bike" + damage);
    }

    // Use this for initialization
    void Start()
    {
        TakeDamage(15);
        EventManager.OnClicked += TakeBike;
    }



    void OnDestroy()
    {
        EventManager.OnClicked -= TakeBike;
    }

    void TakeBike()
    {
        print("TakeBike");
    }


}
