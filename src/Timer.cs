/*
 * Counts the level time down and shows it in whole seconds. When it passes below zero it shows the
 * time-up menu, pauses the game and calls the activity's reklam method. orjTimer keeps the
 * starting value that GoalDetect reads for the star rating.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
	public UILabel tm;
	public GameObject timeIsUpMenu;
	public float timer=90;
	[HideInInspector]
	public float orjTimer;

	// Use this for initialization
	void Start ()
	{
		tm.fontSize=(int)(Screen.height*0.6);
		tm.text=timer.ToString();
		orjTimer=timer;
	}

	// Update is called once per frame
	void Update ()
	{
		if(timer>= 0)
		{
			// Time.deltaTime is 0 while Time.timeScale is 0, so the countdown halts during any
			// pause.
			timer-=Time.deltaTime;
			tm.text=timer.ToString("F0");
		}
		else
		{
			Camera cam=GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
			// This local shadows the timer field, which is why the reset below uses this.timer.
			GameObject timer=GameObject.Find("UIMenus/Timer");
			timer.SetActive(false);
			cam.cullingMask &= ~(1 << LayerMask.NameToLayer("Ignore Camera"));
			timeIsUpMenu.SetActive(true);
			Time.timeScale=0;	
			this.timer=orjTimer;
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

		}
	}

}
