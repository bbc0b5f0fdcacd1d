using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test loads the example's lvl1 and plays its frames through the stand-in, as the example does.
public class GameTests
{
	public GameTests()
	{
		// Frame clears held but not axes, so axes are cleared here; Load's LoadLevel kills every
		// object left from the previous test.
		Input.axes.Clear();
		AudioListener.pause = false;
		Engine.quitting = false;
		Time.time = 0;
		Program.Load();
	}

	/// <summary>
	/// Input.last is copied from held at the end of each Step. A name held in two frames in a row
	/// is Down only in the first, which is why the tests put an empty Frame() between two Fire2
	/// presses.
	/// </summary>
	static void Frame(params string[] held)
	{
		Input.held.Clear();
		Input.held.UnionWith(held);
		Engine.Step();
	}

	// runs frames until TargetLock's list, made on its Start, holds that many ships
	static List<Transform> Ships(int count)
	{
		Frame();
		List<Transform> ships = GameObject.Find("TargetLock").GetComponent<Target_System>().enemyTransforms;
		// The 100-frame cap stops the loop if the count never comes. The live list is returned, so
		// later removals show in it, as the count of 2 in the health test does.
		for (int i = 0; i < 100 && ships.Count < count; i++)
			Frame();
		return ships;
	}

	static List<string> Released(int frames)
	{
		List<string> names = new List<string>();
		for (int i = 0; i < frames; i++)
		{
			GameObject[] before = Engine.scene.ToArray();
			Frame();
			// Except against the snapshot leaves only objects that joined during that one frame.
			names.AddRange(Engine.scene.Except(before).Select(g => g.name));
		}
		return names;
	}

	[Fact]
	public void MothershipReleasesOctopusesThenFrogsThenSpidersAfterTheWavePause()
	{
		// At deltaTime 0.1, nine frames cover 0.9 s, under the example's timeBetweenWave of 1.
		Assert.Empty(Released(9));
		GameObject first = Ships(1)[0].gameObject;
		Assert.Equal("Octopus(Clone)", first.name);
		// Subtracting one frame's movement, velocity (0,0,-1) times 0.1, gives the release point
		// of (0,8,20), 2 below the Mothership's (0,10,20).
		Assert.Equal(new Vector3(0, 8, 20), first.transform.position - first.GetComponent<Rigidbody>().velocity * Time.deltaTime);
		Assert.Equal(new[] { "Octopus(Clone)", "Frog(Clone)", "Spider(Clone)", "Octopus(Clone)" }, Released(50).Take(4));
	}

	[Fact]
	public void AZeroCountSkipsThatWave()
	{
		GameObject.Find("Mothership").GetComponent<Mothership_Behaviour>().frogNumber = 0;
		Assert.Equal(new[] { "Octopus(Clone)", "Octopus(Clone)", "Spider(Clone)" }, Released(40).Take(3));
	}

	[Fact]
	public void MothershipCountsHitsAndDestroysWhatHitIt()
	{
		Engine.Touch(GameObject.Find("Mothership"), GameObject.Find("Probe"));
		Frame();
		// Find returns null once the Probe has left the scene, and the bool operator makes null
		// false.
		Assert.False(GameObject.Find("Probe"));
		Assert.Contains("Hits: 1", Engine.screen);
	}

	[Fact]
	public void PlatformMovesByTheAxesAndRisesOnSpace()
	{
		Transform platform = GameObject.Find("Platform").transform;
		Input.axes["Horizontal"] = 1;
		Input.axes["Vertical"] = -0.5f;
		Frame("space");
		Input.axes.Clear();
		Assert.Equal(new Vector3(0.25f, 0, -0.125f), platform.position);
		Frame();
		// The first frame leaves y at 0 because Step moves bodies before Update adds the force to
		// velocity. The rise shows only in the next frame.
		Assert.True(platform.position.y > 0);
	}

	[Fact]
	public void Fire1LaunchesAPelletAboveThePlatformAlongItsForward()
	{
		Frame("Fire1");
		GameObject pellet = GameObject.Find("Pellet(Clone)");
		Assert.Equal(new Vector3(0, 1, 0), pellet.transform.position);
		// The pellet is made during Update, after that frame's movement step, so it still sits
		// exactly at its spawn point.
		Assert.Equal(new Vector3(0, 0, 10), pellet.GetComponent<Rigidbody>().velocity);
		Assert.Contains("Pellets: 1", Engine.screen);
	}

	[Fact]
	public void NothingFiresWhileTargetingIsOn()
	{
		Frame("t");
		Frame("Fire1");
		Assert.False(GameObject.Find("Pellet(Clone)"));
		Assert.Contains("Pellets: 0", Engine.screen);
	}

