/*
 * Checks how many hits each enemy health component takes before it dies, what its bar shows, and
 * that its frame or bar is hidden at death. HitUntilDead applies one kind of hit until the dead
 * check passes, stopping at 50 hits. It returns the hit count and the bar value read just before
 * the last hit. Scripted makes a fresh component of the given type and hands its wiring lambda a
 * bar filled to 1 and a frame object, so each case starts from a new script.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyHealthTests : SceneTest
{
	[Fact]
	public void PlayerHitsTakeGeopardosHealthAndBarUntilItDies()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl2");
		GameObject geopardo = Enemy("Geopardo");
		GeopardoHealthScript health = geopardo.AddComponent<GeopardoHealthScript>();
		health.HealthBar = Lvl1Scene.Bar("GeopardoBar", 1f);
		health.FullHealthBar = Make("GeopardoBarFrame");
		Engine.Frames(1);
		// The Geopardo first enters the player's trigger, so the swings land on it. Nine swings
		// leave 50 health and a 0.1 bar, which fits 50 per swing out of 500, and the tenth swing
		// kills.
		Touch(scene.Player, "OnTriggerEnter", geopardo);
		for (int hit = 0; hit < 9; hit++)
			Swing(scene, geopardo);
		Assert.Equal(50f, health.Health);
		Assert.Equal(0.1f, health.HealthBar.fillAmount, 3);
		Assert.False(health.IsDead);
		Swing(scene, geopardo);
		Assert.True(health.IsDead);
		Assert.False(health.FullHealthBar.activeSelf);
	}

	/// <summary>Hits each script with one kind of hit until it dies and reports how many it took and
	/// the bar it showed before the last one.</summary>
	static (int hits, float bar) HitUntilDead(Component health, Action hit, Func<bool> dead, Func<float> bar)
	{
		Engine.Frames(1);
		int hits = 0;
		// Starts at 1 so a script that is already dead reports a full bar and zero hits.
		float before = 1f;
		// The cap of 50 stops a script that never dies from looping forever. Such a script returns
		// 50, which no expected count here matches.
		while (!dead() && hits < 50)
		{
			// The bar is read before each hit, so the result shows the bar as it stood before the
			// killing hit.
			before = bar();
			hit();
			hits++;
		}
		return (hits, before);
	}

	static T Scripted<T>(Action<T, Image, GameObject> wire) where T : Component
	{
		T script = Make(typeof(T).Name).AddComponent<T>();
		wire(script, Lvl1Scene.Bar("Bar", 1f), Make("Frame"));
		return script;
	}

	[Fact]
	public void EachHealthScriptDiesAtItsOwnThreshold()
	{
		// With HealthFactor 2 the bar still shows 0.625 before the fourth normal hit, three hits
		// of 0.125 each, yet that hit kills. Death comes before the bar empties. With HealthFactor
		// 1, a single power attack kills.
		EnemyHealth enemy = Scripted<EnemyHealth>((s, bar, frame) => { s.HealthBar = bar; s.FullHealthBar = frame; s.HealthFactor = 2f; });
		Assert.Equal((4, 0.625f), HitUntilDead(enemy, enemy.DamageTaken, () => enemy.IsDead, () => enemy.HealthBar.fillAmount));
		Assert.False(enemy.FullHealthBar.activeSelf);
		enemy = Scripted<EnemyHealth>((s, bar, frame) => { s.HealthBar = bar; s.FullHealthBar = frame; s.HealthFactor = 1f; });
		Assert.Equal(1, HitUntilDead(enemy, enemy.DamageTakenFromPowAttack, () => enemy.IsDead, () => 0).hits);

		EnemySoldierHealth soldier = Scripted<EnemySoldierHealth>((s, bar, frame) => { s.HealthBar = bar; s.FullHealthBar = frame; });
		// A bar of 0.25 before the fourth hit means each normal hit takes a quarter.
		Assert.Equal((4, 0.25f), HitUntilDead(soldier, soldier.DamageTaken, () => soldier.IsDead, () => soldier.HealthBar.fillAmount));
		Assert.False(soldier.FullHealthBar.activeSelf);
		soldier = Scripted<EnemySoldierHealth>((s, bar, frame) => { s.HealthBar = bar; s.FullHealthBar = frame; });
		Assert.Equal(1, HitUntilDead(soldier, soldier.DamageTakenFromPowAttack, () => soldier.IsDead, () => 0).hits);

		// Bilu and Flin get only a bar. Ten normal hits or four power hits kill, and the bar's own
		// object is hidden at death.
		BiluHealthScript bilu = Scripted<BiluHealthScript>((s, bar, frame) => s.HealthBar = bar);
		Assert.Equal(10, HitUntilDead(bilu, bilu.DamageTaken, () => bilu.IsDead, () => 0).hits);
		Assert.False(bilu.HealthBar.gameObject.activeSelf);
		bilu = Scripted<BiluHealthScript>((s, bar, frame) => s.HealthBar = bar);
		Assert.Equal(4, HitUntilDead(bilu, bilu.DamageTakenFromPow, () => bilu.IsDead, () => 0).hits);

		FlinHealthScript flin = Scripted<FlinHealthScript>((s, bar, frame) => s.HealthBar = bar);
		Assert.Equal(10, HitUntilDead(flin, flin.DamageTaken, () => flin.IsDead, () => 0).hits);
		Assert.False(flin.HealthBar.gameObject.activeSelf);
		flin = Scripted<FlinHealthScript>((s, bar, frame) => s.HealthBar = bar);
		Assert.Equal(4, HitUntilDead(flin, flin.DamageTakenFromPow, () => flin.IsDead, () => 0).hits);

		VulkanHealthScript vulkan = Scripted<VulkanHealthScript>((s, bar, frame) => { s.HealthBar = bar; s.FullHealthBar = frame; });
		// Vulkan's bar drops 0.125 per normal hit, so eight hits kill. Power attacks go 1, 0.625,
		// 0.25, a drop of 0.375 each, and the third one kills.
		Assert.Equal((8, 0.125f), HitUntilDead(vulkan, vulkan.DamageTaken, () => vulkan.IsDead, () => vulkan.HealthBar.fillAmount));
		Assert.False(vulkan.FullHealthBar.activeSelf);
		vulkan = Scripted<VulkanHealthScript>((s, bar, frame) => { s.HealthBar = bar; s.FullHealthBar = frame; });
		Assert.Equal((3, 0.25f), HitUntilDead(vulkan, vulkan.DamageTakenFromPowAttack, () => vulkan.IsDead, () => vulkan.HealthBar.fillAmount));

		GeopardoHealthScript geopardo = Scripted<GeopardoHealthScript>((s, bar, frame) => { s.HealthBar = bar; s.FullHealthBar = frame; });
		Assert.Equal(4, HitUntilDead(geopardo, geopardo.DamageTakenFromPowAttack, () => geopardo.IsDead, () => 0).hits);
		Assert.Equal(0f, geopardo.HealthBar.fillAmount);

		// Enemy2's HealthBar is the frame object itself, tracked through its local scale x. That
		// scale reaches 0 after twelve hits, and the object is then hidden.
		Enemy2HealthScript enemy2 = Scripted<Enemy2HealthScript>((s, bar, frame) => s.HealthBar = frame);
		Assert.Equal(12, HitUntilDead(enemy2, enemy2.DamageTaken, () => enemy2.IsDead, () => 0).hits);
		Assert.Equal(0f, enemy2.HealthBar.transform.localScale.x, 3);
		Assert.False(enemy2.HealthBar.activeSelf);
	}

	[Fact]
	public void DazbogTakesNoDamageUntilVulnerable()
	{
		DazbogHealthScript dazbog = Scripted<DazbogHealthScript>((s, bar, frame) => { s.HealthBar = bar; s.FullHealthBar = frame; });
		Engine.Frames(1);
		// Until IsVurnable is set, both hit kinds leave the 500 health and the full bar untouched.
		dazbog.DamageTaken();
		dazbog.DamageTakenFromPowAttack();
		Assert.Equal(500f, dazbog.Health);
		Assert.Equal(1f, dazbog.HealthBar.fillAmount);

		dazbog.IsVurnable = true;
		Assert.Equal(10, HitUntilDead(dazbog, dazbog.DamageTaken, () => dazbog.IsDead, () => 0).hits);
		Assert.False(dazbog.FullHealthBar.activeSelf);
	}
}
