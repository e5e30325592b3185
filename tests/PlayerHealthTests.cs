/*
 * Checks the player attributes script: health lost to soldier swings and boss hits, blocking,
 * death, power cost and regeneration, bought refills, low-value icons and the level 8 cinematic
 * trigger. Each test builds a scene and sets health or power directly with AssignHealth or
 * AssignMana. It then drives hits and engine time and reads the fractions and bar fills.
 */
using UnityEngine;
using Xunit;

public class PlayerHealthTests : SceneTest
{
	[Fact]
	public void SoldierSwingsCostAHitEachUntilThePlayerDies()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		SoldierAI soldier = scene.Soldier("BadEnemy", new Vector3(1, 0, 0));
		Engine.Frames(1);
		Touch(soldier.gameObject, "OnTriggerEnter", scene.Player);
		Play(soldier.gameObject, "Attack1");
		// Two Stay messages in one Attack1 play cost one hit: 1.0 goes to 0.95, and the bar's fill
		// shows the same value.
		Touch(soldier.gameObject, "OnTriggerStay", scene.Player);
		Touch(soldier.gameObject, "OnTriggerStay", scene.Player);
		Assert.Equal(0.95f, scene.Attributes.AmountHealth, 3);
		Assert.Equal(0.95f, scene.Attributes.HealthBar.fillAmount, 3);

		// While the player blocks, an Attack2 swing costs nothing; Idle plays first so that
		// Attack2 counts as a new swing.
		scene.Movement.StartBlocking();
		Play(soldier.gameObject, "Idle");
		Engine.Frames(1);
		Play(soldier.gameObject, "Attack2");
		Touch(soldier.gameObject, "OnTriggerStay", scene.Player);
		Assert.Equal(0.95f, scene.Attributes.AmountHealth, 3);

		scene.Movement.StopBlocking();
		// At 0.05, one more hit sets IsDead at once, and CanDie follows on the next frame.
		scene.Attributes.AssignHealth(0.05f);
		Play(soldier.gameObject, "Idle");
		Engine.Frames(1);
		Play(soldier.gameObject, "Attack2");
		Touch(soldier.gameObject, "OnTriggerStay", scene.Player);
		Assert.True(scene.Attributes.IsDead);
		Engine.Frames(1);
		Assert.True(scene.PlayerAnimator.GetBool("CanDie"));
	}

	[Fact]
	public void ABossHitCostsATenthAndPlaysTheHitLater()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		Engine.Frames(1);
		// A boss hit costs 0.1 at once, but CanTakeHit is set only between 2.18 and 2.22 s later
		// and cleared by 2.34 s.
		scene.Attributes.TakeDamageFromBoss();
		Assert.Equal(0.9f, scene.Attributes.AmountHealth, 3);
		Engine.Seconds(2.18f);
		Assert.False(scene.PlayerAnimator.GetBool("CanTakeHit"));
		Engine.Seconds(0.04f);
		Assert.True(scene.PlayerAnimator.GetBool("CanTakeHit"));
		Engine.Seconds(0.12f);
		Assert.False(scene.PlayerAnimator.GetBool("CanTakeHit"));

		scene.Movement.StartBlocking();
		scene.Attributes.TakeDamageFromBoss();
		Assert.Equal(0.9f, scene.Attributes.AmountHealth, 3);
		scene.Movement.StopBlocking();
		// At 0.1 health a single boss hit is lethal.
		scene.Attributes.AssignHealth(0.1f);
		scene.Attributes.TakeDamageFromBoss();
		Assert.True(scene.Attributes.IsDead);
	}

	[Fact]
	public void PowerHitsCostAQuarterAndEnergyRegenerates()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		Engine.Frames(1);
		// 0.5 power pays for two power hits of 0.25 each; after the second, power is 0 and
		// CanPowerHit is false.
		scene.Attributes.AssignMana(0.5f);
		scene.Attributes.PowerHit();
		Assert.True(scene.Attributes.CanPowerHit);
		scene.Attributes.PowerHit();
		Assert.Equal(0f, scene.Attributes.AmountPower, 3);
		Assert.False(scene.Attributes.CanPowerHit);

		// Regeneration restores 0.25 in 20 s and CanPowerHit is back by 21 s. Starting from 1,
		// another second leaves power at exactly 1.
		Engine.Seconds(20f);
		Assert.Equal(0.25f, scene.Attributes.AmountPower, 2);
		Engine.Seconds(1f);
		Assert.True(scene.Attributes.CanPowerHit);
		scene.Attributes.AssignMana(1f);
		Engine.Seconds(1f);
		Assert.Equal(1f, scene.Attributes.AmountPower);
	}

	[Fact]
	public void RefillsSpendOneBoughtChargeAndDoNothingWithoutOne()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		Engine.Frames(1);
		scene.Attributes.AssignHealth(0.3f);
		scene.Attributes.AssignMana(0.3f);
		// With no saved Health or Mana charges, both refills leave 0.3 unchanged.
		scene.Attributes.RefillHealth();
		scene.Attributes.RefillMana();
		Assert.Equal(0.3f, scene.Attributes.AmountHealth, 3);
		Assert.Equal(0.3f, scene.Attributes.AmountPower, 3);

		PlayerPrefs.SetInt("Health", 2);
		PlayerPrefs.SetInt("Mana", 1);
		// With charges, each refill fills its value to 1 and spends one charge: Health 2 to 1,
		// Mana 1 to 0.
		scene.Attributes.RefillHealth();
		scene.Attributes.RefillMana();
		Assert.Equal(1f, scene.Attributes.AmountHealth);
		Assert.Equal(1f, scene.Attributes.PowerBar.fillAmount);
		Assert.Equal(1, PlayerPrefs.GetInt("Health"));
		Assert.Equal(0, PlayerPrefs.GetInt("Mana"));
	}

	[Fact]
	public void RegenIconsShowWhenHealthOrEnergyRunLow()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		Engine.Frames(1);
		Assert.False(scene.Attributes.HealthImageRegen.activeSelf);
		Assert.False(scene.Attributes.EnergyImageRegen.activeSelf);
		// At 0.15 health and 0.2 power, both regen icons show after a frame.
		scene.Attributes.AssignHealth(0.15f);
		scene.Attributes.AssignMana(0.2f);
		Engine.Frames(1);
		Assert.True(scene.Attributes.HealthImageRegen.activeSelf);
		Assert.True(scene.Attributes.EnergyImageRegen.activeSelf);
	}

	[Fact]
	public void OnLevel8HalfHealthCallsTheSecondCinematic()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl8");
		GameObject aswathama = Enemy("Aswathama", 30f);
		Health(aswathama, 1000f);
		aswathama.AddComponent<AswathamaAI>().TargetPlayer = scene.Player;
		Engine.Set(scene.Movement, "AswathamaRef", aswathama);
		Engine.Frames(1);
		// At 0.55 health the flag stays off; 0.5 sets PlayCinematic2 on the next frame, so exactly
		// half counts.
		scene.Attributes.AssignHealth(0.55f);
		Engine.Frames(1);
		Assert.False(GMLevel8.PlayCinematic2);
		scene.Attributes.AssignHealth(0.5f);
		Engine.Frames(1);
		Assert.True(GMLevel8.PlayCinematic2);
	}
}
