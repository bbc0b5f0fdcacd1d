using UnityEngine;

/// <summary>
/// Dividing by sideRate scales movement per frame, so speed depends on frame rate: full axis input
/// at 40 moves 0.025 units each frame.
/// </summary>
public class platform_movement : MonoBehaviour
{
	public float sideRate = 40.0f;
	public float ascendForce;
	public Rigidbody pelletPrefab;
	public float initialVelocity = 0.0f;
	private float buttonWidth = 100.0f;
	private float buttonHeight = 50.0f;    
	private int pelletsFired;
	private GameObject TargetLock;
	void Start()
	{
		//find the TargetLock object in scene
		TargetLock = GameObject.Find("TargetLock");
	}
	
	void Update()
	{
		//allows the user to translate a position 
		if (Input.GetAxis("Horizontal") != 0)
			transform.Translate(Input.GetAxis("Horizontal") / sideRate, 0, 0, Space.World);
		
		//another translation on a different axis
		if (Input.GetAxis("Vertical") != 0)
			transform.Translate(0, 0, Input.GetAxis("Vertical") / sideRate, Space.World);
		
		//moving up using the spacebar
		if (Input.GetKey("space"))
			rigidbody.AddForce(0, ascendForce, 0);
		
		
		// Firing is blocked while targeting is on; this throws if no object named TargetLock with
		// a Target_System exists.
		if(TargetLock.GetComponent<Target_System>().trackingOn)
		{
			//do nothing with method if targeting is on
		}
		else
		{
			if (Input.GetButtonDown ("Fire1"))
			{
				Rigidbody laserPellet = Instantiate(pelletPrefab,transform.position + new Vector3(0,1,0), Quaternion.identity) as Rigidbody;
				// The pellet flies along the platform's local forward at initialVelocity; with the
				// default 0 it spawns stationary.
				laserPellet.velocity = transform.TransformDirection(Vector3.forward * initialVelocity);   
			
				pelletsFired++;	
			}
		}
		
	}
	
	
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(10,10, buttonWidth, buttonHeight), "Restart!"))
		{
        	
			Application.LoadLevel ("lvl1");

    	}
		
		if (GUI.Button(new Rect(10, 70, buttonWidth, buttonHeight), "Exit!"))
        {
        	Application.Quit();

    	}

		GUI.Label (new Rect (150, 50, 100, 20), "Pellets: " + pelletsFired );
		
		// The button toggles the current pause state, even if audio was paused elsewhere.
		if (GUI.Button(new Rect(10, 140, buttonWidth, buttonHeight), "Mute"))
		{
			AudioListener.pause = !AudioListener.pause;
		}
	}
}
