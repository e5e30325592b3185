/*
 * Checks the trigger areas of every level against one level-1 scene. Each test builds the soldiers
 * or bosses an area controls and places them in the area's fields. It then lets a frame run and
 * touches the area first with a non-player object (Enter) and then with the player. The asserts
 * around those two touches show that only the player's entry wakes, sends or spawns what the area
 * holds. For some areas they also show that the player's exit undoes it. Theory rows share one
 * test body across area types that differ only in how many objects they control.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class AreaTriggerTests : SceneTest
{
	/// <summary>
	/// xUnit creates a new instance for each test case, so every test and every theory row starts
	/// from its own freshly built scene.
	/// </summary>
	Lvl1Scene scene = Lvl1Scene.Build();

	Enemy2AI Enemy2()
	{
		// Builds an Enemy2AI on a new enemy body with health, its own Animator and the scene's
		// player as target, with CanNav off. Callers read HasAttacked and the CanJog or CanWalk
		// animator flags from it.
		GameObject body = Enemy("Enemy", 30f);
		Health(body);
		Enemy2AI ai = body.AddComponent<Enemy2AI>();
		ai.Anim = body.GetComponent<Animator>();
		ai.Target = scene.Player;
		ai.CanNav = false;
		return ai;
	}

	Good_SoldierAI Good()
	{
		// Builds a Good_SoldierAI the same way and also gives it the scene manager's object.
		// Waypoint slots 0 to 5 all point at the soldier's own transform.
		GameObject body = Enemy("GoodEnemy", 30f);
		Health(body);
		Good_SoldierAI ai = body.AddComponent<Good_SoldierAI>();
		ai.anim = body.GetComponent<Animator>();
		ai.targetPlayer = scene.Player;
		ai.gameManager = scene.Manager.gameObject;
		for (int i = 0; i < 6; i++)
			ai.navigationWayPoint[i] = body.transform;
		return ai;
	}

	/// <summary>Something that is not the player walks in first and changes nothing; then the
	/// player walks in.</summary>
	void Enter(Component area)
	{
		// The intruder is a new object that is not the player, so an area that reacts to it fails
		// the "not yet" asserts that follow each Enter.
		Touch(area.gameObject, "OnTriggerEnter", Make("Crate", "Enemy"));
		// One frame runs after the intruder's touch, so anything it set off in an update would
		// already show in the next assert.
		Engine.Frames(1);
	}

	[Theory]
	[InlineData(typeof(AreaActivator1Script), 3)]
	[InlineData(typeof(AreaActivator2Script), 3)]
	[InlineData(typeof(AreaActivator3), 4)]
	[InlineData(typeof(AreaActivator4), 3)]
	[InlineData(typeof(AreaActivator5), 3)]
	[InlineData(typeof(AreaActivator6), 5)]
	[InlineData(typeof(AreaActivator7), 5)]
	[InlineData(typeof(AreaActivator8), 4)]
	public void SoldierAreasWakeTheirSoldiersWhileThePlayerIsInside(Type areaType, int count)
	{
		// Soldiers stand at x 20, 5 units apart along z; count 3 gives z 0, 5 and 10.
		SoldierAI[] soldiers = Enumerable.Range(0, count).Select(i => scene.Soldier("BadEnemy", new Vector3(20, 0, 5 * i))).ToArray();
		Component area = Make("Area").AddComponent(areaType);
		// The area type is only known at run time here, so its Soldiers field is assigned by name.
		Engine.Set(area, "Soldiers", soldiers.Select(s => s.gameObject).ToArray());
		Engine.Frames(1);
		Enter(area);
		Assert.All(soldiers, s => Assert.False(s.KatiyaEncountred));
		// The player's touch must set KatiyaEncountred on every soldier at once, with no frame in
		// between.
		Touch(area.gameObject, "OnTriggerEnter", scene.Player);
		Assert.All(soldiers, s => Assert.True(s.KatiyaEncountred));
		Engine.Seconds(1f);
		// Starting from x 20, each soldier must have moved more than one unit toward lower x
		// within one second.
		Assert.All(soldiers, s => Assert.True(s.transform.position.x < 19f));
		// A non-player exit leaves the soldiers engaged; only the player's exit below clears the
		// flag.
		Touch(area.gameObject, "OnTriggerExit", Make("Crate", "Enemy"));
		Assert.All(soldiers, s => Assert.True(s.KatiyaEncountred));
		Touch(area.gameObject, "OnTriggerExit", scene.Player);
		Assert.All(soldiers, s => Assert.False(s.KatiyaEncountred));
	}

	[Theory]
	[InlineData(typeof(Lvl4Area1), 3)]
	[InlineData(typeof(Lvl4Area2), 4)]
	[InlineData(typeof(Lvl4Area3), 3)]
	[InlineData(typeof(Lvl4Area4), 4)]
	[InlineData(typeof(Lvl4Area5), 2)]
	public void Level4AreasSendTheirSoldiersAfterThePlayer(Type areaType, int count)
	{
		// Every soldier comes from Enemy2, so all of them share the scene's player as target.
		Enemy2AI[] soldiers = Enumerable.Range(0, count).Select(i => Enemy2()).ToArray();
		Component area = Make("Area").AddComponent(areaType);
		Engine.Set(area, "Soldiers", soldiers.Select(s => s.gameObject).ToArray());
		Engine.Frames(1);
		Enter(area);
		Assert.All(soldiers, s => Assert.False(s.HasAttacked));
		Touch(area.gameObject, "OnTriggerEnter", scene.Player);
		Assert.All(soldiers, s => Assert.True(s.HasAttacked));
		// HasAttacked flips at the touch itself, but CanJog is only checked after one further
		// frame has run.
		Engine.Frames(1);
		Assert.All(soldiers, s => Assert.True(Flag(s.gameObject, "CanJog")));
	}

	/// <summary>
	/// Each row gives the wave size and the seconds after entry by which the whole wave must have
	/// attacked and every particle gone out; for example, Lvl6Area3 has 12 enemies and 15.5 s.
	/// </summary>
	[Theory]
	[InlineData(typeof(Lvl6Area1), 4, 1.5f)]
	[InlineData(typeof(Lvl6Area2), 6, 1.5f)]
	[InlineData(typeof(Lvl6Area3), 12, 15.5f)]
	public void Level6AreasSpawnTheirWavesOnce(Type areaType, int count, float seconds)
	{
		var enemies = new EnemyLv6AI[count];
		var particles = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			GameObject body = Enemy("Enemy", 30f);
			Health(body);
			enemies[i] = body.AddComponent<EnemyLv6AI>();
			enemies[i].Anim = body.GetComponent<Animator>();
			enemies[i].Target = scene.Player;
			// Enemies and their particle objects start inactive, so anything active later was
			// switched on by the area.
			body.SetActive(false);
			particles[i] = Make("Particle" + i);
			particles[i].SetActive(false);
		}
		Component area = Make("Area").AddComponent(areaType);
		Engine.Set(area, "EnemyList", enemies.Select(e => e.gameObject).ToArray());
		Engine.Set(area, "ParticleEffect", particles);
		Engine.Frames(1);
		Enter(area);
		Assert.False(particles[0].activeSelf);
		Touch(area.gameObject, "OnTriggerEnter", scene.Player);
		// The first particle lights at the player's touch itself, before any time passes.
		Assert.True(particles[0].activeSelf);
		// After 1.02 s the first enemy must be active but not yet attacking.
		Engine.Seconds(1.02f);
		Assert.True(enemies[0].gameObject.activeSelf);
		Assert.False(enemies[0].HasAttacked);
		// This is the rest of the row's time. For Lvl6Area1, 1.5 - 1 adds 0.5 s, so the total is
		// 1.52 s after entry.
		Engine.Seconds(seconds - 1f);
		Assert.All(enemies, e => Assert.True(e.HasAttacked));
		Assert.All(particles, p => Assert.False(p.activeSelf));
		Engine.Frames(1);
		// The last enemy's CanJog is checked one frame after the wave's HasAttacked.
		Assert.True(Flag(enemies[count - 1].gameObject, "CanJog"));

		// A second player entry after the wave must not light the first particle again, so each
		// area spawns its wave once.
		Touch(area.gameObject, "OnTriggerEnter", scene.Player);
		Assert.False(particles[0].activeSelf);
	}

	[Fact]
	public void Level2AreasRaiseTheirBarriersAndSendDazbogsSoldiers()
	{
		// The first three activators share the field names Barrier and Activator1, so one loop
		// checks them by name.
		foreach (Type type in new[] { typeof(Lv2AreaActivator1), typeof(Lv2AreaActivator2), typeof(Lv2AreaActivator3) })
		{
			Component area = Make("Area").AddComponent(type);
			GameObject barrier = Make("Barrier");
			barrier.SetActive(false);
			Engine.Set(area, "Barrier", barrier);
			Enter(area);
			Assert.False(barrier.activeSelf);
			Touch(area.gameObject, "OnTriggerEnter", scene.Player);
			Assert.True(barrier.activeSelf);
			Assert.True(Engine.Get<bool>(area, "Activator1"));
		}

		Dazbog_Soldiers[] soldiers = Enumerable.Range(0, 4).Select(i => Level2Soldier(scene.Player, 30f)).ToArray();
		Lv2AreaActivator4 last = Make("Area4").AddComponent<Lv2AreaActivator4>();
		last.Barrier = Make("Barrier4");
		last.DazbogSoldier = soldiers.Select(s => s.gameObject).ToArray();
		Enter(last);
		Assert.All(soldiers, s => Assert.False(s.AttackKatya));
		Touch(last.gameObject, "OnTriggerEnter", scene.Player);
		Assert.All(soldiers, s => Assert.True(s.AttackKatya));
		Engine.Seconds(1f);
		// Within one second each Dazbog soldier must be below x 28.
		Assert.All(soldiers, s => Assert.True(s.transform.position.x < 28f));
	}

	[Fact]
	public void BarrierAndBossAreasActOnlyForThePlayer()
	{
		// Five areas are tested together: three show hidden objects, and two release the bosses
		// Bilu and Vulkan.
		BiluAreabarrier barriers = Make("BiluArea").AddComponent<BiluAreabarrier>();
		barriers.Barrier1 = Make("B1");
		barriers.Barrier2 = Make("B2");
		barriers.Barrier3 = Make("B3");
		Level5Area6 level5 = Make("Level5Area").AddComponent<Level5Area6>();
		level5.Barrier3 = Make("L5B3");
		FlinReady flinReady = Make("FlinReady").AddComponent<FlinReady>();
		flinReady.Flin = Make("Flin", "Flin");
		GameObject[] raised = { barriers.Barrier1, barriers.Barrier2, barriers.Barrier3, level5.Barrier3, flinReady.Flin };
		foreach (GameObject gameObject in raised)
			gameObject.SetActive(false);

		GameObject biluBody = Enemy("Bilu", 20f);
		biluBody.AddComponent<BiluHealthScript>().HealthBar = Lvl1Scene.Bar("BiluBar", 1f);
		BiluAIScript bilu = biluBody.AddComponent<BiluAIScript>();
		bilu.anim = biluBody.GetComponent<Animator>();
		bilu.Target = scene.Player;
		bilu.PlayerController = scene.PlayerController;
		bilu.FlowChart4 = Make("FlowChart4").AddComponent<Fungus.Flowchart>().gameObject;
		bilu.FlowChart4.SetActive(false);
		bilu.ButtonScript = scene.Buttons.gameObject;
		BiluActivator biluActivator = Make("BiluActivator").AddComponent<BiluActivator>();
		biluActivator.Bilu = biluBody;

		GameObject vulkanBody = Enemy("Vulkan", -20f);
		VulkanHealthScript vulkanHealth = vulkanBody.AddComponent<VulkanHealthScript>();
		vulkanHealth.HealthBar = Lvl1Scene.Bar("VulkanBar", 1f);
		VulkanAI vulkan = vulkanBody.AddComponent<VulkanAI>();
		vulkan.PlayerTarget = scene.Player;
		VulkanActivator vulkanActivator = Make("VulkanActivator").AddComponent<VulkanActivator>();
		vulkanActivator.Vulkan = vulkanBody;
		vulkanActivator.vai = vulkan;
		Engine.Frames(1);

		Component[] areas = { barriers, level5, flinReady, biluActivator, vulkanActivator };
		foreach (Component area in areas)
			Enter(area);
		Assert.All(raised, gameObject => Assert.False(gameObject.activeSelf));
		// Neither boss may move before the player enters.
		Assert.False(bilu.CanNavigate || vulkan.CanChase);

		foreach (Component area in areas)
			Touch(area.gameObject, "OnTriggerEnter", scene.Player);
		Assert.All(raised, gameObject => Assert.True(gameObject.activeSelf));
		Assert.True(bilu.CanNavigate);
		Assert.True(vulkan.CanChase);
		// Bilu is put into Jog before time runs. After one second, Bilu must be below x 19 and
		// Vulkan above x -18.
		Play(biluBody, "Jog");
		Engine.Seconds(1f);
		Assert.True(biluBody.transform.position.x < 19f);
		Assert.True(vulkanBody.transform.position.x > -18f);

		// Only Vulkan's area is exited, and its chase must stop.
		Touch(vulkanActivator.gameObject, "OnTriggerExit", scene.Player);
		Assert.False(vulkan.CanChase);
	}

	[Theory]
	[InlineData(typeof(PlayerTriggerArea3), 1)]
	[InlineData(typeof(PlayerTriggerArea4), 2)]
	[InlineData(typeof(PlayerTriggerArea5), 1)]
	public void Level3AreasSendBothSidesWhileThePlayerIsInside(Type areaType, int count)
	{
		// Each row gives the soldiers per side, so the area gets count good and count bad
		// soldiers.
		Good_SoldierAI[] good = Enumerable.Range(0, count).Select(i => Good()).ToArray();
		Enemy2AI[] bad = Enumerable.Range(0, count).Select(i => Enemy2()).ToArray();
		Component area = Make("Area").AddComponent(areaType);
		Engine.Set(area, "GoodEnemy", good.Select(s => s.gameObject).ToArray());
		Engine.Set(area, "badEnemy", bad.Select(s => s.gameObject).ToArray());
		Engine.Frames(1);
		Enter(area);
		// Before the player enters, only the first soldier of each side is checked.
		Assert.False(good[0].ifAttcked || bad[0].HasAttacked);
		Touch(area.gameObject, "OnTriggerEnter", scene.Player);
		Assert.All(good, s => Assert.True(s.ifAttcked));
		Assert.All(bad, s => Assert.True(s.HasAttacked));
		// Leaving clears both sides' flags, so these areas engage their soldiers only while the
		// player is inside.
		Touch(area.gameObject, "OnTriggerExit", scene.Player);
		Assert.All(good, s => Assert.False(s.ifAttcked));
		Assert.All(bad, s => Assert.False(s.HasAttacked));
	}

	[Fact]
	public void Level3DazbogAreaSendsDazbogHisSoldiersAndBothSides()
	{
		GameObject dazbogBody = Enemy("Dazbog", 30f);
		Health(dazbogBody, 500f);
		DazbogAI dazbog = dazbogBody.AddComponent<DazbogAI>();
		dazbog.PlayerTarget = scene.Player;
		Dazbog_Soldiers[] soldiers = { Level2Soldier(scene.Player, 30f), Level2Soldier(scene.Player, 30f) };
		PlayerTriggerArea2 area = Make("Area").AddComponent<PlayerTriggerArea2>();
		area.Dazbog = dazbogBody;
		area.GoodEnemy = new[] { Good().gameObject };
		area.badEnemy = new[] { Enemy2().gameObject };
		Engine.Frames(1);
		// DazbogSoldier is never assigned in this test, yet after one frame it holds both
		// Level2Soldier objects, so the area gathers it itself during that frame.
		Assert.Equal(2, area.DazbogSoldier.Length);
		Enter(area);
		Assert.False(dazbog.CanChase);
		Touch(area.gameObject, "OnTriggerEnter", scene.Player);
		Assert.True(dazbog.CanChase);
		Assert.All(soldiers, s => Assert.True(s.AttackKatya));
		Assert.True(area.GoodEnemy[0].GetComponent<Good_SoldierAI>().ifAttcked);
		Assert.True(area.badEnemy[0].GetComponent<Enemy2AI>().HasAttacked);
		// After the exit, Dazbog and his soldiers stop; the good and bad soldiers are not checked
		// again.
		Touch(area.gameObject, "OnTriggerExit", scene.Player);
		Assert.False(dazbog.CanChase);
		Assert.All(soldiers, s => Assert.False(s.AttackKatya));
	}

	[Fact]
	public void Level1AreasWakeTheSoldiersOfTheChosenSide()
	{
		Good_SoldierAI[] good = { Good(), Good() };
		Enemy2AI[] bad = { Enemy2(), Enemy2() };
		Area1Script area = Make("Area1").AddComponent<Area1Script>();
		area.gameManager = scene.Manager.gameObject;
		area.Enemies1 = good.Select(s => s.gameObject).ToArray();
		area.Enemies2 = bad.Select(s => s.gameObject).ToArray();
		Engine.Frames(1);
		Enter(area);
		Assert.False(bad[0].HasAttacked);
		Touch(area.gameObject, "OnTriggerEnter", scene.Player);
		// With the hero type as built, the area wakes the Enemies2 side with CanWalk and leaves
		// Enemies1 idle.
		Assert.All(bad, s => Assert.True(s.HasAttacked && Flag(s.gameObject, "CanWalk")));
		Assert.All(good, s => Assert.False(s.ifAttcked));
		// Once HeroType is "Bad Hero", a second entry wakes the Enemies1 side with CanJog.
		scene.Manager.HeroType = "Bad Hero";
		Touch(area.gameObject, "OnTriggerEnter", scene.Player);
		Assert.All(good, s => Assert.True(s.ifAttcked && Flag(s.gameObject, "CanJog")));

		Good_SoldierAI[] moreGood = { Good(), Good() };
		Enemy2AI[] moreBad = { Enemy2(), Enemy2() };
		// These two areas each take one side in Enemies1 and are given no game manager.
		GoodSoldierArea goodArea = Make("GoodArea").AddComponent<GoodSoldierArea>();
		goodArea.Enemies1 = moreGood.Select(s => s.gameObject).ToArray();
		BadSoldierArea badArea = Make("BadArea").AddComponent<BadSoldierArea>();
		badArea.Enemies1 = moreBad.Select(s => s.gameObject).ToArray();
		Engine.Frames(1);
		Enter(goodArea);
		Enter(badArea);
		Assert.False(moreGood[0].ifAttcked || moreBad[0].HasAttacked);
		Touch(goodArea.gameObject, "OnTriggerEnter", scene.Player);
		Touch(badArea.gameObject, "OnTriggerEnter", scene.Player);
		Assert.All(moreGood, s => Assert.True(s.ifAttcked));
		Assert.All(moreBad, s => Assert.True(s.HasAttacked));
		Engine.Seconds(1f);
		// Only the first good soldier's movement is checked: it must be below x 28 after one
		// second.
		Assert.True(moreGood[0].transform.position.x < 28f);
	}

	[Fact]
	public void Level4ZahakAreaStartsHisFirstCinematic()
	{
		GameObject zahak = Make("Zahak");
		zahak.AddComponent<Animator>();
		zahak.AddComponent<NavMeshAgent>();
		ZahakCinematicLevel_1 cinematic = zahak.AddComponent<ZahakCinematicLevel_1>();
		// The cinematic is disabled and Zahak is inactive, so the area's touch is what must turn
		// both on.
		cinematic.enabled = false;
		zahak.SetActive(false);
		Lvl4Area6 area = Make("Area6").AddComponent<Lvl4Area6>();
		area.Zahak = zahak;
		area.ZakCam1 = Make("ZakCam1");
		area.ZakCam1.SetActive(false);
		Engine.Frames(1);
		Enter(area);
		Assert.False(zahak.activeSelf);
		Touch(area.gameObject, "OnTriggerEnter", scene.Player);
		Assert.True(zahak.activeSelf && area.ZakCam1.activeSelf && cinematic.enabled);
		// Entering also blocks the player's movement, which is read through the scene's
		// Movement.IsBlocking.
		Assert.True(scene.Movement.IsBlocking);
	}
}
