// The example does the engine's part on the stand-in of stubs/UnityEngine: it loads lvl1 and plays it,
// one line of standard input a frame, and prints the screen after each line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Registers lvl1 and loads it, as the engine does at start; "Restart!" loads it again.
	/// </summary>
	public static void Load()
	{
		Engine.levels["lvl1"] = Lvl1;
		Application.LoadLevel("lvl1");
	}

	// the scene's values are not known: these are the example's own
	static void Lvl1()
	{
		new GameObject("TargetLock").AddComponent<Target_System>().transform.position = new Vector3(0, -2, 0);

		GameObject platform = new GameObject("Platform");
		platform.AddComponent<Rigidbody>();
		platform_movement movement = platform.AddComponent<platform_movement>();
		movement.sideRate = 4;
		movement.ascendForce = 20;
		movement.initialVelocity = 10;
		movement.pelletPrefab = Prefab("Pellet", "pellet").AddComponent<Rigidbody>();

		GameObject mothership = new GameObject("Mothership");
		mothership.transform.position = new Vector3(0, 10, 20);
		Mothership_Behaviour waves = mothership.AddComponent<Mothership_Behaviour>();
		waves.octopusShip = Ship("Octopus", 1);
		waves.frogShip = Ship("Frog", 2);
		waves.spiderShip = Ship("Spider", 3);
		waves.octopusNumber = 2;
		waves.frogNumber = 1;
		waves.spiderNumber = 1;
		waves.timeBetweenRelease = 0.3f;
		waves.timeBetweenWave = 1;

		GameObject sphere = new GameObject("Sphere");
		sphere.transform.position = new Vector3(0, 0, 10);
		sphere.transform.localScale = new Vector3(2, 2, 2);
		sphere_Behaviour shrinking = sphere.AddComponent<sphere_Behaviour>();
		shrinking.hitByShip = 0.1f;
		shrinking.hitByPellet = 0.05f;
		sphere.AddComponent<AudioSource>();

		new GameObject("Limit").AddComponent<Limit_Behaviour>().transform.position = new Vector3(0, -10, 0);

		GameObject probe = new GameObject("Probe");
		probe.AddComponent<probeScript>();
		probe.AddComponent<Renderer>();
	}

	// a prefab is kept out of the scene, so its scripts never run; Instantiate puts copies in
	static GameObject Prefab(string name, string tag)
	{
		GameObject prefab = new GameObject(name);
		prefab.tag = tag;
		Engine.scene.Remove(prefab);
		return prefab;
	}

	static Transform Ship(string name, int maxHealth)
	{
		GameObject ship = Prefab(name, "enemyShip");
		ship.AddComponent<ships_Behaviour>().maxHealth = maxHealth;
		ship.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, -1);
		return ship.transform;
	}

	// A line holds the keys, buttons and GUI buttons held for a frame, and Axis=value words;
	// "hit A B" makes A and B touch in a frame; a lone number N runs N frames with nothing held.
	static void Main()
	{
		Load();
		string line;
		while (!Engine.quitting && (line = Console.ReadLine()) != null)
		{
			Input.held.Clear();
			Input.axes.Clear();
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			int frames;
			if (words.Length == 1 && int.TryParse(words[0], out frames))
				words = new string[0];
			else
				frames = 1;
			if (words.Length == 3 && words[0] == "hit")
				Engine.Touch(GameObject.Find(words[1]), GameObject.Find(words[2]));
			else
				foreach (string word in words)
				{
					string[] axis = word.Split('=');
					if (axis.Length == 2)
						Input.axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
					else
						Input.held.Add(word);
				}
			for (int i = 0; i < frames; i++)
				Engine.Step();

			Console.WriteLine(string.Join("  ", Engine.screen));
			foreach (GameObject go in Engine.scene)
			{
				Renderer shown = go.GetComponent<Renderer>();
				Console.WriteLine("  " + go.name + " at " + go.transform.position + " scale " + go.transform.localScale + (shown ? " colour " + shown.material.color : ""));
			}
		}
	}
}
