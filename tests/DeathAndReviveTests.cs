/*
 * Checks the death screen. It mirrors the saved white gem, coin, yellow gem and blue gem counts,
 * swaps canvases when the player dies, and allows revive with seven white gems but not with four.
 * It then either restores the player for five white gems or requests scene 0 and removes the
 * player. DeathScreen wires every ResetKatiya field to fresh objects. Die forces a death through
 * the attributes and animator, stepping one frame after each step.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DeathAndReviveTests : SceneTest
{
	static ResetKatiya DeathScreen(Lvl1Scene scene)
	{
		ResetKatiya screen = Make("DeathScreen").AddComponent<ResetKatiya>();
		screen.FindPlayer = scene.Player;
		screen.NormalCanvas = Make("NormalCanvas");
		screen.DeathCanvas = Make("DeathCanvas");
		screen.DeathCanvas.SetActive(false);
		screen.CurrentWG = Make("WG").AddComponent<Text>();
		screen.CurrentCoin = Make("Coin").AddComponent<Text>();
		screen.CurrentYG = Make("YG").AddComponent<Text>();
		screen.CurrentBG = Make("BG").AddComponent<Text>();
		screen.Revive = Make("Revive").AddComponent<Button>();
		screen.Death = Make("Die").AddComponent<Button>();
		screen.ButtonDeactive = Make("ReviveOff").AddComponent<Image>();
		return screen;
	}

	static void Die(Lvl1Scene scene)
	{
		// Health is lowered to 0.1 before the single boss hit. The Death state is played a frame
		// later, and the death screen assertions follow from that.
		scene.Attributes.AssignHealth(0.1f);
		scene.Attributes.TakeDamageFromBoss();
		Engine.Frames(1);
		scene.PlayerAnimator.Play("Death");
		Engine.Frames(1);
	}

	[Fact]
	public void ReviveForFiveWhiteGemsRestoresThePlayer()
	{
		PlayerPrefs.SetInt("WhiteGem", 7);
		PlayerPrefs.SetInt("Coin", 300);
		PlayerPrefs.SetInt("YellowGem", 2);
		PlayerPrefs.SetInt("BlueGem", 1);
		Lvl1Scene scene = Lvl1Scene.Build();
		ResetKatiya screen = DeathScreen(scene);
		Engine.Frames(1);
		Assert.Equal(new[] { "7", "300", "2", "1" }, new[] { screen.CurrentWG.text, screen.CurrentCoin.text, screen.CurrentYG.text, screen.CurrentBG.text });

		Die(scene);
		Assert.True(screen.DeathCanvas.activeSelf);
		Assert.False(screen.NormalCanvas.activeSelf);
		Assert.True(screen.Revive.enabled);
		Assert.False(screen.ButtonDeactive.enabled);

		// After RevivePlayer, health and power read 1 and IsDead and CanDie are cleared. Seven
		// white gems become 2, so the revive costs five. No level load is requested, so the revive
		// keeps the player in the current scene.
		screen.RevivePlayer();
		scene.PlayerAnimator.Play("Idle");
		Engine.Seconds(2f);
		Assert.Equal(1f, scene.Attributes.AmountHealth);
		Assert.Equal(1f, scene.Attributes.AmountPower);
		Assert.False(scene.Attributes.IsDead);
		Assert.False(scene.PlayerAnimator.GetBool("CanDie"));
		Assert.Equal(2, PlayerPrefs.GetInt("WhiteGem"));
		Assert.True(scene.Player != null);
		Assert.Null(Application.levelRequested);
	}

	[Fact]
	public void WithFewerThanFiveWhiteGemsReviveStaysDisabled()
	{
		PlayerPrefs.SetInt("WhiteGem", 4);
		Lvl1Scene scene = Lvl1Scene.Build();
		ResetKatiya screen = DeathScreen(scene);
		Engine.Frames(1);
		Die(scene);
		Assert.True(screen.DeathCanvas.activeSelf);
		Assert.False(screen.Revive.enabled);
		Assert.True(screen.ButtonDeactive.enabled);
	}

	[Fact]
	public void GivingUpRemovesThePlayerAndLoadsSceneZero()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		ResetKatiya screen = DeathScreen(scene);
		Engine.Frames(1);
		Die(scene);
		Assert.Null(Application.levelRequested);

		// Giving up hides the death canvas at once, requests scene 0 on the next frame, and has
		// removed the player within 1.6 seconds.
		screen.DiePlayer();
		Assert.False(screen.DeathCanvas.activeSelf);
		Engine.Frames(1);
		Assert.Equal(0, Application.levelRequested);
		Engine.Seconds(1.6f);
		Assert.True(scene.Player == null);
	}
}
