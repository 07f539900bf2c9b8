/*
 * Click raises static OnClicked; the null check skips it when nothing is subscribed.
 */
using UnityEngine;

public class EventManager : MonoBehaviour {

	public delegate void OnClickAction();

	public static event OnClickAction OnClicked;

	public void Click()
	{
		if (OnClicked != null)
			OnClicked ();
	}

}
