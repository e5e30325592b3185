/*
 * Checks the heroine's combat scripts and the healing fountain. NewKatyaScript steps its attack
 * index x and applies each attack to the enemies it has listed from trigger events.
 * KatyaDamageScript hits its list when enemies enter during Attack1. The fountain raises the
 * player's health while the player stays inside. The Attack helper plays Idle and then Attack1
 * with a frame between them, so each call counts as a new attack.
 */
using UnityEngine;
using Xunit;

public class HeroineAndFountainTests : SceneTest
{
	[Fact]
	public void AutoCombatHeroineChainsHerAttacksAndHitsTheListedEnemies()
	{
		GameObject katya = Make("Katya", "Player");
		katya.AddComponent<Animator>().Play("Idle");
		NewKatyaScript script = katya.AddComponent<NewKatyaScript>();
		GameObject enemy = Enemy("Enemy");
		EnemyHealth health = Health(enemy);
		Engine.Frames(1);

		// After an enemy enters, 110 frames must see x go 1, 2, 3 and back to 1. On every frame
		// where x has not just changed, the animator flag CanAttack followed by x must be set.
		Touch(katya, "OnTriggerEnter", enemy);
		var steps = new System.Collections.Generic.List<int> { script.x };
		for (int frame = 0; frame < 110; frame++)
		{
			Engine.Frames(1);
			Assert.True(Flag(katya, "CanAttack" + script.x) || script.x != steps[steps.Count - 1]);
			if (script.x != steps[steps.Count - 1])
				steps.Add(script.x);
		}
		Assert.Equal(new[] { 1, 2, 3, 1 }, steps);

		Play(katya, "Attack2");
		// Two stays within one Attack2 leave the enemy at 150, so it is hit once for that attack.
		Touch(katya, "OnTriggerStay", enemy);
		Touch(katya, "OnTriggerStay", enemy);
		Assert.Equal(150f, health.Health);

		// Each later attack hits too: every listed enemy through its own health script, skipping
		// the ones of another kind.
		GameObject vulkan = Enemy("Vulkan");
		vulkan.AddComponent<VulkanHealthScript>().HealthBar = Lvl1Scene.Bar("VulkanBar", 1f);
		GameObject soldier = Level2Soldier(katya).gameObject;
		EnemyHealth soldierHealth = soldier.GetComponent<EnemyHealth>();
		Touch(katya, "OnTriggerEnter", vulkan);
		Touch(katya, "OnTriggerEnter", soldier);
		// One Attack1 takes the plain enemy from 150 to 100 while the soldier reads 150. The
		// soldier's own Attack1 round then takes it to 100.
		Attack(katya, enemy);
		Assert.Equal(100f, health.Health);
		Assert.Equal(150f, soldierHealth.Health);
		Attack(katya, soldier);
		Assert.Equal(100f, soldierHealth.Health);

		// Destroyed enemies leave the list, and a boss still inside is listed again after another
		// enemy leaves.
		GameObject bilu = Enemy("Bilu");
		BiluHealthScript biluHealth = bilu.AddComponent<BiluHealthScript>();
		biluHealth.HealthBar = Lvl1Scene.Bar("BiluBar", 1f);
		// Destroying two listed enemies and stepping a frame lets the next stay shrink the list to
		// the soldier alone.
		Object.Destroy(enemy);
		Object.Destroy(vulkan);
		Engine.Frames(1);
		Touch(katya, "OnTriggerStay", soldier);
		Assert.Equal(new[] { soldier }, script.enemiesInTrigger);
		Touch(katya, "OnTriggerEnter", bilu);
		Touch(katya, "OnTriggerExit", soldier);
		// Bilu reads 900 after one attack and no errors are logged, even though the soldier left
		// the trigger first. Bilu's own exit then empties the list.
		Attack(katya, bilu);
		Assert.Equal(900f, biluHealth.Health);
		Assert.Empty(Engine.Errors);
		Touch(katya, "OnTriggerExit", bilu);
		Assert.Empty(script.enemiesInTrigger);
	}

	/// <summary>The heroine's next Attack1 after Idle, with the enemy in her trigger.</summary>
	static void Attack(GameObject katya, GameObject enemy)
	{
		Play(katya, "Idle");
		Engine.Frames(1);
		Play(katya, "Attack1");
		Touch(katya, "OnTriggerStay", enemy);
	}

	[Fact]
	public void JoystickInputSetsTheHeroinesJog()
	{
		GameObject katya = Make("Katya", "Player");
		katya.AddComponent<Animator>();
		katya.AddComponent<NewKatyaScript>();
		ETCJoystick joystick = Make("Joystick").AddComponent<ETCJoystick>();
		// An axisY of 1 sets CanJog on the next frame, and deactivating the joystick clears it on
		// the frame after.
		joystick.axisY = 1f;
		Engine.Frames(1);
		Assert.True(Flag(katya, "CanJog"));
		joystick.activated = false;
		Engine.Frames(1);
		Assert.False(Flag(katya, "CanJog"));
	}

	[Fact]
	public void KatyaDamageHitsTheListOnceWhenASoldierEntersDuringAttack1()
	{
		GameObject katya = Make("Katya", "Player");
		katya.AddComponent<Animator>().Play("Attack1");
		KatyaDamageScript script = katya.AddComponent<KatyaDamageScript>();
		GameObject first = Enemy("BadEnemy");
		GameObject second = Enemy("GoodEnemy");
		EnemyHealth firstHealth = Health(first);
		EnemyHealth secondHealth = Health(second);
		// Both enemies are put straight into the list. A Bilu entering leaves them at 200. The two
		// entries during the same Attack1 take each enemy to 150, not lower.
		script.enemiesInTrigger.Add(first);
		script.enemiesInTrigger.Add(second);
		Engine.Frames(1);
		Touch(katya, "OnTriggerEnter", Enemy("Bilu"));
		Assert.Equal(200f, firstHealth.Health);
		Touch(katya, "OnTriggerEnter", second);
		Touch(katya, "OnTriggerEnter", first);
		Assert.Equal(150f, firstHealth.Health);
		Assert.Equal(150f, secondHealth.Health);
		// A new Attack1 after Idle hits again, taking the first enemy from 150 to 100.
		Play(katya, "Idle");
		Engine.Frames(1);
		Play(katya, "Attack1");
		Touch(katya, "OnTriggerEnter", first);
		Assert.Equal(100f, firstHealth.Health);
	}

	[Fact]
	public void TheFountainRefillsHealthWhileThePlayerStandsInside()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl4");
		FountainOfH fountain = Make("Fountain").AddComponent<FountainOfH>();
		fountain.Player = scene.Player;
		Engine.Frames(1);
		// Starting at 0.5, fifty frames of stays raise health and the bar to about 0.7, roughly
		// 0.004 a frame.
		scene.Attributes.AssignHealth(0.5f);
		Touch(fountain.gameObject, "OnTriggerEnter", scene.Player);
		for (int frame = 0; frame < 50; frame++)
		{
			Touch(fountain.gameObject, "OnTriggerStay", scene.Player);
			Engine.Frames(1);
		}
		Assert.Equal(0.7f, scene.Attributes.AmountHealth, 2);
		Assert.Equal(0.7f, scene.Attributes.HealthBar.fillAmount, 2);

		// A stay from an Enemy-tagged object leaves health unchanged.
		Touch(fountain.gameObject, "OnTriggerStay", Make("Soldier", "Enemy"));
		Engine.Frames(1);
		Assert.Equal(0.7f, scene.Attributes.AmountHealth, 2);
	}
}
