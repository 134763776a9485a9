/*
 * With btn "play" this opens a fixed URL; otherwise it removes UI Root/add and saves Show as 0.
 */
using UnityEngine;

public class openPlay : MonoBehaviour {

	public string btn;
	void OnClick()
	{
		if(btn == "play")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=truck.parking.simulator");
		}
		else
		{
			Destroy(GameObject.Find("UI Root/add"));
			PlayerPrefs.SetInt("Show",0);
		}
	}
}
