/*
 * Checks the coin pickups and the store, upgrade and tab screens against the totals saved in
 * PlayerPrefs. Screens are built with Wired, so each UI field has its own object, and are read
 * after a frame or two, once their updates have written the coin text and switched the buy images.
 * Purchases go through each screen's public handler and are checked by the coins spent and the
 * count saved. Ring screens step with keys or Left/RightMove, and swipe screens follow a
 * SwipeControl's currentValue. Each purchase spends from whatever total is saved at that moment,
 * including totals another screen changed.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
	/// <summary>
	/// Reads a non-public Image field by name through Engine.Get.
	/// </summary>
	static Image Image(Component script, string field)
	{
		return Engine.Get<Image>(script, field);
	}

	/// <summary>
	/// A crate tagged Enemy touches the pickup first; only the player's touch collects it, and the
	/// pickup is gone after a frame.
	/// </summary>
	static void Pickup<T>(Lvl1Scene scene) where T : Component
	{
		GameObject coin = Make(typeof(T).Name);
		coin.AddComponent<T>();
		Touch(coin, "OnTriggerEnter", Make("Crate", "Enemy"));
		Touch(coin, "OnTriggerEnter", scene.Player);
		Engine.Frames(1);
		Assert.True(coin == null);
	}

	[Fact]
	public void CoinPickupsAddToTheSavedTotalAndDisappear()
	{
		// 10 + 25 + 50 + 100 = 185, so the crate touches added nothing; EnemiesKilledCount staying
		// 0 shows they counted no kill either.
		PlayerPrefs.SetInt("Coin", 10);
		Lvl1Scene scene = Lvl1Scene.Build();
		Engine.Frames(1);
		Pickup<Coin25Script>(scene);
		Pickup<Coin50Script>(scene);
		Pickup<Coin100Script>(scene);
		Assert.Equal(185, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(0, GMLevel6.EnemiesKilledCount);
	}

	[Fact]
	public void StoreSpendsThePriceSavesACountAndShowsWhichItemsCoinsCover()
	{
		PlayerPrefs.SetInt("Coin", 1000);
		PlayerPrefs.SetInt("Mana", 2);
		StoreScript store = Wired<StoreScript>();
		Engine.Frames(1);
		// At 1000 coins, the health, white gem and green gem buy images are active and the blue
		// gem's is inactive.
		Assert.Equal("1000", store.CoinCount.text);
		Assert.True(Image(store, "HealthBuyActive").enabled && !Image(store, "HealthBuyDeActive").enabled);
		Assert.True(Image(store, "WhiteGemBuyActive").enabled);
		Assert.True(Image(store, "GreenGemBuyActive").enabled);
		Assert.True(Image(store, "BlueGemBuyDeActive").enabled);

		// Health costs 100: 1000 goes to 900 and the count shows x1. Mana then costs 70 and adds
		// to the saved 2, giving x3 and 830 coins.
		store.BuyHealth();
		Assert.Equal(900, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("Health"));
		Assert.Equal("x1", Engine.Get<Text>(store, "TotalHealth").text);
		store.BuyMana();
		Engine.Frames(2);
		Assert.Equal(3, PlayerPrefs.GetInt("Mana"));
		Assert.Equal("x3", Engine.Get<Text>(store, "TotalEnergy").text);
		Assert.Equal("830", store.CoinCount.text);

		// The white gem costs 500: 830 goes to 330, and its buy image switches to inactive.
		store.BuyWG();
		Engine.Frames(2);
		Assert.Equal(330, PlayerPrefs.GetInt("Coin"));
		Assert.False(Image(store, "WhiteGemBuyActive").enabled);
		Assert.True(Image(store, "WhiteGemBuyDeActive").enabled);
		// The saved total is shared, so a 25-coin pickup in a freshly built scene makes 355.
		Pickup<Coin25Script>(Lvl1Scene.Build());
		Assert.Equal(355, PlayerPrefs.GetInt("Coin"));

		// The green, yellow and blue gems together spend exactly 61000, and each saves a count of
		// 1.
		PlayerPrefs.SetInt("Coin", 61000);
		store.BuyGG();
		store.BuyYG();
		store.BuyBG();
		Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("GreenGem") * PlayerPrefs.GetInt("YellowGem") * PlayerPrefs.GetInt("BlueGem"));
	}

	[Fact]
	public void StoreButtonsNeedCoinsThatCoverThePrice()
	{
		// 99 coins cannot cover the 100 health price but do cover mana's.
		PlayerPrefs.SetInt("Coin", 99);
		StoreScript store = Wired<StoreScript>();
		Engine.Frames(2);
		Assert.False(Image(store, "HealthBuyActive").enabled);
		Assert.True(Image(store, "HealthBuyDeActive").enabled);
		Assert.True(Image(store, "ManaBuyActive").enabled);
	}

	[Fact]
	public void RingShopStepsWithTheKeysAndBuysTheShownItem()
	{
		// 16670 is the sum of all six ring prices, so the buying loop ends at exactly 0.
		PlayerPrefs.SetInt("Coin", 16670);
		NewShopScript shop = Wired<NewShopScript>();
		Engine.Frames(1);
		Assert.True(Image(shop, "PicHealth").enabled && Image(shop, "PreviousBlueGem").enabled && Image(shop, "NextEnergy").enabled);
		Assert.Equal("Cost : 100", shop.CostText.text);

		// A steps left from item 0 and wraps to item 5, the blue gem; D steps right back to 0.
		Input.FeedKeyDown(KeyCode.A);
		Engine.Frames(2);
		Assert.Equal(5, shop.shopItemNumber);
		Assert.True(Image(shop, "PicBlueGem").enabled && Image(shop, "NextHealth").enabled);
		Assert.False(Image(shop, "PicHealth").enabled);
		Input.FeedKeyDown(KeyCode.D);
		Engine.Frames(1);
		Assert.Equal(0, shop.shopItemNumber);

		(string key, int price)[] items = { ("Health", 100), ("Mana", 70), ("WhiteGem", 500), ("YellowGem", 1000), ("GreenGem", 5000), ("BlueGem", 10000) };
		// Each Buy spends the shown item's price and saves a count of 1, then RightMove shows the
		// next item; six moves bring the ring back to 0.
		foreach (var item in items)
		{
			int coins = PlayerPrefs.GetInt("Coin");
			shop.Buy();
			Assert.Equal(coins - item.price, PlayerPrefs.GetInt("Coin"));
			Assert.Equal(1, PlayerPrefs.GetInt(item.key));
			shop.RightMove();
			Engine.Frames(1);
		}
		Assert.Equal(0, shop.shopItemNumber);
		Assert.Equal("0", shop.coinText.text);
		// At 0 coins Buy_Deactive shows. Putting 100 back shows Buy_Active after a frame, and
		// ChargeAmount shows the health count of 1.
		Assert.True(shop.Buy_Deactive.activeSelf);
		Assert.False(shop.Buy_Active.activeSelf);
		PlayerPrefs.SetInt("Coin", 100);
		Engine.Frames(1);
		Assert.True(shop.Buy_Active.activeSelf);
		Assert.Equal("1", shop.ChargeAmount.text);
	}

	/// <summary>
	/// Sets maxValue as the upper bound of currentValue; the swipe screens read the selection from
	/// this object.
	/// </summary>
	static SwipeControl Swiper(int maxValue)
	{
		SwipeControl swipe = Make("Swipe").AddComponent<SwipeControl>();
		swipe.maxValue = maxValue;
		return swipe;
	}

	/// <summary>
	/// A right-to-left swipe, with fromX above toX, raises the selection by one, and left-to-right
	/// lowers it.
	/// </summary>
	static void Swipe(float fromX, float toX)
	{
		Input.FeedTouch(new Vector2(fromX, 100), TouchPhase.Began);
		Engine.Frames(1);
		Input.FeedTouch(new Vector2(toX, 100), TouchPhase.Ended);
		// The screens read the selection on the frame after the swipe.
		Engine.Frames(2);
	}

	[Fact]
	public void SwipeShopSelectsByTouchAndBuysTheSelectedItem()
	{
		PlayerPrefs.SetInt("Coin", 600);
		UltraShopScript shop = Wired<UltraShopScript>();
		shop.CantBuyButton = Make("CantBuy").AddComponent<RawImage>();
		SwipeControl swipe = Swiper(5);
		shop.SwipeControlShop = swipe.gameObject;
		Engine.Frames(1);
		Assert.Equal("100", shop.CostText.text);
		Assert.False(shop.CantBuyButton.enabled);

		// Two right-to-left swipes select item 2, the white gem at 500.
		Swipe(300, 100);
		Swipe(300, 100);
		Assert.Equal(2, swipe.currentValue);
		Assert.Equal("500", shop.CostText.text);
		// 600 - 500 leaves 100 coins, and CantBuy then shows for the selected gem.
		shop.OnBuyPressed();
		Engine.Frames(1);
		Assert.Equal(100, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("WhiteGem"));
		Assert.Equal("1", shop.ChargeAmount.text);
		Assert.Equal("100", shop.CoinText.text);
		Assert.True(shop.CantBuyButton.enabled);

		// Three left-to-right swipes go from 2 to 1 to 0 and stay at 0, where 100 coins cover the
		// 100 price again.
		Swipe(100, 300);
		Swipe(100, 300);
		Swipe(100, 300);
		Assert.Equal(0, swipe.currentValue);
		Assert.False(shop.CantBuyButton.enabled);
		// A 20-pixel swipe is too short to change the selection.
		Swipe(100, 120);
		Assert.Equal(0, swipe.currentValue);

		// Another screen changes the saved total; the next purchase spends from it.
		PlayerPrefs.SetInt("Coin", 20000);
		(string key, int price)[] items = { ("Mana", 70), ("WhiteGem", 500), ("YellowGem", 1000), ("GreenGem", 5000), ("BlueGem", 10000) };
		// Each swipe moves one item up and the buy spends that item's price from the current
		// total; a sixth swipe stays at maxValue 5.
		foreach (var item in items)
		{
			Swipe(300, 100);
			int coins = PlayerPrefs.GetInt("Coin");
			shop.OnBuyPressed();
			Assert.Equal(coins - item.price, PlayerPrefs.GetInt("Coin"));
		}
		Swipe(300, 100);
		Assert.Equal(5, swipe.currentValue);
	}

	[Fact]
	public void UpgradesAreBoughtOnceAndOwnedOnesShowTheirInactiveButton()
	{
		// The sword costs 20000, leaving 10001; the shield then takes 10000, leaving 1.
		PlayerPrefs.SetInt("Coin", 30001);
		UpgradeScript upgrades = Wired<UpgradeScript>();
		Engine.Frames(1);
		Assert.True(Image(upgrades, "SwordUpgradeActive").enabled);
		upgrades.ClickedSwordUpgrade();
		Engine.Frames(1);
		Assert.Equal(10001, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sword"));
		Assert.True(upgrades.SwordUpgraded.enabled);
		Assert.True(Image(upgrades, "SwordUpgradeDeActive").enabled);
		Assert.True(Image(upgrades, "SheildUpgradeActive").enabled);
		upgrades.ClickedShieldUpgrade();
		Engine.Frames(1);
		Assert.Equal(1, PlayerPrefs.GetInt("Sheild"));
		Assert.Equal(1, PlayerPrefs.GetInt("Coin"));
		// With 1 coin, neither the arm nor the already owned sword is bought, so the total stays
		// 1.
		upgrades.ClickedArmUpgrade();
		upgrades.ClickedSwordUpgrade();
		Engine.Frames(1);
		Assert.Equal(1, PlayerPrefs.GetInt("Coin"));
		Assert.True(Image(upgrades, "ArmUpgradeDeActive").enabled);
		Assert.True(Image(upgrades, "LegUpgradeDeActive").enabled);
		Assert.False(upgrades.ArmUpgraded.enabled);
	}

	[Fact]
	public void RingUpgradesBuyTheShownPieceOnce()
	{
		PlayerPrefs.SetInt("Coin", 30000);
		// Arm is saved as owned before the screen starts.
		PlayerPrefs.SetInt("Arm", 1);
		NewUpgradeScript upgrades = Wired<NewUpgradeScript>();
		Engine.Frames(1);
		// Item 0 costs 10000, which 30000 covers; LeftMove wraps to item 3, the sword at 20000.
		Assert.False(upgrades.ToBeDisabled1.activeSelf || upgrades.ToBeDisabled2.activeSelf);
		Assert.Equal("Cost : 10000", upgrades.CostText.text);
		Assert.True(upgrades.Buy_Active.activeSelf);
		upgrades.LeftMove();
		Engine.Frames(1);
		Assert.Equal(3, upgrades.shopItemNumber);
		Assert.Equal("Cost : 20000", upgrades.CostText.text);
		// Buying the sword leaves 10000 and turns its buy button inactive.
		upgrades.Buy();
		Engine.Frames(1);
		Assert.Equal(10000, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sword"));
		Assert.True(upgrades.Buy_Deactive.activeSelf);
		// Two RightMoves wrap 3 to 0 and then to 1, which also shows inactive; item 2, the leg, is
		// bought next.
		upgrades.RightMove();
		upgrades.RightMove();
		Engine.Frames(1);
		Assert.Equal(1, upgrades.shopItemNumber);
		Assert.True(upgrades.Buy_Deactive.activeSelf);
		upgrades.RightMove();
		Engine.Frames(1);
		Assert.True(upgrades.Buy_Active.activeSelf);
		upgrades.Buy();
		Engine.Frames(1);
		Assert.Equal(1, PlayerPrefs.GetInt("Leg"));
		upgrades.RightMove();
		upgrades.RightMove();
		Engine.Frames(1);
		Assert.Equal(0, upgrades.shopItemNumber);
		Assert.True(upgrades.Buy_Deactive.activeSelf);
	}

	[Fact]
	public void SwipeUpgradeScreensBuyButtonBuysTheSelectedPiece()
	{
		PlayerPrefs.SetInt("Coin", 25000);
		UltraUpgradeScript upgrades = Wired<UltraUpgradeScript>();
		upgrades.CantBuyButton = Make("CantBuy").AddComponent<RawImage>();
		// maxValue 3 allows values 0 to 3, and three swipes select 3, the sword at 20000.
		SwipeControl swipe = Swiper(3);
		upgrades.SwipeControlUpgrade = swipe.gameObject;
		Engine.Frames(1);
		Swipe(300, 100);
		Swipe(300, 100);
		Swipe(300, 100);
		Assert.True(upgrades.SwordText.activeSelf && !upgrades.ChestText.activeSelf);
		Assert.Equal("20000", upgrades.CostText.text);
		Assert.False(upgrades.CantBuyButton.enabled);

		// A UI button's click reaches only public methods.
		MethodInfo buy = typeof(UltraUpgradeScript).GetMethod("OnBuyPressed", BindingFlags.Instance | BindingFlags.Public);
		Assert.NotNull(buy);
		// 25000 - 20000 leaves 5000, and the owned piece shows both CantBuy and its upgraded
		// image.
		buy.Invoke(upgrades, null);
		Engine.Frames(1);
		Assert.Equal(5000, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sword"));
		Assert.True(upgrades.CantBuyButton.enabled && upgrades.UpgradedImg.enabled);
		Assert.Equal("5000", upgrades.CoinText.text);
		// Item 2 costs 10000, which 5000 cannot cover, so CantBuy stays. Once the total becomes
		// 12000 and a frame passes, buying leaves 2000.
		Swipe(100, 300);
		Assert.True(upgrades.CantBuyButton.enabled);
		Assert.False(upgrades.UpgradedImg.enabled);
		// Another screen changes the saved total; the next purchase spends from it.
		PlayerPrefs.SetInt("Coin", 12000);
		Engine.Frames(1);
		buy.Invoke(upgrades, null);
		Assert.Equal(2000, PlayerPrefs.GetInt("Coin"));
	}

	[Fact]
	public void ShopTabsShowOnePageAndItsCanvasAtATime()
	{
		NewStoreScript tabs = Wired<NewStoreScript>();
		// The upgrade page starts active so the first frame can be seen hiding it.
		tabs.UpgradeScript.SetActive(true);
		Engine.Frames(1);
		Assert.True(tabs.ShopScript.activeSelf && tabs.ShopCanvasPart.activeSelf);
		Assert.False(tabs.UpgradeScript.activeSelf || tabs.UpgradeCanvasPart.activeSelf);
		tabs.UpgradeClicked();
		Assert.False(tabs.ShopScript.activeSelf || tabs.ShopCanvasPart.activeSelf);
		Assert.True(tabs.UpgradeScript.activeSelf && tabs.UpgradeCanvasPart.activeSelf);
		tabs.ShopClicked();
		Assert.True(tabs.ShopScript.activeSelf && !tabs.UpgradeCanvasPart.activeSelf);

		// UltraNewStore also swaps three extra objects: the first two go with the shop page and
		// the third with the upgrade page.
		UltraNewStore ultra = Wired<UltraNewStore>();
		Engine.Frames(1);
		Assert.True(ultra.ShopScript.activeSelf && !ultra.UpgradeScript.activeSelf);
		ultra.UpgradeClicked();
		Assert.True(ultra.UpgradeScript.activeSelf && ultra.ToBeDisabled3.activeSelf);
		Assert.False(ultra.ShopScript.activeSelf || ultra.ToBeDisabled1.activeSelf || ultra.ToBeDisabled2.activeSelf);
		ultra.ShopClicked();
		Assert.True(ultra.ShopScript.activeSelf && ultra.ToBeDisabled1.activeSelf && ultra.ToBeDisabled2.activeSelf);
		Assert.False(ultra.UpgradeScript.activeSelf || ultra.ToBeDisabled3.activeSelf);
	}
}
