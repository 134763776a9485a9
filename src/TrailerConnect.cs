/*
 * Attaches the trailer when the truck reaches the collider tagged TrailerConnectCollider. It moves
 * the camera, aligns the truck with the trailer or a marker object and links them with a
 * CharacterJoint, which GoalDetect requires.
 */
using UnityEngine;

public class TrailerConnect : MonoBehaviour
{
	public GameObject truck;
	public GameObject trailer;
	public GameObject position;
	public bool xyonu=true;
	public int distance=22;
	void OnTriggerEnter(Collider c)
	{
		if(c.tag=="TrailerConnectCollider")
		{
			CarCameras cam=GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CarCameras>();
			cam.distance=distance;
			cam.height=8;
			cam.pitchAngle=-5.5f;
			if (position == null) 
			{
				// Without a marker, only one axis is aligned: x from the trailer when xyonu is
				// false, z otherwise.
				if(!xyonu)
				{
					truck.transform.position=new Vector3(trailer.transform.position.x, truck.transform.position.y, truck.transform.position.z);	
				}
				else
				{
					truck.transform.position=new Vector3(truck.transform.position.x, truck.transform.position.y, trailer.transform.position.z);
				}
			}
			else
			{
				truck.transform.position=new Vector3(position.transform.position.x, truck.transform.position.y, position.transform.position.z);
				Destroy(position);
			}
			trailer.rigidbody.isKinematic=false;
			truck.AddComponent<CharacterJoint>().connectedBody=trailer.rigidbody;
			
			// This trigger destroys itself, so the connection happens once. The route display then
			// switches from TrailerWay to GoalWay.
			Destroy(gameObject);
			GameObject.Find("GoalWay").GetComponent<Waypoint>().DisplayStyle=Waypoint.Display.Normal;
			Destroy(GameObject.Find("TrailerWay"));
		}
	}
}
