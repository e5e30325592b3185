/*
 * Drives each boss through its fight in a scene built for that boss's level. The boss body gets a
 * health script and an AI aimed at the scene's player. Then touches, forced animator states and
 * direct damage calls stand in for the fight. Asserts follow each step: the player's health after
 * a hit, how far the boss moved in a second, and what death brings. That is a dropped coin, a
 * dialogue flowchart that returns control once its end flag is set, a cinematic, or the boss being
 * destroyed after a delay.
 */
using UnityEngine;
using Xunit;

public class BossTests : SceneTest
{
	static Fungus.Flowchart Dialogue(string tag)
	{
		// Makes an inactive object with a Flowchart. The boss must switch it on at death, and the
		// test ends the dialogue by setting a boolean on it.
		GameObject flowchart = Make(tag, tag);
		flowchart.SetActive(false);
		return flowchart.AddComponent<Fungus.Flowchart>();
	}

	[Fact]
	public void BiluFightsRunsItsDialogueAfterDeathAndLeavesWhenItEnds()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		GameObject body = Enemy("Bilu", 10f);
		BiluHealthScript health = body.AddComponent<BiluHealthScript>();
		health.HealthBar = Lvl1Scene.Bar("BiluBar", 1f);
		BiluAIScript bilu = body.AddComponent<BiluAIScript>();
		bilu.anim = body.GetComponent<Animator>();
		bilu.Target = scene.Player;
		bilu.PlayerController = scene.PlayerController;
		bilu.FlowChart4 = Dialogue("FlowChart4").gameObject;
		bilu.BiluHealthBar = Make("BiluHealthBar");
		bilu.CoinPrefab = CoinPrefab();
		bilu.ButtonScript = scene.Buttons.gameObject;
		Engine.Frames(1);

		Touch(body, "OnTriggerEnter", scene.Player);
		// The player's entry shows Bilu's health bar.
		Assert.True(bilu.BiluHealthBar.activeSelf);
		Play(body, "Attack2");
		Touch(body, "OnTriggerStay", scene.Player);
		Touch(body, "OnTriggerStay", scene.Player);
		// Two stays in Attack2 must leave the player at 0.9, so 0.1 is lost over both contacts.
		Assert.Equal(0.9f, scene.Attributes.AmountHealth, 3);
		Touch(body, "OnTriggerExit", scene.Player);
		Play(body, "Jog");
		Engine.Seconds(1f);
		// With the player gone and Jog forced, one second must take Bilu below x 10.
		Assert.True(body.transform.position.x < 10f);

		// This touch is on the player's trigger with Bilu as the other object, which lets the
		// player's swings below reach Bilu.
		Touch(scene.Player, "OnTriggerEnter", body);
		for (int hit = 0; hit < 10; hit++)
			Swing(scene, body);
		// Ten swings kill Bilu, and its health bar must be hidden at death.
		Assert.True(health.IsDead);
		Assert.False(health.HealthBar.gameObject.activeSelf);
		// Two frames pass before the coin, the dialogue and the disabled player controller are
		// checked.
		Engine.Frames(2);
		Assert.Equal(1, Coins());
		Assert.True(bilu.FlowChart4.activeSelf);
		Assert.False(scene.PlayerController.activeSelf);
		Assert.True(body.transform.GetChild(0).gameObject.activeSelf);

