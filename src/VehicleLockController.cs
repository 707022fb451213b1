/*
 * Shows whether a vehicle item is owned, read from a PlayerPrefs key made of jeepNumer, prefix and
 * id joined as text; for example, 2, "Car" and 3 give "2Car3".
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleLockController : MonoBehaviour {

	public int price;
	public bool islocked;
	public int totalCoins;
	public string prefix;
	public int id;
	public int jeepNumer;

	public GameObject LockIcon;
	public Text ItemPriceText;

	void Start () {
		// Every start marks item 0 of jeep 0 under this prefix as owned, so that item is never
		// locked.
		PlayerPrefs.SetInt ("0" + prefix + "0", 1);
		Unlock ();
	}
	
	void Update () {
	
	}

	public void Purchase()
	{
		totalCoins = PlayerPrefs.GetInt ("TotalCoins") - price;
		PlayerPrefs.SetInt ("TotalCoins", totalCoins);
		PlayerPrefs.SetInt (jeepNumer.ToString() + prefix + id, 1);
		Debug.Log ("Vehicle Lock Controller ... " + jeepNumer.ToString () + prefix + id);
		islocked = false;
		if(LockIcon)
		{LockIcon.SetActive (false);}
	}

	public void Unlock()
	{
		if (PlayerPrefs.GetInt (jeepNumer.ToString() + prefix + id) == 1) 
		{
			islocked = false;
			if(LockIcon)
			{LockIcon.SetActive (false);}
		} 
		else 
		{
			ItemPriceText.text = price.ToString ();
			LockIcon.SetActive (true);
		}
	}
}
