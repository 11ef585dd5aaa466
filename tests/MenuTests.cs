/*
 * Drives the Menu scene through scripted waits and taps, then checks what the menu shows and what
 * it saves. It covers the opening sparks, lights and sliding buttons, the character page with
 * Next/Prev paging and its buy-then-play flow, the settings and store pages, pack purchases, and
 * the sign-in before the boards. Each test sets any saved values through PlayerPrefs before its
 * first Play call. It then asserts on scene objects, saved values, static fields of the menu
 * classes and counts of printed lines. Most tests open with "wait 3" so the intro has finished and
 * the main buttons are on screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : World
{
	/// <summary>
	/// The main page buttons; Take(5) leaves out the last one, morecandymenu, from the check that
	/// the main page is hidden behind the character page.
	/// </summary>
	static readonly string[] menuButtons = { "achivmenu", "lboardmenu", "playmenu", "moregamesmenu", "settingsmenu", "morecandymenu" };
	/// <summary>
	/// Controls that appear after tapping playmenu and leave again after tapping upgback.
	/// </summary>
	static readonly string[] characterPage = { "upgback", "Next", "Prev", "PlayOrBuy", "price", "store", "CharName" };

	public MenuTests() : base("Menu") { }

	/// <summary>
	/// Looked up on every access, so it always reads the Menu object of the current scene.
	/// </summary>
	static Menu_Vallavex Menu { get { return Find("Menu").GetComponent<Menu_Vallavex>(); } }

	[Fact]
	public void MenuOpensSlidesItsButtonsInShowsSavedCoinsAndChangesTheLightsOnTime()
	{
		// Set before the first Play so the value shown in candiesText can only come from saved
		// data.
		PlayerPrefs.SetInt(GameEnums.Coins, 1234);
		GameObject light = Find("Directional light"), light2 = Find("Directional light2");
		ParticleSystem[] sparks = Enumerable.Range(1, 3).Select(i => Find("sparkss_vallavex" + i).particleSystem).ToArray();
		// Timeline traced by the waits: sparks 1 start between 1.95 and 2.05 s with the first
		// light grey, sparks 2 play by 2.55 s with that light cyan, and by 3.05 s sparks 3 play as
		// the first light turns off and the second turns on.
		Play("wait 1.95");
		Assert.False(sparks[0].isPlaying);
		Play("wait 0.1");
		Assert.True(sparks[0].isPlaying && light.activeSelf && !light2.activeSelf);
		Assert.Equal(Color.grey, light.light.color);
		Assert.False(sparks[1].isPlaying);
		Play("wait 0.5");
		Assert.True(sparks[1].isPlaying);
		Assert.Equal(Color.cyan, light.light.color);
		Play("wait 0.5");
		Assert.True(sparks[2].isPlaying && !light.activeSelf && light2.activeSelf);
		Assert.All(menuButtons, b => Assert.True(OnScreen(b), b));
		Assert.Equal("1234", Find("candiesText").guiText.text);
		Assert.Equal(1, Printed("[play games] set up"));
		// Stopping sparks 1 shows that the sequence restarts on its own: by about 20.1 s in total
		// they play again and the first light is back on.
		sparks[0].Stop();
		Play("wait 17.05");
		Assert.True(sparks[0].isPlaying && light.activeSelf);
	}

	[Fact]
	public void PlayMenuOpensTheCharacterPageAndUpgbackComesBack()
	{
		Play("wait 3", "tap playmenu", "wait 2");
		Assert.All(characterPage, b => Assert.True(OnScreen(b), b));
		Assert.All(menuButtons.Take(5), b => Assert.False(OnScreen(b), b));
		Play("tap upgback", "wait 3");
		Assert.All(menuButtons, b => Assert.True(OnScreen(b), b));
		Assert.All(characterPage, b => Assert.False(OnScreen(b), b));
	}

	[Fact]
	public void NextAndPrevShowOneCharacterItsNameAndPriceAndStopAtEitherEnd()
	{
		// One Next from index 0 shows only chars[1] and a buy button priced at 10000. Its effect
		// object is on at first and off again after 1.1 s.
		Play("wait 3", "tap playmenu", "wait 2", "tap Next");
		Assert.Equal(new[] { false, true, false, false, false, false, false, false }, Menu.chars.Select(c => c.activeSelf));
		Assert.True(Menu.charEffect.activeSelf);
		Assert.Equal("BuyButton", Shown("PlayOrBuy"));
		Assert.Equal("price10000", Shown("price"));
		Assert.Equal("charName2", Shown("CharName"));
		Play("wait 1.1");
		Assert.False(Menu.charEffect.activeSelf);
		// The second Prev is ignored at index 0, so the index never goes below zero; character 0
		// is free, shown by PlayButton and noPrice.
		Play("tap Prev", "tap Prev", "wait 0.1");
		Assert.Equal(0, Menu.charIndex);
		Assert.Equal("PlayButton", Shown("PlayOrBuy"));
		Assert.Equal("noPrice", Shown("price"));
		// Nine Next taps from 0 stop at index 7, the last of the eight characters.
		for (int i = 0; i < 9; i++) Play("tap Next");
		Play("wait 0.1");
		Assert.Equal(7, Menu.charIndex);
		Assert.True(Menu.chars[7].activeSelf);
		Assert.Equal("charName8", Shown("CharName"));
	}

	[Fact]
	public void PlayOrBuyPlaysAnUnlockedCharacterAndTurnsTheLoader()
	{
		// Character 0 needs no coins, so a single tap loads Game with Player1.
		Play("wait 3", "tap playmenu", "wait 2", "tap PlayOrBuy");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal("Player1", characterSelTween.charSelected);
		Assert.True(circLoader.mee.needAnim);
	}

	[Theory]
	[InlineData(1, 10000, "Player2")]
	[InlineData(2, 25000, "Player3")]
	[InlineData(3, 50000, "Player4")]
	[InlineData(4, 100000, "Player5")]
	[InlineData(5, 200000, "Player6")]
	[InlineData(6, 300000, "Player7")]
	[InlineData(7, 500000, "Player8")]
	public void ALockedCharacterNeedsItsPriceTakesItOnceThenPlays(int index, int price, string model)
	{
		// One coin short, the tap changes nothing. At the exact price the coins drop to 0,
		// TotalUnlockedChars becomes the index and the scene stays Menu. A further tap then
		// charges nothing and loads Game; for example index 3 costs 50000 and plays Player4.
		PlayerPrefs.SetInt(GameEnums.Coins, price - 1);
		Play("wait 3", "tap playmenu", "wait 2");
		for (int i = 0; i < index; i++) Play("tap Next");
		Play("tap PlayOrBuy", "wait 0.1");
		Assert.Equal(price - 1, PlayerPrefs.GetInt(GameEnums.Coins));
		Assert.Equal(0, PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars));
		PlayerPrefs.SetInt(GameEnums.Coins, price);
		Play("tap PlayOrBuy", "wait 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt(GameEnums.Coins));
		Assert.Equal(index, PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars));
		Assert.Equal("PlayButton", Shown("PlayOrBuy"));
		Assert.Equal("Menu", Application.loadedLevelName);
		Play("tap PlayOrBuy");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(model, characterSelTween.charSelected);
		Assert.Equal(0, PlayerPrefs.GetInt(GameEnums.Coins));
	}

	[Fact]
	public void PlayingALowerCharacterKeepsTheHigherOnesUnlocked()
	{
		// A count of 3 makes index 1 playable; playing it must not lower the saved count.
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, 3);
		Play("wait 3", "tap playmenu", "wait 2", "tap Next", "wait 0.1");
		Assert.Equal("PlayButton", Shown("PlayOrBuy"));
		Play("tap PlayOrBuy");
		Assert.Equal("Player2", characterSelTween.charSelected);
		Assert.Equal(3, PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars));
	}

	[Fact]
	public void SettingsOpenShareAndMoreGamesOpenTheirAddressesAndSettingsClose()
	{
		Play("wait 3", "tap settingsmenu", "wait 2");
		Assert.All(new[] { "settingsclose", "setingsfb", "moregamessetings", "settingssounds" }, b => Assert.True(OnScreen(b), b));
		Assert.False(OnScreen("playmenu"));
		// The moregamesmenu tap on the main page opens the same address as moregamessetings, hence
		// two prints of it.
		Play("tap setingsfb", "tap moregamessetings", "tap settingsclose", "wait 2.5", "tap moregamesmenu");
		Assert.Equal(1, Printed("[browser] YOUR_SHARE_URL"));
		Assert.Equal(2, Printed("[browser] YOUR_MORE_GAMES_URL"));
		Assert.False(OnScreen("settingsclose"));
		Assert.True(OnScreen("playmenu"));
	}

	[Fact]
	public void TheStoreOpensFromEitherPageAndStorebackReturnsThere()
	{
		Play("wait 3", "tap morecandymenu", "wait 2");
		Assert.True(Menu_Vallavex.storeOpened && OnScreen("buyBtn1") && OnScreen("storeback"));
		Assert.False(OnScreen("playmenu"));
		Play("tap storeback", "wait 3");
		Assert.False(Menu_Vallavex.storeOpened || OnScreen("buyBtn1"));
		Assert.True(OnScreen("playmenu"));
		// A store opened from the character page returns there rather than to the main page.
		Play("tap playmenu", "wait 2", "tap store", "wait 2");
		Assert.True(OnScreen("buyBtn9"));
		Assert.False(OnScreen("upgback"));
		Play("tap storeback", "wait 2");
		Assert.True(OnScreen("upgback") && OnScreen("PlayOrBuy"));
		Assert.False(OnScreen("buyBtn9") || OnScreen("playmenu"));
	}

	[Fact]
	public void AnUnpaidPackCreditsNothingAndAsksTheInventoryAgain()
	{
		// Without a paid purchase nothing is credited, StorebutClicked stays false, and a query
		// reports 0 purchases out of 9 skus.
		Play("wait 3", "tap morecandymenu", "wait 2", "tap buyBtn1", "wait 0.1");
		Assert.Equal(1, Printed(": not paid"));
		Assert.Equal(1, Printed("total purchases: 0, total skus: 9"));
		Assert.Equal(0, PlayerPrefs.GetInt(GameEnums.Coins));
		Assert.False(Menu_Vallavex.StorebutClicked);
	}

	[Theory]
	[InlineData("buyBtn1", 10000, 0)]
	[InlineData("buyBtn2", 20000, 0)]
	[InlineData("buyBtn3", 30000, 0)]
	[InlineData("buyBtn4", 75000, 0)]
	[InlineData("buyBtn5", 125000, 0)]
	[InlineData("buyBtn6", 750000, 0)]
	[InlineData("buyBtn7", 2000000, 0)]
	[InlineData("buyBtn8", 0, 25)]
	[InlineData("buyBtn9", 0, 50)]
	public void APaidPackCreditsItsCoinsOrKeysOnce(string button, int coins, int keys)
	{
		Play("wait 3", "tap morecandymenu", "wait 2");
		// Only the first tap of the button is paid; the second tap credits nothing, so the coins
		// stay at the pack amount. Packs 1 to 7 give coins, and 8 and 9 give keys.
		GoogleIAB.testPayNextPurchase();
		Play("tap " + button, "wait 0.1");
		Assert.Equal(coins, PlayerPrefs.GetInt(GameEnums.Coins));
		Assert.Equal(keys, PlayerPrefs.GetInt(GameEnums.Keys));
		Play("tap " + button, "wait 0.1");
		Assert.Equal(coins, PlayerPrefs.GetInt(GameEnums.Coins));
	}

	[Fact]
	public void TheBoardsSignInFirstThenShow()
	{
		// The first lboardmenu tap only signs in and shows nothing; once signed in, each board
		// button shows its board.
		Play("wait 3", "tap lboardmenu");
		Assert.True(GSConfig.isSignG);
		Assert.Equal(0, Printed("shows the"));
		Play("tap achivmenu", "tap lboardmenu");
		Assert.Equal(1, Printed("[play games] shows the achievements"));
		Assert.Equal(1, Printed("[play games] shows the leaderboard YOUR_LEADERBOARD_ID"));
	}
}
