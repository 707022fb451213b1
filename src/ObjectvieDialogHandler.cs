/*
 * Hides the dialog after Duration seconds and, only on the first run recorded by "FirstTimeHand",
 * shows the hint hand for six seconds.
 */
using UnityEngine;

public class ObjectvieDialogHandler : MonoBehaviour {

	public GameObject Dialog;
	public GameObject hand;
	public float Duration = 10;

	void Start ()
	{
		if(hand)
		{hand.SetActive(false);}
		
		Invoke ("End",Duration);

		if(hand && PlayerPrefs.GetInt("FirstTimeHand") == 0)
		{
			PlayerPrefs.SetInt("FirstTimeHand",1);
			hand.SetActive(true);
			Invoke("handEnd",6);
		}

	}
	public void End()
	{
		if(Dialog.activeSelf)
		{
			Dialog.SetActive(false);
		}
	}

	public void handEnd()
	{
		if(hand && hand.activeSelf)
		{hand.SetActive(false);}
	}
}
