using UnityEngine;

/// <summary>
/// Each hit shrinks the sphere by a fixed share of its starting scale: with hitByShip 0.1, ten ship
/// hits bring it to zero.
/// </summary>
public class sphere_Behaviour : MonoBehaviour {
	
	public float hitByShip;
	public float hitByPellet;
	private float originalX;
	private float originalY;
	private float originalZ;
	
	// Use this for initialization
	void Start () 
	{
		originalX = transform.localScale.x;
		originalY = transform.localScale.y;
		originalZ = transform.localScale.z;
	}
	
	void OnCollisionEnter(Collision collisionInfo)
	{
		if (collisionInfo.gameObject.tag == "enemyShip")
		{
			
			// Nothing stops the scale going below zero after enough hits.
			transform.localScale -= new Vector3(originalX, originalY, originalZ) * hitByShip;

			//Destroy enemy ship
			Destroy(collisionInfo.gameObject);
			
			//play sound effect
			audio.Play();
			
		}
		
		else if (collisionInfo.gameObject.tag == "pellet")
		{
			transform.localScale -= new Vector3(originalX, originalY, originalZ) * hitByPellet;

			
			//Destroy pellet
			Destroy(collisionInfo.gameObject);
			
			//play sound effect
			audio.Play();
		}

	}
	// Update is called once per frame
	void Update () 
	{
	}
}
