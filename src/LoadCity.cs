using UnityEngine;

public class LoadCity : MonoBehaviour
{
	public float x;
	public float y;
	public float z;
	public GameObject CrashMenu;
	// Use this for initialization
	void Start ()
	{
		Instantiate(Resources.Load ("Sehir"), new Vector3(x,y,z), new Quaternion(0,0,0,0));
		if (CrashMenu == null) 
		{
			CrashMenu = GameObject.FindGameObjectWithTag("CrashMenu");	
		}
		// Engel finds CrashMenu by tag in Awake. Tag lookup sees only active objects, so it must
		// still be active until this Start.
		CrashMenu.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
