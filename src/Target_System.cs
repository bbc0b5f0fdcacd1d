/*
 * Keeps this object on an enemy from enemyTransforms, which ships join on start. T toggles
 * tracking, Fire2 cycles through the list round-robin, and with tracking off the object rests at
 * (0,-2,0).
 */
using UnityEngine;
using System.Collections.Generic;

public class Target_System : MonoBehaviour {
	
	public List<Transform> enemyTransforms;
	private int index;
	private Transform lockedShip;
	public bool trackingOn;
	
	void Start () 
	{
		lockedShip = transform;
		
		enemyTransforms = new List<Transform>();
		
		index = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown("t"))
		{
			trackingOn = !trackingOn;
			Debug.Log("Targeting triggered: " + trackingOn);
		}

		if(trackingOn)
		{
			if(Input.GetButtonDown("Fire2") == true && enemyTransforms.Count > 0)
			{
				// Ships removed since the last press can leave index past the end, so it wraps to
				// 0 before use.
				if(index >= enemyTransforms.Count)
					index = 0;
				
				lockedShip = enemyTransforms[index];
				index++;
				
				if(index >= enemyTransforms.Count)
					index = 0;
			}
			
			// A destroyed ship tests false here, so the branches below relock or stop tracking.
			if(lockedShip)
			{
				transform.position = lockedShip.position;
			}
		
			else if (enemyTransforms.Count <= 0)
			{
				trackingOn = false;
			}
				
			else
			{
				if(index >= enemyTransforms.Count)
					index = 0;
				
				lockedShip = enemyTransforms[index];
			}
		}
		
		else
			transform.position = new Vector3(0, -2, 0);
	
	}
}
