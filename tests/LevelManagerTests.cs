/*
 * Checks each level's game manager. It covers barriers that drop as enemy counts fall to set
 * values, the cinematics and portals that follow, pausing through Time.timeScale, and the scene
 * loads at a level's end. Side places three soldiers of one tag in a row, and Kill applies one
 * power attack, which the tests treat as a death. Tagged makes numbered objects with one tag.
 * Remove destroys a range of them and steps three frames so the manager sees the new count. In
 * level 1, whichever side first loses two soldiers decides the hero.
 */
using UnityEngine;
using Xunit;

public class LevelManagerTests : SceneTest
{
	static SoldierAI[] Side(Lvl1Scene scene, string tag, float z)
	{
		var soldiers = new SoldierAI[3];
		for (int i = 0; i < 3; i++)
			soldiers[i] = scene.Soldier(tag, new Vector3(20 + 5 * i, 0, z));
		return soldiers;
	}

	static void Kill(SoldierAI soldier)
	{
		soldier.GetComponent<EnemyHealth>().DamageTakenFromPowAttack();
	}

	[Fact]
	public void Level1SideThatLosesTwoFirstDecidesTheHeroAndTheOtherSideIsRemovedAfterTheTalk()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		SoldierAI[] good = Side(scene, "GoodEnemy", 10);
		SoldierAI[] bad = Side(scene, "BadEnemy", -10);
		Engine.Frames(1);
		// Before any kill the manager counts three good soldiers and HeroType is empty.
		Assert.Equal(3, scene.Manager.CountGoodEnemy);
		Assert.Equal("", scene.Manager.HeroType);

		// Two bad deaths give a Good Hero and a Bad villain within 3.1 seconds. Both barriers
		// drop, flowchart 2_1 plays rather than 2_2, the player controller is off, and the first
		// good soldier's first child is shown.
		Kill(bad[0]);
		Kill(bad[1]);
		Engine.Seconds(3.1f);
		Assert.Equal("Good Hero", scene.Manager.HeroType);
		Assert.Equal("Bad", scene.Manager.VillainType);
		Assert.False(scene.Barrier1.activeSelf);
		Assert.False(scene.Barrier2.activeSelf);
		Assert.True(scene.FlowChart2_1.gameObject.activeSelf);
		Assert.False(scene.FlowChart2_2.gameObject.activeSelf);
		Assert.False(scene.PlayerController.activeSelf);
		Assert.True(good[0].transform.GetChild(0).gameObject.activeSelf);
		// KatiyaEncountred must not move the soldier during the talk, so its position a second
		// later is unchanged.
		Vector3 frozen = good[0].transform.position;
		good[0].KatiyaEncountred = true;
		Engine.Seconds(1f);
		Assert.Equal(frozen, good[0].transform.position);
		// Later deaths on the hero's side do not change the choice.
		Kill(good[1]);
		Kill(good[2]);
		Engine.Seconds(3.1f);
		Assert.Equal("Good Hero", scene.Manager.HeroType);
		Assert.False(scene.FlowChart2_2.gameObject.activeSelf);

