using UnityEngine;

public class ships_Behaviour : MonoBehaviour
{
	private GameObject TargetLock;
	
	public int maxHealth;
	private int hits;
	
	// Use this for initialization
	void Start ()
	{
		//find the TargetLock object in scene
		TargetLock = GameObject.Find("TargetLock");
		
		//Update the list of enemies in play to find current ships
		TargetLock.GetComponent<Target_System>().enemyTransforms.Add(transform);
	}
	
	/// <summary>
	/// Any collision counts toward maxHealth, not only pellets.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		hits++;
		
		if (collision.gameObject.tag == "pellet")
		{
			Destroy(collision.gameObject);
		}
		
		if (hits >= maxHealth)
		{
			Destroy(gameObject);
		}
	}
	
	void Update()
	{

	}

	
	/// <summary>
	/// Keeps the target list free of destroyed ships.
	/// </summary>
	void OnDestroy()
	{
		//remove the destroyed ship from the list of active ships, unless TargetLock went first
		if (TargetLock)
			TargetLock.GetComponent<Target_System>().enemyTransforms.Remove(transform);
		
		print ("Script was destroyed");
	}
}