	[Fact]
	public void HudButtonsRestartExitAndMute()
	{
		GameObject platform = GameObject.Find("Platform");
		Ships(1);
		Frame("Fire1");
		Frame("Restart!");
		// Restart reloads the level, which builds a new Platform and kills the pellet.
		Assert.NotSame(platform, GameObject.Find("Platform"));
		Assert.False(GameObject.Find("Pellet(Clone)"));
		Frame("Mute");
		Assert.True(AudioListener.pause);
		Frame("Mute");
		Assert.False(AudioListener.pause);
		Frame("Exit!");
		Assert.True(Engine.quitting);
	}

	[Fact]
	public void Fire2LocksOntoEachShipInTurnAndTargetLockParksWhenOff()
	{
		List<Transform> ships = Ships(2);
		Transform targetLock = GameObject.Find("TargetLock").transform;
		Frame("t");
		Frame("Fire2");
		Assert.Equal(ships[0].position, targetLock.position);
		Frame();
		Frame("Fire2");
		Assert.Equal(ships[1].position, targetLock.position);
		Assert.NotEqual(ships[0].position, targetLock.position);
		Frame("t");
		Assert.Equal(new Vector3(0, -2, 0), targetLock.position);
	}

	[Fact]
	public void Fire2WithNoShipsLocksNothing()
	{
		Frame("t");
		Frame("Fire2");
		Assert.True(GameObject.Find("TargetLock").GetComponent<Target_System>().trackingOn);
		Assert.Equal(new Vector3(0, -2, 0), GameObject.Find("TargetLock").transform.position);
	}

	[Fact]
	public void LockMovesOnWhenItsShipDiesAndTrackingEndsWhenNoneIsLeft()
	{
		Transform[] ships = Ships(2).ToArray();
		// The Mothership leaves the scene at the end of the next frame, after which it no longer
		// gets Update.
		UnityEngine.Object.Destroy(GameObject.Find("Mothership"));
		Target_System targeting = GameObject.Find("TargetLock").GetComponent<Target_System>();
		Frame("t");
		Frame("Fire2");
		Engine.Touch(ships[0].gameObject, GameObject.Find("Limit"));
		Frame();
		Frame();
		Frame();
		Assert.Equal(ships[1].position, targeting.transform.position);
		Engine.Touch(ships[1].gameObject, GameObject.Find("Limit"));
		Frame();
		Frame();
		Assert.False(targeting.trackingOn);
		Frame();
		Assert.Equal(new Vector3(0, -2, 0), targeting.transform.position);
	}

	[Fact]
	public void ShipCountsEveryHitDestroysPelletsAndDiesAtMaxHealth()
	{
		List<Transform> ships = Ships(3);
		GameObject frog = ships[2].gameObject;
		Engine.Touch(frog, GameObject.Find("Probe"));
		Frame("Fire1");
		Assert.True(frog);
		Assert.True(GameObject.Find("Probe"));
		GameObject pellet = GameObject.Find("Pellet(Clone)");
		Engine.Touch(frog, pellet);
		Frame();
		Assert.False(pellet);
		Assert.False(frog);
		Assert.Equal(2, ships.Count);
	}

	[Fact]
	public void SphereShrinksAndSoundsWhenAShipOrAPelletHitsIt()
	{
		GameObject sphere = GameObject.Find("Sphere");
		GameObject ship = Ships(1)[0].gameObject;
		Frame("Fire1");
		GameObject pellet = GameObject.Find("Pellet(Clone)");
		StringWriter output = new StringWriter();
		// Console is redirected to count the lines AudioSource.Play writes: the ship and the
		// pellet each sound once, and the Probe does not.
		Console.SetOut(output);
		Engine.Touch(sphere, ship);
		Engine.Touch(sphere, pellet);
		Engine.Touch(sphere, GameObject.Find("Probe"));
		Frame();
		// 2 * (1 - 0.1 - 0.05) = 1.7, compared to 5 decimal places.
		Assert.Equal(2 * (1 - 0.1f - 0.05f), sphere.transform.localScale.y, 5);
		Assert.False(ship);
		Assert.False(pellet);
		Assert.True(GameObject.Find("Probe"));
		Assert.Equal(2, output.ToString().Split("Sphere plays its sound").Length - 1);
	}

	[Fact]
	public void LimitDestroysThePlatform()
	{
		Engine.Touch(GameObject.Find("Limit"), GameObject.Find("Platform"));
		Frame();
		Assert.False(GameObject.Find("Platform"));
	}

	[Fact]
	public void ProbeColourGoesToColorEndAndBack()
	{
		Material probe = GameObject.Find("Probe").GetComponent<Renderer>().material;
		Frame();
		Assert.Equal(Color.red, probe.color);
		for (int i = 0; i < 10; i++)
			Frame();
		// Each block of ten frames is 1 s of Time.time at deltaTime 0.1.
		Assert.Equal(0, probe.color.r, 4);
		for (int i = 0; i < 10; i++)
			Frame();
		Assert.Equal(1, probe.color.r, 4);
	}
}
