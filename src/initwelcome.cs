using UnityEngine;

public class initwelcome : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		// Show defaults to 1 until openPlay saves 0. From then on "add" is removed and "download"
		// is kept.
		if(PlayerPrefs.GetInt("Show",1)==0)
		{
			Destroy(GameObject.Find("UI Root/add"));
		}
		else
		{
			Destroy(GameObject.Find("UI Root/download"));	
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
