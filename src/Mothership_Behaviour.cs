using UnityEngine;

/// <summary>
/// Cycles through three waves in fixed order octopus, frog, spider, then back to octopus, forever.
/// Each wave releases its count of ships one at a time, timeBetweenRelease apart, after a
/// timeBetweenWave pause.
/// </summary>
public class Mothership_Behaviour : MonoBehaviour
{
	private int hits;
	
	// reference to the ships' Transform for instantiating
	public Transform octopusShip;
	public Transform frogShip;
	public Transform spiderShip;
	
	public int octopusNumber;
	public int frogNumber;
	public int spiderNumber;
	
	private int waveCounter;
	private float tempTimeBetweenRelease;
	public float timeBetweenRelease;
	public float timeBetweenWave;
	
	private string shipType;
	
	void Start()
	{
		shipType = "octopus";
		// A count of zero or less makes the wave end on the next frame with nothing spawned,
		// moving straight to the next type.
		waveCounter = octopusNumber;
		// The first wave waits the long inter-wave pause, not the short release gap, before its
		// first ship appears.
		tempTimeBetweenRelease = timeBetweenWave;
	}
	
	void OnCollisionEnter(Collision collision)
	{
		// Counts every collision, whatever the other object is, and destroys that object.
		hits++;
		
		Destroy(collision.gameObject);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		//decrement the timeBetweenRelease every second
		tempTimeBetweenRelease -= Time.deltaTime;
		
		//check to see which ship type will be released first
		if (shipType == "octopus")
		{
			//check to see if the waveCounter is greater than 0, which means there are ships available this wave.
			if (waveCounter > 0)
			{
				//check to see if there is time to process released ship
				if (tempTimeBetweenRelease <= 0)
				{
					//runs the spawnOctopus method to create ships
					spawnOctopus();
					
					//reset the spawn time
					tempTimeBetweenRelease = timeBetweenRelease;
					
					//decrement the waveCounter since a ship just left
					waveCounter--;
				}
			}
			else
			{
				//there are no more available ships for this wave, so release the next ship after a long pause
				
				shipType = "frog";
				// Switching type and reloading the count happen in the same frame as the last
				// spawn check fails, so the pause starts counting from here.
				waveCounter = frogNumber;
				tempTimeBetweenRelease = timeBetweenWave;
			}
		}
		else if (shipType == "frog")
		{	
			//check to see if the waveCounter is greater than 0, which means there are ships available this wave.
			if (waveCounter > 0)
			{
				//check to see if there is time to process released ship
				if (tempTimeBetweenRelease <= 0)
				{
					//runs the spawnFrog method to create ships
					spawnFrog();
					
					//reset the spawn time
					tempTimeBetweenRelease = timeBetweenRelease;
					
					//decrement the waveCounter since a ship just left
					waveCounter--;
				}
			}
			else
			{
				//there are no more available ships for this wave, so release the next ship after a long pause
				
				shipType = "spider";
				waveCounter = spiderNumber;
				tempTimeBetweenRelease = timeBetweenWave;
			}
		}
		else if (shipType == "spider")
		{
			//check to see if the waveCounter is greater than 0, which means there are ships available this wave.
			if (waveCounter > 0)
			{
				//check to see if there is time to process released ship
				if (tempTimeBetweenRelease <= 0)
				{
					//runs the spawnSpider method to create ships
					spawnSpider();
					
					//reset the spawn time
					tempTimeBetweenRelease = timeBetweenRelease;
					
					//decrement the waveCounter since a ship just left
					waveCounter--;
				}
			}
			else
			{
				//there are no more available ships for this wave, so release the next ship after a long pause
				
				shipType = "octopus";
				waveCounter = octopusNumber;
				tempTimeBetweenRelease = timeBetweenWave;
			}
		}
	}
	
	/// <summary>
	/// Ships appear 2 units below the mothership using the prefab's own rotation, so the prefab
	/// decides their initial facing.
	/// </summary>
	void spawnOctopus()
	{
		//creates the leaving ships
		Instantiate(octopusShip, transform.position + new Vector3(0,-2,0), octopusShip.rotation);
	}
	
	void spawnFrog()
	{
		//creates the leaving ships
		Instantiate(frogShip, transform.position + new Vector3(0,-2,0), frogShip.rotation);
	}
	
	void spawnSpider()
	{
		//creates the leaving ships
		Instantiate(spiderShip, transform.position + new Vector3(0,-2,0), spiderShip.rotation);
	}
	
	void OnGUI()
	{
		GUI.Label (new Rect (150, 10, 100, 20), "Hits: " + hits);
	}
}
