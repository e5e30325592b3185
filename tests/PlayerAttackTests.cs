/*
 * Checks how the player's movement script turns trigger contacts and the playing animator state
 * into enemy damage, animator flags, spell effects and power cost. Tests place enemies with the
 * SceneTest helpers and send OnTriggerEnter to list them in enemiesInTrigger. They then play an
 * attack state, send OnTriggerStay, and read health on the enemy's own health script. Timing
 * checks step engine time to just before and just after a flag clears or effects spawn. Blocking
 * bosses, destroyed enemies and enemies leaving the trigger are checked for how they change the
 * hit and the list.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerAttackTests : SceneTest
{
	[Fact]
	public void NormalAttackHitsTheSoldierInTheTriggerOncePerSwing()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		SoldierAI soldier = scene.Soldier("BadEnemy", new Vector3(1, 0, 0));
		EnemyHealth health = soldier.GetComponent<EnemyHealth>();
		Engine.Frames(1);

		// Entering lists the soldier in enemiesInTrigger, which the later hits go through.
		Touch(scene.Player, "OnTriggerEnter", soldier.gameObject);
		scene.Movement.NormalAttack();
		Assert.True(scene.PlayerAnimator.GetBool("CanAttack2"));
		scene.PlayerAnimator.Play("Attack2");
		// Two Stay messages during one Attack2 play count as a single hit; the next swing takes 50
		// more, from 150 to 100.
		Touch(scene.Player, "OnTriggerStay", soldier.gameObject);
		Touch(scene.Player, "OnTriggerStay", soldier.gameObject);
		Assert.Equal(150f, health.Health);

		// 0.66 s clears CanAttack2, so the next NormalAttack sets CanAttack1 instead.
		Engine.Seconds(0.66f);
		Assert.False(scene.PlayerAnimator.GetBool("CanAttack2"));
		scene.Movement.NormalAttack();
		Assert.True(scene.PlayerAnimator.GetBool("CanAttack1"));
		// A frame of Idle between attack states lets Attack1 count as a new swing.
		scene.PlayerAnimator.Play("Idle");
		Engine.Frames(1);
		scene.PlayerAnimator.Play("Attack1");
		Touch(scene.Player, "OnTriggerStay", soldier.gameObject);
		Assert.Equal(100f, health.Health);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SwingSpecialAndSpellsSetTheirFlagsForTheirTimes()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		Engine.Frames(1);
		scene.Movement.SwingAttack();
		// CanAttack3 is still set at 0.86 s and cleared by 0.88 s.
		Engine.Seconds(0.86f);
		Assert.True(scene.PlayerAnimator.GetBool("CanAttack3"));
		Engine.Seconds(0.02f);
		Assert.False(scene.PlayerAnimator.GetBool("CanAttack3"));

		scene.Movement.SpecialAttack();
		Assert.True(scene.PlayerAnimator.GetBool("CanPowAttack1"));
		Engine.Seconds(0.1f);
		Assert.False(scene.PlayerAnimator.GetBool("CanPowAttack1"));

		scene.Movement.FirePowEffect();
		scene.Movement.LigntingPowEffect();
		scene.PlayerAnimator.Play("PowerAttack1");
		// Effects appear between 0.78 and 0.82 s after PowerAttack1 starts, six of each kind. The
		// fourth fire effect found sits at Effect[3]'s position.
		Engine.Seconds(0.78f);
		Assert.Equal(0, Effects("FireEffect"));
		Engine.Seconds(0.04f);
		Assert.Equal(6, Effects("FireEffect"));
		Assert.Equal(6, Effects("LightningEffect"));
		Assert.Equal(scene.Movement.Effect[3].position, GameObject.FindGameObjectsWithTag("Untagged").Where(o => o.name.StartsWith("FireEffect")).ElementAt(3).transform.position);
		Assert.False(scene.PlayerAnimator.GetBool("CanPowAttack1"));

		// Until Idle plays, another spell plays its animation without effects.
		scene.Movement.FirePowEffect();
		// A second cast 0.9 s later, with no Idle in between, leaves the count at 6. After an Idle
		// frame, the next cast adds six more, for 12.
		Engine.Seconds(0.9f);
		Assert.Equal(6, Effects("FireEffect"));
		scene.PlayerAnimator.Play("Idle");
		Engine.Frames(1);
		scene.Movement.FirePowEffect();
		Engine.Seconds(0.9f);
		Assert.Equal(12, Effects("FireEffect"));
	}

	/// <summary>
	/// Counts untagged objects whose names start with name, so spawned copies whose names carry a
	/// suffix are included.
	/// </summary>
	static int Effects(string name)
	{
		return GameObject.FindGameObjectsWithTag("Untagged").Count(o => o.name.StartsWith(name));
	}

	[Fact]
	public void SpecialAttackAndSpellsWithTooLittlePowerDoNothing()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		Engine.Frames(1);
		// With 0.4 power, PowerHit leaves CanPowerHit false. Then neither the special attack nor
		// either spell sets its flag or spawns effects.
		scene.Attributes.AssignMana(0.4f);
		scene.Attributes.PowerHit();
		Assert.False(scene.Attributes.CanPowerHit);

		scene.Movement.SpecialAttack();
		scene.Movement.FirePowEffect();
		scene.Movement.LigntingPowEffect();
		Assert.False(scene.PlayerAnimator.GetBool("CanPowAttack1"));
		Engine.Seconds(1f);
		Assert.Equal(0, Effects("FireEffect") + Effects("LightningEffect"));
	}

	[Fact]
	public void PowerAttackCostsPowerOnceAndDealsPowerHits()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		GameObject enemy = Enemy("Enemy");
		EnemyHealth health = Health(enemy, 400f);
		Engine.Frames(1);
		// PowerAttack1 takes the 400-health enemy to 200 and leaves power at 0.75, so a single
		// quarter is spent over three frames.
		Touch(scene.Player, "OnTriggerEnter", enemy);
		scene.PlayerAnimator.Play("PowerAttack1");
		Touch(scene.Player, "OnTriggerStay", enemy);
		Engine.Frames(3);
		Assert.Equal(200f, health.Health);
		Assert.Equal(0.75f, scene.Attributes.AmountPower, 2);
	}

	[Fact]
	public void EveryListedEnemyTakesAHitAndLeavingClearsTheList()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		GameObject first = Enemy("BadEnemy");
		GameObject second = Enemy("GoodEnemy");
		EnemyHealth firstHealth = Health(first);
		EnemyHealth secondHealth = Health(second);
		Engine.Frames(1);
		Touch(scene.Player, "OnTriggerEnter", first);
		Touch(scene.Player, "OnTriggerEnter", second);
		// Entering twice with the same enemy lists it once, so the count is 2.
		Touch(scene.Player, "OnTriggerEnter", second);
		Assert.Equal(2, scene.Movement.enemiesInTrigger.Count);
		// One swing hits every listed enemy, not only the one touched: both go from 200 to 150.
		Swing(scene, second);
		Assert.Equal(150f, firstHealth.Health);
		Assert.Equal(150f, secondHealth.Health);

		// Attack3 deals the level 1 soldiers no damage.
		Swing(scene, second, "Attack3");
		Assert.Equal(150f, secondHealth.Health);

		// One enemy leaving empties the whole list, even though the other was still listed.
		Touch(scene.Player, "OnTriggerExit", first);
		Assert.Empty(scene.Movement.enemiesInTrigger);
	}

	[Fact]
	public void ALevel2SoldierIsHitThroughItsOwnHealthAndItOrZahakLeavingClearsTheList()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl2");
		// The level 2 soldier is hit through its own EnemyHealth, from 200 to 150.
		GameObject soldier = Level2Soldier(scene.Player).gameObject;
		EnemyHealth health = soldier.GetComponent<EnemyHealth>();
		Engine.Frames(1);
		Touch(scene.Player, "OnTriggerEnter", soldier);
		Swing(scene, soldier);
		Assert.Equal(150f, health.Health);
		Touch(scene.Player, "OnTriggerExit", soldier);
		Assert.Empty(scene.Movement.enemiesInTrigger);
		// A Zahak that enters and then leaves also clears the list.
		GameObject zahak = Enemy("Zahak");
		Touch(scene.Player, "OnTriggerEnter", zahak);
		Touch(scene.Player, "OnTriggerExit", zahak);
		Assert.Empty(scene.Movement.enemiesInTrigger);
	}

	[Fact]
	public void DestroyedEnemiesDropOutOfTheList()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		GameObject enemy = Enemy("BadEnemy");
		Health(enemy);
		Engine.Frames(1);
		Touch(scene.Player, "OnTriggerEnter", enemy);
		// Destroying the listed enemy drops it from the list within two frames.
		Object.Destroy(enemy);
		Engine.Frames(2);
		Assert.Empty(scene.Movement.enemiesInTrigger);
	}

	[Fact]
	public void GuenaAndAswathamaTakeNoHitsWhileBlocking()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl6");
		GameObject guena = Enemy("Guena");
		EnemyHealth health = Health(guena, 1000f);
		guena.AddComponent<GuenaAI>().targetPlayer = scene.Player;
		// GuenaRef is set through reflection before the first frame, as the level 6 scene would
		// have it.
		Engine.Set(scene.Movement, "GuenaRef", guena);
		Engine.Frames(1);
		Touch(scene.Player, "OnTriggerEnter", guena);
		Play(guena, "Block");
		Engine.Frames(1);
		// While Block plays the swing leaves 1000; once Idle plays, the next swing takes 50.
		Swing(scene, guena);
		Assert.Equal(1000f, health.Health);
		Play(guena, "Idle");
		Engine.Frames(1);
		Swing(scene, guena);
		Assert.Equal(950f, health.Health);

		// Engine.Reset empties the scene so that the level 8 case starts fresh.
		Engine.Reset();
		scene = Lvl1Scene.Build("Lvl8");
		GameObject aswathama = Enemy("Aswathama");
		health = Health(aswathama, 1000f);
		aswathama.AddComponent<AswathamaAI>().TargetPlayer = scene.Player;
		Engine.Set(scene.Movement, "AswathamaRef", aswathama);
		Engine.Frames(1);
		// No OnTriggerEnter is sent here, yet once Block ends the Stay-only swing takes Aswathama
		// from 1000 to 950.
		Play(aswathama, "Block");
		Engine.Frames(1);
		Swing(scene, aswathama);
		Assert.Equal(1000f, health.Health);
		Play(aswathama, "Idle");
		Engine.Frames(1);
		Swing(scene, aswathama);
		Assert.Equal(950f, health.Health);
	}

	[Fact]
	public void EachTagIsHitThroughItsOwnHealthScript()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		GameObject bilu = Enemy("Bilu");
		BiluHealthScript biluHealth = bilu.AddComponent<BiluHealthScript>();
		biluHealth.HealthBar = Lvl1Scene.Bar("BiluBar", 1f);
		GameObject vulkan = Enemy("Vulkan");
		VulkanHealthScript vulkanHealth = vulkan.AddComponent<VulkanHealthScript>();
		vulkanHealth.HealthBar = Lvl1Scene.Bar("VulkanBar", 1f);
		Engine.Frames(1);

		// One swing takes Bilu to 900 and one takes the Vulkan to 350; a later Bilu swing leaves
		// 800.
		Touch(scene.Player, "OnTriggerEnter", bilu);
		Swing(scene, bilu);
		Assert.Equal(900f, biluHealth.Health);
		// Listed together, each is hit through its own script; Bilu is listed again after the
		// Vulkan leaves.
		Touch(scene.Player, "OnTriggerEnter", vulkan);
		Swing(scene, vulkan);
		Assert.Equal(350f, vulkanHealth.Health);
		Touch(scene.Player, "OnTriggerExit", vulkan);
		Swing(scene, bilu);
		Assert.Equal(800f, biluHealth.Health);
		// The error list stays empty through the hits on both bosses.
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void MovementInputSetsJogAndAttacksLockTheJoystick()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		Engine.Frames(1);
		// A horizontal axis of 0.5 sets CanJog after a frame; setting it back to 0 clears it.
		scene.Joystick.axisX = 0.5f;
		Engine.Frames(1);
		Assert.True(scene.PlayerAnimator.GetBool("CanJog"));

		// While an attack state plays, the joystick is deactivated and CanJog cleared within two
		// frames; playing Jog turns both back on.
		scene.PlayerAnimator.Play("Attack1");
		Engine.Frames(2);
		Assert.False(scene.Joystick.activated);
		Assert.False(scene.PlayerAnimator.GetBool("CanJog"));
		scene.PlayerAnimator.Play("Jog");
		Engine.Frames(2);
		Assert.True(scene.Joystick.activated);
		Assert.True(scene.PlayerAnimator.GetBool("CanJog"));
		scene.Joystick.axisX = 0f;
		Engine.Frames(1);
		Assert.False(scene.PlayerAnimator.GetBool("CanJog"));
	}

	[Fact]
	public void EnemyCountIsBothSidesOfLevel1()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		// Good and bad soldiers both count: one plus two is 3.
		scene.Soldier("GoodEnemy", new Vector3(5, 0, 0));
		scene.Soldier("BadEnemy", new Vector3(6, 0, 0));
		scene.Soldier("BadEnemy", new Vector3(7, 0, 0));
		Engine.Frames(1);
		Assert.Equal(3, scene.Movement.EnemyCount);
	}
}
