/*
 * Drives each enemy AI script through a scripted fight in a built level scene, then checks
 * positions, player health and coin drops after advancing simulated time. Most fights follow the
 * same order: wire the enemy's fields, advance a frame, bring the player into contact, play an
 * attack state, then land a pow attack and wait for the body to be destroyed. Player health starts
 * at 1 and one hit costs 0.05. An expected 0.95 after two stay contacts therefore shows that a
 * single swing damaged the player only once.
 */
using UnityEngine;
using Xunit;

public class SoldierTests : SceneTest
{
	[Fact]
	public void SoldierChasesHitsOncePerSwingAndDropsItsCoinOnDeath()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		SoldierAI soldier = scene.Soldier("BadEnemy", new Vector3(10, 0, 0));
		Engine.Frames(1);
		// The soldier starts at x = 10 and is expected to stop its chase at x = 7.5 once the flag
		// allows it.
		WaitsThenChases(soldier, () => soldier.KatiyaEncountred = true, 7.5f);
		Assert.True(Flag(soldier.gameObject, "CanJog"));

		Touch(soldier.gameObject, "OnTriggerEnter", scene.Player);
		Engine.Seconds(1f);
		// One second after touching the player it still sits near 7.5, so contact halts the
		// approach.
		Assert.InRange(soldier.transform.position.x, 7.4f, 7.6f);
		Play(soldier.gameObject, "Attack2");
		Touch(soldier.gameObject, "OnTriggerStay", scene.Player);
		Touch(soldier.gameObject, "OnTriggerStay", scene.Player);
		// Two stay contacts within one Attack2 swing leave 0.95, not 0.90.
		Assert.Equal(0.95f, scene.Attributes.AmountHealth, 3);

