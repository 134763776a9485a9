/*
 * Detects when a jointed trailer is parked on this goal and shows the progress on a slider. The
 * truck must carry a CharacterJoint, which TrailerConnect adds. When the trailer is close enough,
 * a 2-second check starts. If the trailer is still in place after it, the level is completed, the
 * stars are saved from the remaining Timer value and the game is paused behind the success menu.
 */
using UnityEngine;
using System.Collections;

public class GoalDetect : MonoBehaviour
{
	public GameObject truck;
	public GameObject BasariMenu;
	public GameObject ProgressContainer;
	public GameObject Progress;
	public GameObject TrailerConnectText;
	private float closeDistance = 1;
	private bool aktif=false;
	private int yuzde=0;
	private bool timeout=false;
	private bool success=false;
	void Awake()
	{
		if (truck == null) 
		{
			truck = GameObject.FindGameObjectWithTag("Truck");
		}
		if (ProgressContainer == null) 
		{
			ProgressContainer = GameObject.FindGameObjectWithTag("GoalPercentage");
		}
		if (Progress == null) 
		{
			Progress = GameObject.FindGameObjectWithTag("GoalProgress");
		}
		
		if (BasariMenu == null) 
		{
			BasariMenu = GameObject.FindGameObjectWithTag("SuccessMenu");
		}
		
		if (TrailerConnectText == null) 
		{
			TrailerConnectText = GameObject.FindGameObjectWithTag("TrailerConnectText");
		}
		// Font sizes follow the screen height, so labels scale with the device. The three UI
		// objects start hidden until the trigger logic shows them.
		UILabel tm=GameObject.Find("UIMenus/GoalPercentage/Progress/Thumb/Label").GetComponent<UILabel>();
		tm.fontSize=(int)(Screen.height*0.6);
		UILabel trailer=TrailerConnectText.GetComponent<UILabel>();
		trailer.fontSize=Screen.height;
		TrailerConnectText.SetActive(false);
		ProgressContainer.SetActive(false);
		BasariMenu.SetActive(false);
	}

	void OnTriggerStay(Collider c)
	{
		
		if(!success && c.tag=="TruckWithTrailer")
		{
			// The goal counts as entered only while the trailer collider's bounds contain this
			// object's rigidbody position. Merely touching the trigger is not enough.
			if(c.bounds.Contains(this.rigidbody.position))
			{
				if(truck.GetComponent<CharacterJoint>() != null)
				{
					if(c.transform)
					{
						if(!aktif)
						{
							ProgressContainer.SetActive(true);
							aktif=true;
						}
						// sqrMagnitude is the squared distance. It is compared with closeDistance
						// squared, which is 1, so the goal is reached within 1 unit.
						var dist = (c.transform.position - transform.position).sqrMagnitude;
						if(dist < (closeDistance*closeDistance))
						{
							yuzde=100;
							Progress.GetComponent<UISlider>().value=1;
							
							if(!timeout)
							{
								timeout=true;
								// The coroutine is started by its string name, so renaming
								// checkSuccess would break this call without a compile error. The
								// timeout flag keeps a second check from starting while one is
								// pending.
								StartCoroutine("checkSuccess");
							}
						}
						else 
						{
							// yuzde is derived from the squared distance. For example, dist 30.7
							// gives 100 - 30 = 70 and a slider value of 0.70.
							yuzde=100-(int)dist;
							Progress.GetComponent<UISlider>().value=yuzde/100f;
						}
					}
				}
				else
				{
					TrailerConnectText.SetActive(true);	
				}

			}
			else
			{
				if(aktif)
				{
					ProgressContainer.SetActive(false);
					aktif=false;
				}
				TrailerConnectText.SetActive(false);
				yuzde=0;
			}
		}
	}

	void OnTriggerExit(Collider c)
	{
		if(c.tag=="TruckWithTrailer")
		{
			yuzde=0;
		}
	}
	
	public IEnumerator checkSuccess()
	{
		// WaitForSeconds uses scaled time, so the check is delayed if the game is paused.
		yield return new WaitForSeconds(2.0f);
		Success();
	}
	
	void Success()
	{
		// yuzde holds the value from the latest stay event, or 0 once the trailer has left. If the
		// truck drifted off, timeout resets so that a new 2-second check can start.
		if(yuzde ==100)
		{
			success=true;
			if(aktif)
			{
				ProgressContainer.SetActive(false);
			}
			Camera cam=GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
			float orj=0;
			float timer=0;
			GameObject zaman=GameObject.Find("UIMenus/Timer");
			orj=zaman.GetComponent<Timer>().orjTimer;
			timer=zaman.GetComponent<Timer>().timer;
			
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
			
			// Stars depend on the time left compared with orjTimer. With orj 90: timer 50 gives
			// three stars, timer 30 gives two (at least 22.5), and timer 10 gives one.
			if(timer >= (orj/2))
			{
				MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName,"star_1",true);
				MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName,"star_2",true);
				MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName,"star_3",true);
			}
			else if(timer >= (orj/4))
			{
				MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName,"star_1",true);
				MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName,"star_2",true);
			}
			else
			{
				MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName,"star_1",true);
			}
			MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName,true);
			zaman.SetActive(false);
			
			// Clearing this layer bit stops the main camera from drawing Ignore Camera objects
			// while the menu is up. MenuScript's Continue sets the bit again.
			cam.cullingMask &= ~(1 << LayerMask.NameToLayer("Ignore Camera"));

			BasariMenu.SetActive(true);
			GameObject.Find("UIMenus/Camera").GetComponent<TweenRotation>().enabled=true;
			Time.timeScale=0;	
		}
		else
		{
			timeout=false;
		}
	}
}