		bilu.FlowChart4.GetComponent<Fungus.Flowchart>().SetBooleanVariable("Flow4Ended", true);
		// The two asserts around 0.98 and 1.02 s show Bilu is removed about one second after
		// Flow4Ended is set.
		Engine.Seconds(0.98f);
		Assert.True(bilu != null);
		Engine.Seconds(0.04f);
		Assert.True(bilu == null);
		// There is still exactly one coin, the player controller is back on, and the engine logged
		// no errors.
		Assert.Equal(1, Coins());
		Assert.True(scene.PlayerController.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	static FlinAIScript Flin(Lvl1Scene scene, out FlinHealthScript health)
	{
		// Builds Flin the same way as Bilu and returns its health script through out, so tests can
		// deal damage to it directly.
		GameObject body = Enemy("Flin", 10f);
		health = body.AddComponent<FlinHealthScript>();
		health.HealthBar = Lvl1Scene.Bar("FlinBar", 1f);
		FlinAIScript flin = body.AddComponent<FlinAIScript>();
		flin.anim = body.GetComponent<Animator>();
		flin.Target = scene.Player;
		flin.PlayerController = scene.PlayerController;
		flin.FlowChart3 = Dialogue("FlowChart3").gameObject;
		flin.FlinHealthBar = Make("FlinHealthBar");
		flin.CoinPrefab = CoinPrefab();
		flin.ButtonScripts = scene.Buttons.gameObject;
		return flin;
	}

	[Fact]
	public void FlinRunsItsDialogueAfterDeathAndLeavesWhenItEnds()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		FlinAIScript flin = Flin(scene, out FlinHealthScript health);
		Engine.Frames(1);
		Touch(flin.gameObject, "OnTriggerEnter", scene.Player);
		Play(flin.gameObject, "HairAttack");
		Touch(flin.gameObject, "OnTriggerStay", scene.Player);
		Touch(flin.gameObject, "OnTriggerStay", scene.Player);
		Assert.Equal(0.9f, scene.Attributes.AmountHealth, 3);

		// Four direct damage calls kill Flin without any player swings.
		for (int hit = 0; hit < 4; hit++)
			health.DamageTakenFromPow();
		Engine.Frames(2);
		Assert.Equal(1, Coins());
		Assert.True(flin.FlowChart3.activeSelf);
		Assert.False(scene.PlayerController.activeSelf);
		flin.FlowChart3.GetComponent<Fungus.Flowchart>().SetBooleanVariable("Flow3Ended", true);
		Engine.Seconds(0.98f);
		Assert.True(flin != null);
		Engine.Seconds(0.04f);
		Assert.True(flin == null);
		Assert.True(scene.PlayerController.activeSelf);
	}

