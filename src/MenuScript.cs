/*
 * Menu button handler that picks its action from the GameObject's own name.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {

	public string CurrentLevel;
	public string NextLevel;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick()
	{
		// The pause set by the crash, time-up and success paths is undone first, so a continued or
		// newly loaded scene runs at normal speed.
		Time.timeScale=1;
		if(gameObject.name=="Continue")
		{
			Camera cam=GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
			// This puts back the Ignore Camera layer that the menu paths removed.
			cam.cullingMask |= 1 << LayerMask.NameToLayer("Ignore Camera");
			GameObject.Find("UIMenus/PauseMenu").SetActive(false);
		}
		else if(gameObject.name=="Restart")
		{
			Application.LoadLevel(CurrentLevel);
		}
		else if(gameObject.name=="Next")
		{
			Application.LoadLevel(NextLevel);
		}
		else if(gameObject.name=="Menu")
		{
			Application.LoadLevel("MenuScreen");
		}
	}
}
