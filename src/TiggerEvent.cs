using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class TiggerEvent : MonoBehaviour {

    public UnityEvent Enable;
    public UnityEvent Disable;
    public UnityEvent Enter;
    public Image bar;



	void Start ()
    {
        // Starts empty; it fills only while the player stays inside.
        bar.fillAmount = 0;
	}
	


    void OnEnable()
    {
        if (Enable != null)
        {

            Enable.Invoke();

        }
    }



    void OnTriggerStay(Collider col)
    {
        // Trigger messages reach a disabled script too, so the check on enabled keeps the zone off once it has fired.
        if(enabled && col.gameObject.tag == "Player")
        { 

            bar.gameObject.SetActive(true);
            // At 0.5 per second the bar fills in about two seconds. Image clamps fillAmount to 1,
            // so the equality test is eventually met.
            bar.fillAmount += 0.5f * Time.deltaTime;

            if (Enter !=null && bar.fillAmount == 1)
            {

                Enter.Invoke();
                bar.gameObject.SetActive (false);
                // Disabling the component also raises the Disable event through OnDisable.
                this.enabled = false;

            }

        }

    }

    void  OnDisable()
    {

        if (Disable != null)
        {

            Disable.Invoke();

        }
     
    }

}
