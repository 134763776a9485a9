/*
 * Turns drags on a full-screen GUI area into orbit controls for the main camera's CarCameras
 * component. A press records the start point, and while the button is held LeftMouseDrag adds to
 * yawAngle and yukseklik in proportion to the offset from that start point. The camera distance is
 * then eased toward 18 minus yukseklik.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
	private Vector3 hit_position = Vector3.zero;
	private Vector3 current_position = Vector3.zero;
	private Vector3 camera_position = Vector3.zero;
	private float smoothTime = 0.08f;
	public bool isOtherPressed=false;
	private float yVelocity=0f;
	public Texture2D background;
	private float z;
	private CarCameras cam;
	private AxisCarController cont;
	/// <summary>
	/// These hold the last x and y already applied. OnGUI can run more than once per frame, so
	/// without them the same offset would be added again while the pointer is still.
	/// </summary>
	private float eskix=0f, eskiy=0f;
	private void Start() {
		cam=GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CarCameras>();
		cont=GameObject.FindGameObjectWithTag("Truck").GetComponent<AxisCarController>();
	}
	void OnGUI(){  
		GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height), background);
		// An invisible full-screen button catches touches over the drawn background; the drag
		// logic runs in each frame in which it is held.
		if(GUI.RepeatButton(new Rect(0,0,Screen.width,Screen.height),string.Empty,GUIStyle.none))
		{
			if (Input.GetMouseButtonDown(0)) {
				hit_position = Input.mousePosition;
				camera_position = transform.position;
			}
			if(Input.GetMouseButton(0))
			{
				current_position = Input.mousePosition;
				LeftMouseDrag();
			}
			print("x");
		}  
	}
	
	void Update()
	{

		if(!isOtherPressed && !cont.kontrolVarmi)
		{
		}
	}
	void LeftMouseDrag()
	{
		
		// The offset is measured from the press point, not from the previous frame. A pointer held
		// 100 px left of where it was pressed keeps adding 2 to yawAngle each time x changes.
		if(current_position.x!=hit_position.x && current_position.x!=eskix)
		{
			cam.yawAngle+=(hit_position.x-current_position.x)/50;
			eskix=current_position.x;
		}
		
		if(current_position.y!=hit_position.y && eskiy!=current_position.y)
		{
			cam.yukseklik+=(hit_position.y-current_position.y)/100;
			// yukseklik is clamped to 0..17, which keeps the distance target 18 - yukseklik within
			// 1..18.
			if(cam.yukseklik<=0)
				cam.yukseklik=0;
			else if (cam.yukseklik>=17)
				cam.yukseklik=17;
			eskiy=current_position.y;
			float targetValue=18-cam.yukseklik;
			cam.distance=Mathf.SmoothDamp(cam.distance,targetValue,ref yVelocity,smoothTime);
		}
	}
}
