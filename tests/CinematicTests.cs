/*
 * Drives each cinematic and screen-effect component in a built scene by stepping Engine in frames
 * or seconds, then checks cameras, animator flags, positions and shown objects at set points. Each
 * test first wires the component's public fields to objects from Make or Hidden, then takes its
 * first Engine step. The expected numbers depend on how long each step is, so changing a step
 * length changes the positions and field-of-view values the assertions need. Touch calls stand in
 * for the trigger contacts that end a walk.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CinematicTests : SceneTest
{
	[Fact]
	public void AswathamaWalksToHisMarkWhileTheCameraZoomsThenStartsTheDialogue()
	{
		GameObject body = Make("Aswathama");
		body.AddComponent<Animator>();
		body.AddComponent<NavMeshAgent>().speed = 1f;
		AswathamaCinematic cinematic = body.AddComponent<AswathamaCinematic>();
		cinematic.CinematicCam = Make("CinematicCam").AddComponent<Camera>();
		cinematic.Position1 = Make("Mark").transform;
		cinematic.Position1.position = new Vector3(0, 0, 40);
		cinematic.FlowChart1 = Hidden("FlowChart1");
		// One frame is enough for the animator speed to read 1.2, before the walk has carried the
		// body anywhere worth checking.
		Engine.Frames(1);
		Assert.Equal(1.2f, body.GetComponent<Animator>().speed);
		// With agent speed 1, ten seconds leave the body at z = 10 on its way to the mark at z =
		// 40, with CanWalk set. The camera's field of view reads 20 here and 25 after fifteen more
		// seconds, so the zoom is checked against elapsed time.
		Engine.Seconds(10f);
		Assert.Equal(20f, cinematic.CinematicCam.fieldOfView, 0);
		Assert.True(Flag(body, "CanWalk"));
		Assert.Equal(10f, body.transform.position.z, 0);
		Engine.Seconds(15f);
		Assert.Equal(25f, cinematic.CinematicCam.fieldOfView, 0);

		// The body is still short of the mark, at z = 25 of 40, so the trigger contact with the
		// Navigation object is what ends the walk. A second later the dialogue flowchart is
		// active, CanWalk is off and z has stayed at 25.
		Touch(body, "OnTriggerEnter", Make("Mark", "Navigation"));
		Engine.Seconds(1f);
		Assert.True(cinematic.FlowChart1.activeSelf);
		Assert.False(Flag(body, "CanWalk"));
		Assert.Equal(25f, body.transform.position.z, 0);
	}

	[Fact]
	public void Level3CinematicBringsDazbogThenHisSoldiersThenHandsTheCameraBack()
	{
		// Dazbog starts inactive and is handed over as the prefab field, so the assertions read
		// the activity of this same object.
		Lvl1Scene scene = Lvl1Scene.Build("Lvl3");
		GameObject dazbog = Enemy("Dazbog", 10f);
		Health(dazbog, 500f);
		dazbog.AddComponent<DazbogAI>().PlayerTarget = scene.Player;
		dazbog.SetActive(false);
		Level3Cinematic cinematic = Make("Cinematic").AddComponent<Level3Cinematic>();
		cinematic.DazbogPrefab = dazbog;
		cinematic.DazbogSoldierPrefab1 = Hidden("Soldier1");
		cinematic.DazbogSoldierPrefab2 = Hidden("Soldier2");
		cinematic.DazCamera = Make("DazCamera").AddComponent<Camera>();
		cinematic.DazCamera.enabled = false;
		cinematic.DazbogSpawnPoint = Make("Spawn").transform;
		cinematic.particleEffect1 = Hidden("Particle1");
		cinematic.particleEffect2 = Hidden("Particle2");
		cinematic.particleEffect3 = Hidden("Particle3");
		// Checked timeline from the first frame: the camera and particle 1 come on at once. At 1 s
		// Dazbog is active and chasing and particle 1 is off. At 3 s particles 2 and 3 are on. At
		// 4 s both soldiers are on and particle 2 is off. At 5 s the camera is off again.
		Engine.Frames(1);
		Assert.True(cinematic.DazCamera.enabled);
		Assert.True(cinematic.particleEffect1.activeSelf);
		Engine.Seconds(1f);
		Assert.True(dazbog.activeSelf);
		Assert.True(dazbog.GetComponent<DazbogAI>().CanChase);
		Assert.False(cinematic.particleEffect1.activeSelf);
		Engine.Seconds(2f);
		Assert.True(cinematic.particleEffect2.activeSelf && cinematic.particleEffect3.activeSelf);
		Engine.Seconds(1f);
		Assert.True(cinematic.DazbogSoldierPrefab1.activeSelf && cinematic.DazbogSoldierPrefab2.activeSelf);
		Assert.False(cinematic.particleEffect2.activeSelf);
		Engine.Seconds(1f);
		Assert.False(cinematic.DazCamera.enabled);

		// A soldier switched off after the cinematic must be active again two seconds later.
		cinematic.DazbogSoldierPrefab1.SetActive(false);
		Engine.Seconds(2f);
		Assert.True(cinematic.DazbogSoldierPrefab1.activeSelf);
	}

	[Fact]
	public void ZahaksFirstCinematicWalksHimInAndStartsTheFight()
	{
		// Reina and four Enemy2AI soldiers start with navigation off. Together with the blocked
		// movement below, they are what the trigger at Position2 must release in one call.
		Lvl1Scene scene = Lvl1Scene.Build("Lvl4");
		GameObject reina = Enemy("Enemy", 30f);
		Health(reina);
		reina.AddComponent<ReinaAI>().PlayerTarget = scene.Player;
		var enemies = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			enemies[i] = Enemy("Enemy", 30f);
			Health(enemies[i]);
			Enemy2AI ai = enemies[i].AddComponent<Enemy2AI>();
			ai.Anim = enemies[i].GetComponent<Animator>();
			ai.Target = scene.Player;
			ai.CanNav = false;
		}
		GameObject zahak = Make("Zahak");
		zahak.AddComponent<Animator>();
		zahak.AddComponent<NavMeshAgent>().speed = 1f;
		ZahakCinematicLevel_1 cinematic = zahak.AddComponent<ZahakCinematicLevel_1>();
		cinematic.TargetPlayer = scene.Player;
		cinematic.Reina = reina;
		cinematic.Enemy = enemies;
		cinematic.barrier3 = Hidden("Barrier3");
		cinematic.ZakCam = Make("ZakCam");
		cinematic.ZakCam.AddComponent<Camera>();
		cinematic.Position1 = Make("Position1").transform;
		cinematic.Position1.position = new Vector3(0, 0, 20);
		cinematic.Position2 = Make("Position2").transform;
		// IsBlocking on the player's movement has to be cleared by the final trigger.
		scene.Movement.IsBlocking = true;
		// After one frame Zahak stands at z = 20, the Position1 mark. With agent speed 1 he is at
		// z = 14 six seconds later, which is 6 units covered, while the ZakCam field of view has
		// closed to 5.
		Engine.Frames(1);
		Assert.Equal(20f, zahak.transform.position.z, 1);
		Engine.Seconds(6f);
		Assert.Equal(5f, cinematic.ZakCam.GetComponent<Camera>().fieldOfView, 1);
		Assert.Equal(14f, zahak.transform.position.z, 1);
		// By about 12.1 seconds in, the ZakCam object is switched off.
		Engine.Seconds(6.1f);
		Assert.False(cinematic.ZakCam.activeSelf);

		// Reaching Position2 ends the cinematic within the Touch call itself, with no frame
		// stepped. Controls are unblocked, every soldier is marked as having attacked, Reina
		// chases, the third barrier is up and Zahak's agent is disabled.
		Touch(zahak, "OnTriggerEnter", Make("Mark", "Position2"));
		Assert.False(scene.Movement.IsBlocking);
		Assert.All(enemies, e => Assert.True(e.GetComponent<Enemy2AI>().HasAttacked));
		Assert.True(reina.GetComponent<ReinaAI>().CanChase);
		Assert.True(cinematic.barrier3.activeSelf);
		Assert.False(zahak.GetComponent<NavMeshAgent>().enabled);
	}

	[Fact]
	public void ZahaksSecondCinematicSwapsThePlayerForEffectsThenOpensTheTransition()
	{
		GameObject zahak = Make("Zahak");
		zahak.AddComponent<Animator>();
		ZahakCinematicLevel_2 cinematic = zahak.AddComponent<ZahakCinematicLevel_2>();
		cinematic.Dis1 = Make("Dis1");
		cinematic.Dis2 = Make("Dis2");
		cinematic.Dis3 = Make("Dis3");
		cinematic.Cam2 = Hidden("Cam2");
		cinematic.Particle1 = Hidden("Particle1");
		cinematic.Particle2 = Hidden("Particle2");
		cinematic.TransitionWindow = Hidden("Transition");
		cinematic.PlayerPos = Make("PlayerPos").transform;
		cinematic.PlayerPos.position = new Vector3(4, 0, 4);
		cinematic.PlayerPrefab = Engine.Prefab("KatyaDouble");
		cinematic.PlayerPrefab.tag = "Player";
		// In the first frame the three Dis objects are hidden, Cam2 is shown, CanAttack2 is set
		// and a double is spawned from the prefab at PlayerPos (4, 0, 4). The tag lookup finds
		// that double because the prefab was tagged Player.
		Engine.Frames(1);
		Assert.False(cinematic.Dis1.activeSelf || cinematic.Dis2.activeSelf || cinematic.Dis3.activeSelf);
		Assert.True(cinematic.Cam2.activeSelf);
		GameObject double_ = GameObject.FindGameObjectWithTag("Player");
		Assert.Equal(new Vector3(4, 0, 4), double_.transform.position);
		Assert.True(Flag(zahak, "CanAttack2"));
		// The check runs just past one second for Particle1. At two seconds Particle2 is on and
		// the double is hidden, and the transition window stays off until about eight seconds.
		Engine.Seconds(1.01f);
		Assert.True(cinematic.Particle1.activeSelf);
		Engine.Seconds(1f);
		Assert.True(cinematic.Particle2.activeSelf);
		Assert.False(double_.activeSelf);
		Assert.False(cinematic.TransitionWindow.activeSelf);
		Engine.Seconds(6f);
		Assert.True(cinematic.TransitionWindow.activeSelf);
	}

	[Fact]
	public void ZahaksWalkScriptParksHimAndSteersHimToHisMark()
	{
		GameObject zahak = Make("Zahak");
		zahak.AddComponent<Animator>();
		zahak.AddComponent<NavMeshAgent>().speed = 2f;
		ZahakCinematicScript script = Make("Walk").AddComponent<ZahakCinematicScript>();
		script.Zahak = zahak;
		script.Position1 = Make("Position1").transform;
		script.Position1.position = new Vector3(10, 0, 0);
		script.Position2 = Make("Position2").transform;
		// With agent speed 2, one frame plus two seconds must leave Zahak at x = 6 with CanWalk
		// set, on his way to the mark at x = 10.
		Engine.Frames(1);
		Engine.Seconds(2f);
		Assert.True(Flag(zahak, "CanWalk"));
		Assert.Equal(6f, zahak.transform.position.x, 0);
	}

	[Fact]
	public void WhiteFlashRampsItsAlphaUpThenDown()
	{
		Image image = Make("Flash").AddComponent<Image>();
		image.color = new Color(1, 1, 1, 0);
		WhiteFlashScript flash = image.gameObject.AddComponent<WhiteFlashScript>();
		// The alpha values here run well past 1. Alpha reads 30 at three seconds while Flash is
		// on. Once Flash has turned off, alpha falls by 50 over the next five seconds.
		Engine.Seconds(3f);
		Assert.True(flash.Flash);
		Assert.Equal(30f, image.color.a, 0);
		Engine.Seconds(3.2f);
		Assert.False(flash.Flash);
		float peak = image.color.a;
		Engine.Seconds(5f);
		Assert.Equal(peak - 50f, image.color.a, 0);
	}

	[Fact]
	public void HealthBarsFaceTheMainCamera()
	{
		GameObject camera = Make("Camera", "MainCamera");
		camera.AddComponent<Camera>();
		// The camera sits at z = -10 and the bar at the origin, so facing the camera means a
		// forward of (0, 0, -1).
		camera.transform.position = new Vector3(0, 0, -10);
		GameObject bar = Make("Bar");
		bar.AddComponent<healthBarlooking>();
		Engine.Frames(1);
		Assert.Equal(new Vector3(0, 0, -1), bar.transform.forward);
	}
}