		soldier.GetComponent<EnemyHealth>().DamageTakenFromPowAttack();
		Engine.Frames(1);
		Assert.True(Flag(soldier.gameObject, "CanDie"));
		// Dying removes the NavMeshAgent within one frame.
		Assert.True(soldier.GetComponent<NavMeshAgent>() == null);
		Engine.Seconds(2.8f);
		// At 2.8 s after the pow attack no coin exists yet. By 3.1 s the soldier is destroyed and
		// exactly one coin lies where it stopped, at x ≈ 7.5.
		Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name.StartsWith("Coin25"));
		Engine.Seconds(0.3f);
		Assert.True(soldier == null);
		GameObject coin = Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name.StartsWith("Coin25"));
		Assert.Equal(7.5f, coin.transform.position.x, 1);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SoldierPatrolsItsWaypointsInTurn()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		SoldierAI soldier = scene.Soldier("BadEnemy", new Vector3(10, 0, 0));
		// Six patrol points fill the array. Only Point1 is moved, to z = 5, so movement along z
		// shows which point is being followed.
		for (int i = 0; i < 6; i++)
			soldier.PatrolPoint[i] = Make("Point" + i).transform;
		soldier.PatrolPoint[1].position = new Vector3(10, 0, 5);
		soldier.CanNavigate = true;
		Engine.Frames(1);
		GameObject marker = Make("Marker", "Navigation");
		// A Navigation-tagged marker moves the waypoint index a from 0 to 1. After one second the
		// soldier has moved about 1 unit toward z = 5.
		Touch(soldier.gameObject, "OnTriggerEnter", marker);
		Engine.Seconds(1f);
		Assert.Equal(1, soldier.a);
		Assert.Equal(1f, soldier.transform.position.z, 1);
		// Five more markers take a from 1 to 6, which wraps to 0 with six points.
		for (int i = 0; i < 5; i++)
			Touch(soldier.gameObject, "OnTriggerEnter", marker);
		Assert.Equal(0, soldier.a);

		soldier.CanNavigate = false;
		// With navigation off, one pow attack still ends in a single coin within 3.1 s.
		soldier.GetComponent<EnemyHealth>().DamageTakenFromPowAttack();
		Engine.Seconds(3.1f);
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name.StartsWith("Coin25"));
	}

	/// <summary>A swing at a blocking player does nothing; the next swing, after Idle, hits once
	/// however long the contact lasts.</summary>
	static void BlockedThenHit(Lvl1Scene scene, GameObject soldier, string attack)
	{
		Play(soldier, attack);
		scene.Movement.StartBlocking();
		Touch(soldier, "OnTriggerStay", scene.Player);
		Assert.Equal(1f, scene.Attributes.AmountHealth);
		scene.Movement.StopBlocking();
		Play(soldier, "Idle");
		Engine.Frames(1);
		Play(soldier, attack);
		Touch(soldier, "OnTriggerStay", scene.Player);
		Touch(soldier, "OnTriggerStay", scene.Player);
		Assert.Equal(0.95f, scene.Attributes.AmountHealth, 3);
	}

	/// <summary>
	/// Builds a tagged enemy body at x, returns its EnemyHealth through health and attaches the AI
	/// component T to the same object. x defaults to 1.
	/// </summary>
	static T Soldier<T>(Lvl1Scene scene, string tag, out EnemyHealth health, float x = 1f) where T : Component
	{
		GameObject body = Enemy(tag, x);
		health = Health(body);
		return body.AddComponent<T>();
	}

	[Fact]
	public void Enemy1ChasesAfterItsFirstAttackAndSparesABlockingPlayer()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl3");
		Enemy1AI soldier = Soldier<Enemy1AI>(scene, "Enemy", out EnemyHealth health, 10f);
		soldier.Anim = soldier.GetComponent<Animator>();
		soldier.Target = scene.Player;
		soldier.NavigationWayPoint[0] = Make("Point0").transform;
		// The only waypoint is at z = 10, so z above 3 after one second shows the enemy heads for
		// it before meeting the player.
		soldier.NavigationWayPoint[0].position = new Vector3(10, 0, 10);
		Engine.Frames(1);
		Engine.Seconds(1f);
		Assert.True(soldier.transform.position.z > 3f);

		Touch(soldier.gameObject, "OnTriggerEnter", scene.Player);
		Play(soldier.gameObject, "Attack");
		Engine.Frames(1);
		// Contact plus one frame of Attack sets HasAttacked before the block-then-hit check.
		Assert.True(soldier.HasAttacked);
		BlockedThenHit(scene, soldier.gameObject, "Attack");

		Touch(soldier.gameObject, "OnTriggerExit", scene.Player);
		Play(soldier.gameObject, "Walk");
		// After the player leaves the trigger, the walking enemy must close more than 1 unit of
		// distance in one second.
		float before = Vector3.Distance(soldier.transform.position, scene.Player.transform.position);
		Engine.Seconds(1f);
		Assert.True(Vector3.Distance(soldier.transform.position, scene.Player.transform.position) < before - 1f);

		health.DamageTakenFromPowAttack();
		Engine.Frames(1);
		// Dying removes the SphereCollider within one frame, and the body is gone 3.1 s later.
		Assert.True(soldier.GetComponent<SphereCollider>() == null);
		Play(soldier.gameObject, "Death");
		Engine.Seconds(3.1f);
		Assert.True(soldier == null);
	}

	[Fact]
	public void Enemy2JogsAfterThePlayerAndDropsACoin()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl3");
		Enemy2AI soldier = Soldier<Enemy2AI>(scene, "Enemy", out EnemyHealth health);
		soldier.Anim = soldier.GetComponent<Animator>();
		soldier.Target = scene.Player;
		// With navigation off, only the direct jog toward the player is measured.
		soldier.CanNav = false;
		soldier.CoinPrefab = CoinPrefab();
		Engine.Frames(1);
		Touch(soldier.gameObject, "OnTriggerEnter", scene.Player);
		BlockedThenHit(scene, soldier.gameObject, "Attack");

		Touch(soldier.gameObject, "OnTriggerExit", scene.Player);
		// Moving the player to x = -10 after exit sets CanJog on the next frame. Starting from x =
		// 1, the enemy covers about 3 units in one second and ends near -2.
		scene.Player.transform.position = new Vector3(-10, 0, 0);
		Engine.Frames(1);
		Assert.True(Flag(soldier.gameObject, "CanJog"));
		Play(soldier.gameObject, "jog");
		Engine.Seconds(1f);
		Assert.InRange(soldier.transform.position.x, -2.2f, -1.8f);

		health.DamageTakenFromPowAttack();
		Engine.Seconds(3.1f);
		Assert.True(soldier == null);
		Assert.Equal(1, Coins());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GoodSoldierDiesOnlyWhileThePlayerIsInsideItsTrigger()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		Good_SoldierAI soldier = Soldier<Good_SoldierAI>(scene, "GoodEnemy", out EnemyHealth health);
		soldier.anim = soldier.GetComponent<Animator>();
		soldier.targetPlayer = scene.Player;
		soldier.gameManager = scene.Manager.gameObject;
		soldier.CoinPrefab = CoinPrefab();
		soldier.navigationWayPoint[0] = Make("Point0").transform;
		Engine.Frames(1);
		Touch(soldier.gameObject, "OnTriggerEnter", scene.Player);
		Engine.Frames(1);
		Assert.True(Flag(soldier.gameObject, "CanAttack"));
		BlockedThenHit(scene, soldier.gameObject, "Attack");

		// After the player has left, a pow attack alone does not finish the good soldier within
		// 3.1 s. Only renewed stay contact lets it die and drop its one coin.
		Touch(soldier.gameObject, "OnTriggerExit", scene.Player);
		health.DamageTakenFromPowAttack();
		Engine.Seconds(3.1f);
		Assert.True(soldier != null);
		Touch(soldier.gameObject, "OnTriggerStay", scene.Player);
		Engine.Seconds(3.1f);
		Assert.True(soldier == null);
		Assert.Equal(1, Coins());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Level6SoldierDropsItsCoinWithinHalfASecond()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		EnemyLv6AI soldier = Soldier<EnemyLv6AI>(scene, "Enemy", out EnemyHealth health);
		soldier.Anim = soldier.GetComponent<Animator>();
		soldier.Target = scene.Player;
		soldier.CoinPrefab = CoinPrefab();
		Engine.Frames(1);
		Touch(soldier.gameObject, "OnTriggerEnter", scene.Player);
		BlockedThenHit(scene, soldier.gameObject, "Attack");

		health.DamageTakenFromPowAttack();
		// The level 6 enemy is destroyed and its coin dropped within 0.52 s of the pow attack.
		Engine.Seconds(0.52f);
		Assert.True(soldier == null);
		Assert.Equal(1, Coins());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void DazbogSoldierWaitsUntilSentThenChasesAndFights()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl2");
		Dazbog_Soldiers soldier = Soldier<Dazbog_Soldiers>(scene, "Enemy", out EnemyHealth health, 10f);
		soldier.Playertarget = scene.Player;
		soldier.CoinPrefab = CoinPrefab();
		// Waits at x = 10 until AttackKatya is set, then ends its chase at 7.5.
		WaitsThenChases(soldier, () => soldier.AttackKatya = true, 7.5f);

		Touch(soldier.gameObject, "OnTriggerEnter", scene.Player);
		Play(soldier.gameObject, "Attack1");
		Touch(soldier.gameObject, "OnTriggerStay", scene.Player);
		Touch(soldier.gameObject, "OnTriggerStay", scene.Player);
		Assert.Equal(0.95f, scene.Attributes.AmountHealth, 3);

		health.DamageTakenFromPowAttack();
		Engine.Frames(1);
		Touch(soldier.gameObject, "OnTriggerExit", scene.Player);
		Engine.Seconds(3.1f);
		Assert.True(soldier == null);
		Assert.Equal(1, Coins());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ReinaChasesOnceAllowedAndHitsOncePerSwing()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl4");
		ReinaAI reina = Soldier<ReinaAI>(scene, "Enemy", out EnemyHealth health, 10f);
		reina.PlayerTarget = scene.Player;
		reina.Coin50prefab = CoinPrefab();
		// Reina stops at x = 7.0 rather than 7.5.
		WaitsThenChases(reina, () => reina.CanChase = true, 7.0f);

		Touch(reina.gameObject, "OnTriggerEnter", scene.Player);
		Play(reina.gameObject, "Attack2");
		// Three frames of Attack2 after entering contact, with no stay calls, still cost only
		// 0.05.
		Engine.Frames(3);
		Assert.Equal(0.95f, scene.Attributes.AmountHealth, 3);

		health.DamageTakenFromPowAttack();
		Engine.Frames(1);
		Touch(reina.gameObject, "OnTriggerExit", scene.Player);
		Engine.Seconds(3.1f);
		Assert.True(reina == null);
		Assert.Equal(1, Coins());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void VulkanChasesOnceAllowedAndHitsOncePerSwing()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl2");
		GameObject body = Enemy("Vulkan", 10f);
		// Vulkan carries VulkanHealthScript with its own bar and frame instead of EnemyHealth.
		VulkanHealthScript health = body.AddComponent<VulkanHealthScript>();
		health.HealthBar = Lvl1Scene.Bar("VulkanBar", 1f);
		health.FullHealthBar = Make("VulkanFrame");
		VulkanAI vulkan = body.AddComponent<VulkanAI>();
		vulkan.PlayerTarget = scene.Player;
		vulkan.Coin50prefab = CoinPrefab();
		WaitsThenChases(vulkan, () => vulkan.CanChase = true, 7.0f);

		Touch(body, "OnTriggerEnter", scene.Player);
		Assert.True(Flag(body, "CanAttack2"));
		Play(body, "Attack2");
		Engine.Frames(3);
		Assert.Equal(0.95f, scene.Attributes.AmountHealth, 3);

		// Three pow attacks are landed before Vulkan is expected to die and drop one coin.
		health.DamageTakenFromPowAttack();
		health.DamageTakenFromPowAttack();
		health.DamageTakenFromPowAttack();
		Engine.Frames(1);
		Touch(body, "OnTriggerExit", scene.Player);
		Engine.Seconds(3.1f);
		Assert.True(vulkan == null);
		Assert.Equal(1, Coins());
		Assert.Empty(Engine.Errors);
	}
}
