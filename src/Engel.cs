/*
 * Ends a run when the collider tagged TruckInnerCollider enters this trigger. It hides the timer,
 * removes the Ignore Camera layer from the camera's mask, shows the crash menu, calls the
 * activity's reklam method and pauses the game.
 */
using UnityEngine;

public class Engel : MonoBehaviour
{
	public GameObject CrashMenu;
	
	void Awake()
	{
		if (CrashMenu == null) 
		{
			CrashMenu = GameObject.FindGameObjectWithTag("CrashMenu");	
		}
	}
	void OnTriggerEnter(Collider c)
	{
		if(c.tag=="TruckInnerCollider")
		{
			try
			{
				Camera cam=GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
				GameObject timer=GameObject.Find("UIMenus/Timer");
				timer.SetActive(false);
				cam.cullingMask &= ~(1 << LayerMask.NameToLayer("Ignore Camera"));
				CrashMenu.SetActive(true);
				GameObject.Find("UIMenus/Camera").GetComponent<TweenRotation>().enabled=true;
			}
			catch
			{
				
			}
			try
			{
				// Load AndroidJavaClass
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				
				// Load AndroidJavaObject
				
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
				
				jo.Call("reklam");
			}
			catch(System.Exception e)
			{
				
			}
			// Both blocks above catch their own exceptions, so the pause is still reached if a UI
			// object or the Android bridge is missing.
			Time.timeScale=0;
		}
	}
}