		// Flow2Ended on flowchart 2_1 gives the controls back within one frame. A little over a
		// second later all three good soldiers are gone and the remaining bad soldier is still
		// there.
		scene.FlowChart2_1.SetBooleanVariable("Flow2Ended", true);
		Engine.Frames(1);
		Assert.True(scene.PlayerController.activeSelf);
		Engine.Seconds(1.05f);
		Assert.True(good[0] == null && good[1] == null && good[2] == null);
		Assert.True(bad[2] != null);
	}

	[Fact]
	public void Level1LosingTwoGoodSoldiersFirstMakesABadHero()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		SoldierAI[] good = Side(scene, "GoodEnemy", 10);
		SoldierAI[] bad = Side(scene, "BadEnemy", -10);
		Engine.Frames(1);
		Kill(good[0]);
		Engine.Seconds(3.1f);
		// One good death is not enough: HeroType stays empty and Barrier1 stays up until a second
		// good death.
		Assert.Equal("", scene.Manager.HeroType);
		Assert.True(scene.Barrier1.activeSelf);
		Kill(good[2]);
		Engine.Seconds(3.1f);
		Assert.Equal("Bad Hero", scene.Manager.HeroType);
		Assert.True(scene.FlowChart2_2.gameObject.activeSelf);
		Assert.True(bad[1].transform.GetChild(0).gameObject.activeSelf);
		// Here the bad side is removed and a good soldier remains.
		scene.FlowChart2_2.SetBooleanVariable("Flow2Ended", true);
		Engine.Seconds(1.1f);
		Assert.True(bad[0] == null && bad[1] == null && bad[2] == null);
		Assert.True(good[1] != null);
	}

	[Fact]
	public void Level1BarriersFollowBiluAndFlinPauseStopsTimeAndTheEndLoadsScene6()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		GameObject bilu = Make("Bilu", "Bilu");
		GameObject flin = Make("Flin", "Flin");
		scene.FlinsBarrier.SetActive(false);
		// With Bilu present the stage barrier stays up. An active Flin raises its barrier even
		// after it was switched off. Hiding Flin drops that barrier, and destroying Bilu drops the
		// stage barrier two frames later.
		Engine.Frames(1);
		Assert.True(scene.StageBarrier.activeSelf);
		Assert.True(scene.FlinsBarrier.activeSelf);
		flin.SetActive(false);
		Engine.Frames(1);
		Assert.False(scene.FlinsBarrier.activeSelf);
		flin.SetActive(true);
		Object.Destroy(bilu);
		Engine.Frames(2);
		Assert.True(scene.FlinsBarrier.activeSelf);
		Assert.False(scene.StageBarrier.activeSelf);

		// Pausing sets the time scale to 0, and Time.time stays fixed across five frames.
		// Unpausing restores a scale of 1.
		scene.Buttons.OnPauseMenu();
		Engine.Frames(1);
		Assert.Equal(0f, Time.timeScale);
		float time = Time.time;
		Engine.Frames(5);
		Assert.Equal(time, Time.time);
		scene.Buttons.OffPauseMenu();
		Engine.Frames(1);
		Assert.Equal(1f, Time.timeScale);

		Assert.Null(Application.levelRequested);
		// GameEnded on flowchart 5 requests scene 6 on the next frame.
		scene.FlowChart5.SetBooleanVariable("GameEnded", true);
		Engine.Frames(1);
		Assert.Equal(6, Application.levelRequested);
	}

	static GameObject[] Tagged(string tag, int count)
	{
		var objects = new GameObject[count];
		for (int i = 0; i < count; i++)
			objects[i] = Make(tag + i, tag);
		return objects;
	}

	static void Remove(GameObject[] objects, int from, int to)
	{
		for (int i = from; i < to; i++)
			Object.Destroy(objects[i]);
		// The managers test the count that they found in the frame before.
		Engine.Frames(3);
	}

	[Fact]
	public void Level2BarriersFallAtTheirCountsAndDazbogsCinematicStarts()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl2");
		GMlevel2 manager = Make("GM2").AddComponent<GMlevel2>();
		manager.ButtonScriptGameobject = scene.Buttons.gameObject;
		manager.Flowchart2 = Make("Flowchart2").AddComponent<Fungus.Flowchart>();
		manager.Barrier1 = Make("B1");
		manager.Barrier2 = Make("B2");
		manager.Barrier3 = Make("B3");
		manager.Barrier4 = Make("B4");
		manager.StageBarrier = Make("Stage");
		manager.DazbogCamera = Make("DazbogCamera");
		manager.KatCamera = Make("KatCamera");
		manager.KatCamera.SetActive(false);
		manager.Transitionscreen = Make("Transition");
		manager.Transitionscreen.SetActive(false);
		manager.Dazbog = Make("Dazbog", "Dazbog");
		manager.Dazbog.AddComponent<Animator>();
		DazbogCinematioc cinematic = manager.Dazbog.AddComponent<DazbogCinematioc>();
		cinematic.DazbogCamera = manager.DazbogCamera;
		cinematic.DazbogCamera.SetActive(false);
		cinematic.ppeff = Make("PostEffect");
		cinematic.ppeff.SetActive(false);
		// 29 soldiers, one Vulkan and one Geopardo. 28 soldiers left drops Barrier1 and raises
		// Barrier2, and 21 left drops Barrier2. Barrier3 is down after the Vulkan goes. Barrier4
		// is still up with 8 soldiers left and drops after the Geopardo goes. No soldiers left
		// starts Dazbog's cinematic.
		GameObject[] soldiers = Tagged("EnemyLevel2", 29);
		GameObject[] vulkans = Tagged("Vulkan", 1);
		GameObject[] geopardos = Tagged("Geopardo", 1);
		Engine.Frames(1);
		Assert.True(manager.Barrier1.activeSelf);
		Assert.True(manager.StageBarrier.activeSelf);

		Remove(soldiers, 0, 1);
		Assert.False(manager.Barrier1.activeSelf);
		Assert.True(manager.Barrier2.activeSelf);
		Remove(soldiers, 1, 8);
		Assert.False(manager.Barrier2.activeSelf);
		Remove(vulkans, 0, 1);
		Assert.False(manager.Barrier3.activeSelf);
		Remove(soldiers, 8, 21);
		Assert.True(manager.Barrier4.activeSelf);
		Remove(geopardos, 0, 1);
		Assert.False(manager.Barrier4.activeSelf);

		// With every soldier gone, the Dazbog camera, CanAttack2 and the post effect come on.
		// About four seconds later Dazbog is destroyed and the stage barrier is down, and a second
		// after that the cameras swap back.
		Remove(soldiers, 21, 29);
		Assert.True(manager.DazbogCamera.activeSelf);
		Assert.True(manager.Dazbog.GetComponent<Animator>().GetBool("CanAttack2"));
		Assert.True(cinematic.ppeff.activeSelf);
		Engine.Seconds(4.1f);
		Assert.True(manager.Dazbog == null);
		Assert.False(manager.StageBarrier.activeSelf);
		Engine.Seconds(1f);
		Assert.False(manager.DazbogCamera.activeSelf);
		Assert.True(manager.KatCamera.activeSelf);
		// The cinematic ran once, so no later camera reset follows.
		manager.KatCamera.SetActive(false);
		Engine.Seconds(1f);
		Assert.False(manager.KatCamera.activeSelf);

		// With FlowChart2Ended set, the pause call also shows the transition screen, and time
		// stops.
		manager.Flowchart2.SetBooleanVariable("FlowChart2Ended", true);
		scene.Buttons.OnPauseMenu();
		Engine.Frames(1);
		Assert.True(manager.Transitionscreen.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void Level3OpensThePortalOnlyOnceDazbogAndHisSoldiersAreGone()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl3");
		GMlv3 manager = Make("GM3").AddComponent<GMlv3>();
		manager.ButtonScriptsGameobject = scene.Buttons.gameObject;
		manager.Barrier1 = Make("B1");
		manager.Barrier2 = Make("B2");
		manager.NextLevelPortal = Make("Portal");
		manager.NextLevelPortal.SetActive(false);
		manager.DazCamera = Make("DazCamera");
		manager.DazCamera.SetActive(false);
		manager.Cinematics = Make("Cinematics");
		manager.Cinematics.SetActive(false);
		GameObject dazbog = Make("Dazbog", "Dazbog");
		manager.DazHealth = dazbog;
		EnemyHealth health = Health(dazbog, 500f);
		// Four soldier waves start hidden, and hits on Dazbog's 500 health decide which wave is
		// live. After two hits wave 3 is off. A third hit shows wave 4 but not wave 5. Wave 6
		// stays off after six hits and shows after the seventh.
		GameObject[] waves = { Make("S3"), Make("S4"), Make("S5"), Make("S6") };
		foreach (GameObject soldier in waves)
			soldier.SetActive(false);
		manager.SoldierPrefab3 = waves[0];
		manager.SoldierPrefab4 = waves[1];
		manager.SoldierPrefab5 = waves[2];
		manager.SoldierPrefab6 = waves[3];
		GameObject[] soldiers = Tagged("Enemy", 7);
		Engine.Frames(2);
		Assert.True(manager.Barrier1.activeSelf);
		Assert.False(manager.NextLevelPortal.activeSelf);

		// Of 7 Enemy-tagged soldiers, 6 left drops Barrier1 and 4 left drops Barrier2.
		Remove(soldiers, 0, 1);
		Assert.False(manager.Barrier1.activeSelf);
		Remove(soldiers, 1, 3);
		Assert.False(manager.Barrier2.activeSelf);
		health.DamageTaken();
		health.DamageTaken();
		Engine.Frames(1);
		Assert.False(waves[0].activeSelf);
		health.DamageTaken();
		Engine.Frames(1);
		Assert.True(waves[1].activeSelf);
		Assert.False(waves[2].activeSelf);
		health.DamageTaken();
		health.DamageTaken();
		health.DamageTaken();
		Engine.Frames(1);
		Assert.False(waves[3].activeSelf);
		health.DamageTaken();
		Engine.Frames(1);
		Assert.True(waves[3].activeSelf);

		// With no soldiers left, the cinematic and its camera come on and Barrier2 is up again.
		// The portal waits until Dazbog is destroyed.
		Remove(soldiers, 3, 7);
		Assert.True(manager.Cinematics.activeSelf);
		Assert.True(manager.DazCamera.activeSelf);
		Assert.True(manager.Barrier2.activeSelf);
		Assert.False(manager.NextLevelPortal.activeSelf);
		Object.Destroy(dazbog);
		Engine.Frames(2);
		Assert.True(manager.NextLevelPortal.activeSelf);
	}

	[Fact]
	public void Level4BarriersFallAndZahaksSecondCinematicStartsWhenAllAreDown()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl4");
		GMlv4 manager = Make("GM4").AddComponent<GMlv4>();
		manager.ButtonScriptsGameobject = scene.Buttons.gameObject;
		manager.Barrier1 = Make("B1");
		manager.Barrier2 = Make("B2");
		manager.ZakCam2 = Make("ZakCam2");
		manager.ZakCam2.SetActive(false);
		manager.Zahak = Make("Zahak");
		manager.Zahak.AddComponent<Animator>();
		ZahakCinematicLevel_2 cinematic = manager.Zahak.AddComponent<ZahakCinematicLevel_2>();
		cinematic.enabled = false;
		foreach (string name in new[] { "Dis1", "Dis2", "Dis3", "Cam2", "Particle1", "Particle2", "TransitionWindow" })
			Engine.Set(cinematic, name, Make(name));
		cinematic.PlayerPos = Make("PlayerPos").transform;
		cinematic.PlayerPrefab = Engine.Prefab("KatyaDouble");
		// Of 15 soldiers, 14 left drops Barrier1. Barrier2 is up with 6 left and drops at 5.
		// ZakCam2 stays off at 5 and turns on at 0, along with enabling the second cinematic.
		GameObject[] soldiers = Tagged("Enemy", 15);
		Engine.Frames(2);
		Assert.True(manager.Barrier1.activeSelf);
		Remove(soldiers, 0, 1);
		Assert.False(manager.Barrier1.activeSelf);
		Remove(soldiers, 1, 9);
		Assert.True(manager.Barrier2.activeSelf);
		Remove(soldiers, 9, 10);
		Assert.False(manager.Barrier2.activeSelf);
		Assert.False(manager.ZakCam2.activeSelf);
		Remove(soldiers, 10, 15);
		Assert.True(manager.ZakCam2.activeSelf);
		Assert.True(cinematic.enabled);
	}

	[Fact]
	public void Level5And6BarriersFallAtTheirThresholdsAndLevel6OpensThePortalAt32Kills()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl5");
		GMLevel5 level5 = Make("GM5").AddComponent<GMLevel5>();
		level5.ButtonScriptsGameobject = scene.Buttons.gameObject;
		level5.Barrier1 = Make("B1");
		level5.Barrier2 = Make("B2");
		// 9 of 10 left drops Barrier1 and raises Barrier2, which drops once all 10 are gone.
		GameObject[] soldiers = Tagged("Enemy", 10);
		Engine.Frames(2);
		Assert.True(level5.Barrier1.activeSelf);
		Remove(soldiers, 0, 1);
		Assert.False(level5.Barrier1.activeSelf);
		Assert.True(level5.Barrier2.activeSelf);
		Remove(soldiers, 1, 10);
		Assert.False(level5.Barrier2.activeSelf);

		Engine.Reset();
		scene = Lvl1Scene.Build("Lvl6");
		GameObject guena = Enemy("Guena", 50f);
		guena.AddComponent<GuenaAI>().targetPlayer = scene.Player;
		Health(guena);
		Engine.Set(scene.Movement, "GuenaRef", guena);
		GMLevel6 level6 = Make("GM6").AddComponent<GMLevel6>();
		level6.ButtonScriptGameObject = scene.Buttons.gameObject;
		level6.Barrier1 = Make("B1");
		level6.Barrier2 = Make("B2");
		level6.Barrier3 = Make("B3");
		level6.NextLevelPortal = Make("Portal");
		level6.NextLevelPortal.SetActive(false);
		Engine.Frames(1);
		(int kills, GameObject opened)[] steps = { (4, level6.Barrier1), (22, level6.Barrier2), (31, level6.Barrier3) };
		foreach (var step in steps)
		{
			GMLevel6.EnemiesKilledCount = step.kills - 1;
			Engine.Frames(1);
			Assert.True(step.opened.activeSelf);
			GMLevel6.EnemiesKilledCount = step.kills;
			Engine.Frames(1);
			Assert.False(step.opened.activeSelf);
		}
		Assert.False(level6.NextLevelPortal.activeSelf);

		// Touching a Coin25 brings EnemiesCount to 32, and the portal is open on that frame.
		GameObject coin = Make("Coin25");
		coin.AddComponent<Coin25Script>();
		Touch(coin, "OnTriggerEnter", scene.Player);
		Engine.Frames(1);
		Assert.Equal(32, level6.EnemiesCount);
		Assert.True(level6.NextLevelPortal.activeSelf);
		scene.Buttons.OnPauseMenu();
		Engine.Frames(1);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void Level8ShowsItsSecondCinematicOnceCalledAndNotOnAReplay()
	{
		// PlayCinematic2 is static and set before the build. The manager clears it within two
		// frames and keeps Cinematic2 hidden, then five power attacks on Aswathama's 1000 health
		// show Cinematic2.
		GMLevel8.PlayCinematic2 = true;
		Lvl1Scene scene = Lvl1Scene.Build("Lvl8");
		GameObject aswathama = Enemy("Aswathama", 30f);
		EnemyHealth health = Health(aswathama, 1000f);
		aswathama.AddComponent<AswathamaAI>().TargetPlayer = scene.Player;
		Engine.Set(scene.Movement, "AswathamaRef", aswathama);
		GMLevel8 manager = Make("GM8").AddComponent<GMLevel8>();
		manager.ButtonScriptGameObject = scene.Buttons.gameObject;
		manager.Cinematic2 = Make("Cinematic2");
		manager.Cinematic2.SetActive(false);
		Engine.Frames(2);
		Assert.False(GMLevel8.PlayCinematic2);
		Assert.False(manager.Cinematic2.activeSelf);

		health.DamageTakenFromPowAttack();
		health.DamageTakenFromPowAttack();
		health.DamageTakenFromPowAttack();
		health.DamageTakenFromPowAttack();
		health.DamageTakenFromPowAttack();
		Engine.Frames(2);
		Assert.True(manager.Cinematic2.activeSelf);

		// Pausing stops time here too, and unpausing restores a scale of 1.
		scene.Buttons.OnPauseMenu();
		Engine.Frames(1);
		Assert.Equal(0f, Time.timeScale);
		scene.Buttons.OffPauseMenu();
		Engine.Frames(1);
		Assert.Equal(1f, Time.timeScale);
	}
}
