using UnityEngine;

public class Limit_Behaviour : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
	
	/// <summary>
	/// Destroys anything that touches it, including the player.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
	Destroy(collision.gameObject);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