	[Fact]
	public void FlinsHairAttackFlagIsClearedBySetting()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		FlinAIScript flin = Flin(scene, out FlinHealthScript health);
		Engine.Frames(1);
		// Stays repeat until AttackIndex reaches 7. The 200 cap makes a boss that never gets there
		// fail the assert instead of looping forever.
		for (int contact = 0; contact < 200 && flin.AttackIndex < 7; contact++)
			Touch(flin.gameObject, "OnTriggerStay", scene.Player);
		Assert.True(flin.AttackIndex >= 7);
		Assert.True(Flag(flin.gameObject, "CanHairAttack"));
		// CanHairAttack is set at that point and must be cleared within 1.02 s of further play.
		Engine.Seconds(1.02f);
		Assert.False(Flag(flin.gameObject, "CanHairAttack"));
	}

	[Fact]
	public void DazbogChasesOnceAllowedHitsOncePerSwingAndGoesAfterDeath()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl2");
		GameObject body = Enemy("Dazbog", 10f);
		EnemyHealth health = Health(body, 500f);
		DazbogAI dazbog = body.AddComponent<DazbogAI>();
		dazbog.PlayerTarget = scene.Player;
		WaitsThenChases(dazbog, () => dazbog.CanChase = true, 8f);

		Touch(body, "OnTriggerEnter", scene.Player);
		Play(body, "Attack1");
		Engine.Frames(3);
		// Three frames in Attack1 cost the player a total of 0.1.
		Assert.Equal(0.9f, scene.Attributes.AmountHealth, 3);
		// Three Pow attacks on 500 health must set CanDie within one frame.
		health.DamageTakenFromPowAttack();
		health.DamageTakenFromPowAttack();
		health.DamageTakenFromPowAttack();
		Engine.Frames(1);
		Assert.True(Flag(body, "CanDie"));
		// Dazbog must be destroyed by 2.05 s after that.
		Engine.Seconds(2.05f);
		Assert.True(dazbog == null);
	}

	[Fact]
	public void GeopardoHitsOnlyWhileThePlayerIsInsideAndDropsA100Coin()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl2");
		GameObject body = Enemy("Geopardo");
		GeopardoHealthScript health = body.AddComponent<GeopardoHealthScript>();
		health.HealthBar = Lvl1Scene.Bar("GeopardoBar", 1f);
		health.FullHealthBar = Make("GeopardoFrame");
		GeopardoAI geopardo = body.AddComponent<GeopardoAI>();
		geopardo.playerTarget = scene.Player;
		geopardo.Coin100prefab = CoinPrefab();
		Engine.Frames(1);
		Play(body, "Attack3");
		Engine.Frames(2);
		// An attack before the player is inside costs nothing, so health stays at 1.
		Assert.Equal(1f, scene.Attributes.AmountHealth);
		Touch(body, "OnTriggerEnter", scene.Player);
		Engine.Frames(3);
		Assert.Equal(0.9f, scene.Attributes.AmountHealth, 3);
		Touch(body, "OnTriggerExit", scene.Player);
		Play(body, "Idle");
		Engine.Frames(1);
		Play(body, "Attack4");
		Engine.Frames(2);
		// After the exit, Attack4 also costs nothing, so health stays at 0.9.
		Assert.Equal(0.9f, scene.Attributes.AmountHealth, 3);

		for (int hit = 0; hit < 4; hit++)
			health.DamageTakenFromPowAttack();
		// Four Pow attacks kill Geopardo; within 3.05 s it is gone and exactly one coin has
		// dropped.
		Engine.Seconds(3.05f);
		Assert.True(geopardo == null);
		Assert.Equal(1, Coins());
	}

	[Fact]
	public void ZahaksDeathStartsTheLevel5Cinematic()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl5");
		GameObject body = Enemy("Zahak", 10f);
		EnemyHealth health = Health(body, 1000f);
		ZahakAI zahak = body.AddComponent<ZahakAI>();
		zahak.PlayerTarget = scene.Player;
		zahak.HealthObject = body;
		zahak.ZakCam2 = Make("ZakCam2");
		zahak.ZakCam2.SetActive(false);
		zahak.Particle1Prefab = CoinPrefab();
		zahak.Particle2Prefab = Engine.Prefab("Particle2");
		ZahakLevel5Cinematic cinematic = body.AddComponent<ZahakLevel5Cinematic>();
		cinematic.enabled = false;
		cinematic.Player = scene.Player;
		cinematic.PlayerPos = Make("CinematicSpot").transform;
		cinematic.PlayerPos.position = new Vector3(3, 0, 3);
		cinematic.Cam2 = Make("Cam2");
		cinematic.Particle1 = Make("Particle1");
		cinematic.Particle2 = Make("Particle2");
		cinematic.PlayerPart1 = Make("Part1", "Untagged", scene.Player);
		cinematic.PlayerPart2 = Make("Part2", "Untagged", scene.Player);
		cinematic.PlayerPart3 = Make("Part3", "Untagged", scene.Player);
		cinematic.TransitionWindow = Make("Transition");
		cinematic.TransitionWindow.SetActive(false);
		Engine.Frames(1);
		zahak.CanChase = true;
		Touch(body, "OnTriggerEnter", scene.Player);
		Play(body, "Attack1");
		Engine.Frames(3);
		Assert.Equal(0.9f, scene.Attributes.AmountHealth, 3);
		Engine.Seconds(2.2f);
		// After 2.2 s of play, exactly one Particle2 clone must exist.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name.StartsWith("Particle2(Clone)"));

		// Five Pow attacks on 1000 health end the fight. The next frame must have enabled the
		// cinematic and shown ZakCam2.
		for (int hit = 0; hit < 5; hit++)
			health.DamageTakenFromPowAttack();
		Engine.Frames(1);
		Assert.True(cinematic.enabled);
		Assert.True(zahak.ZakCam2.activeSelf);
		Engine.Frames(1);
		// One frame later, the cinematic has put the player at the spot (3, 0, 3) and blocked the
		// player's movement.
		Assert.Equal(new Vector3(3, 0, 3), scene.Player.transform.position);
		Assert.True(scene.Movement.IsBlocking);
		// By 2.05 s the player's parts are hidden. The transition window shows only after 6 more
		// seconds, 8.05 s in all.
		Engine.Seconds(2.05f);
		Assert.False(cinematic.PlayerPart1.activeSelf);
		Assert.False(cinematic.TransitionWindow.activeSelf);
		Engine.Seconds(6f);
		Assert.True(cinematic.TransitionWindow.activeSelf);
	}

	[Fact]
	public void GuenaBlocksAttacksAndDropsOne100Coin()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl6");
		GameObject body = Enemy("Guena");
		EnemyHealth health = Health(body, 1000f);
		GuenaAI guena = body.AddComponent<GuenaAI>();
		guena.targetPlayer = scene.Player;
		guena.Coin100Prefab = CoinPrefab();
		// The Movement component's GuenaRef field is set by name to this body.
		Engine.Set(scene.Movement, "GuenaRef", body);
		Engine.Frames(1);
		Touch(body, "OnTriggerEnter", scene.Player);
		Engine.Frames(1);
		// Once the player is inside, Guena's NavMeshAgent must be off.
		Assert.False(body.GetComponent<NavMeshAgent>().enabled);
		Play(body, "Attack3");
		Engine.Frames(3);
		// Attack3 costs 0.05, half the 0.1 that Bilu, Flin and Dazbog take per hit.
		Assert.Equal(0.95f, scene.Attributes.AmountHealth, 3);
		Play(body, "Block");
		Engine.Frames(1);
		Assert.True(guena.GuenaBlocking);

		Touch(body, "OnTriggerExit", scene.Player);
		scene.Player.transform.position = new Vector3(-10, 0, 0);
		Play(body, "Idle");
		Engine.Seconds(1f);
		// With the player moved to x -10 and Guena idle, one second must put Guena within 0.1 of x
		// -2.
		Assert.InRange(body.transform.position.x, -2.1f, -1.9f);

		for (int hit = 0; hit < 5; hit++)
			health.DamageTakenFromPowAttack();
		// Five Pow attacks kill Guena; within 3.05 s it is gone and exactly one coin has dropped.
		Engine.Seconds(3.05f);
		Assert.True(guena == null);
		Assert.Equal(1, Coins());
	}

	[Fact]
	public void TaniTeleportsAtItsStagesAndOpensTheNextLevelAtZero()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl7");
		GameObject body = Enemy("Tani", 10f);
		EnemyHealth health = Health(body, 1500f);
		TaniAI tani = body.AddComponent<TaniAI>();
		tani.targetPlayer = scene.Player;
		tani.Coin100Prefab = CoinPrefab();
		GameObject[] guards = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			guards[i] = Make("Asmodeous" + i);
			guards[i].SetActive(false);
		}
		tani.AsmodeousGP1 = guards[0];
		tani.AsmodeousGP2 = guards[1];
		tani.AsmodeousGP3 = guards[2];
		tani.AsmodeousGP4 = guards[3];
		tani.particlesystem = Make("Teleport");
		tani.TaniPosition1 = Make("Spot1").transform;
		tani.TaniPosition1.position = new Vector3(20, 0, 0);
		tani.TaniPosition2 = Make("Spot2").transform;
		tani.TaniPosition2.position = new Vector3(-20, 0, 0);
		tani.NextLev = Make("NextLevel");
		tani.NextLev.SetActive(false);
		Engine.Frames(1);

		Touch(scene.Player, "OnTriggerEnter", body);
		for (int hit = 0; hit < 6; hit++)
			Swing(scene, body);
		// Six swings take health from 1500 to 1200, 50 per swing on average. This reaches the
		// first stage: guard 0 shows, Tani stands at x 20, and the teleport effect is on.
		Assert.Equal(1200f, health.Health);
		Assert.True(guards[0].activeSelf);
		Assert.Equal(20f, body.transform.position.x);
		Assert.True(tani.particlesystem.activeSelf);
		Engine.Seconds(0.52f);
		// The teleport effect must be off again within 0.52 s.
		Assert.False(tani.particlesystem.activeSelf);

		(float health, int guard, float x)[] stages = { (1000f, 1, -20f), (800f, 2, 20f), (500f, 3, -20f) };
		// Each stage swings until health is at or below its threshold. It then checks that the
		// next guard is shown and that Tani's x has switched between -20 and 20.
		foreach (var stage in stages)
		{
			while (health.Health > stage.health)
				Swing(scene, body);
			Assert.True(guards[stage.guard].activeSelf);
			Assert.Equal(stage.x, body.transform.position.x);
		}
		// NextLev opens only once health reaches 0.
		Assert.False(tani.NextLev.activeSelf);
		while (health.Health > 0)
			Swing(scene, body);
		Assert.True(tani.NextLev.activeSelf);
		Engine.Seconds(3.05f);
		Assert.True(tani == null);
		Assert.Equal(1, Coins());
	}

	[Fact]
	public void AsmodeousChasesFromTheStartAndDropsOne100Coin()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl7");
		GameObject body = Enemy("Asmodeous", 10f);
		EnemyHealth health = Health(body, 400f);
		AsmodeousAI asmodeous = body.AddComponent<AsmodeousAI>();
		asmodeous.targetPlayer = scene.Player;
		asmodeous.Coin100Prefab = CoinPrefab();
		Engine.Seconds(1f);
		// Nothing enables the chase here, yet one second must bring Asmodeous to within 0.1 of x
		// 7.
		Assert.InRange(body.transform.position.x, 6.9f, 7.1f);
		Touch(body, "OnTriggerEnter", scene.Player);
		Play(body, "Attack2");
		Engine.Frames(3);
		Assert.Equal(0.95f, scene.Attributes.AmountHealth, 3);

		// Two Pow attacks on 400 health kill Asmodeous.
		health.DamageTakenFromPowAttack();
		health.DamageTakenFromPowAttack();
		Engine.Seconds(3.05f);
		Assert.True(asmodeous == null);
		Assert.Equal(1, Coins());
	}

	[Fact]
	public void AswathamasDeathCallsTheSecondLevel8Cinematic()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl8");
		GameObject body = Enemy("Aswathama", 10f);
		EnemyHealth health = Health(body, 1000f);
		AswathamaAI aswathama = body.AddComponent<AswathamaAI>();
		aswathama.TargetPlayer = scene.Player;
		Engine.Set(scene.Movement, "AswathamaRef", body);
		Engine.Frames(1);
		Touch(body, "OnTriggerEnter", scene.Player);
		Play(body, "Attack3");
		Engine.Frames(3);
		Assert.Equal(0.95f, scene.Attributes.AmountHealth, 3);
		Touch(body, "OnTriggerExit", scene.Player);
		Play(body, "Idle");
		Engine.Seconds(1f);
		Assert.InRange(body.transform.position.x, 7.9f, 8.1f);

		// PlayCinematic2 is static on GMLevel8, and it must be false until this death sets it.
		Assert.False(GMLevel8.PlayCinematic2);
		for (int hit = 0; hit < 5; hit++)
			health.DamageTakenFromPowAttack();
		Engine.Frames(1);
		Assert.True(GMLevel8.PlayCinematic2);
		// After death, a player entry must set none of the attack or block flags.
		Touch(body, "OnTriggerEnter", scene.Player);
		Engine.Frames(1);
		Assert.DoesNotContain(new[] { "CanAttack1", "CanAttack2", "CanAttack3", "CanBlock" }, flag => Flag(body, flag));
	}
}
