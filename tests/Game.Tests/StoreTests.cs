/*
 * The tests drive the store pages and bundle dialogs, with ChannelSdk deciding payments through
 * PayAnswer and recording each call in Calls. While PayAnswer is left unset, payments fail. Pay
 * clicks without running frames so that the BuyWait dialog can be seen, then one frame settles the
 * payment. Balances start at 20 diamonds and are checked in GameData, UserAllInfo and the save. A
 * bought free bundle is saved under a Spree key, which keeps it hidden after a restart.
 */
using System.Linq;
using UI;
using UnityEngine;
using Xunit;

/// <summary>
/// Real-money store, bundles and props through the billing stand-in, free diamonds for a video ad.
/// </summary>
public class StoreTests
{
	const string Dialogs = "UIRoot/Dialogs/";
	/// <summary>
	/// Item names the bundle clones in the spree grid, and some tests add a suffix to pick a later
	/// one.
	/// </summary>
	const string Item = "UIRoot/Menus/STORE/Spree/GenerateDynamicSpreeItem/goGrid/DynamicSpreeItem(Clone)";
	const string Store = "UIRoot/Menus/STORE/";

	/// <summary>
	/// A click as NGUI delivers it, without the frames the typed line runs, so the wait dialog can be seen.
	/// </summary>
	static void Click(string path)
	{
		// A null result from GameHost.Click means the click was delivered.
		Assert.Null(GameHost.Click(path));
	}

	/// <summary>
	/// Clicks the buy button and checks that the wait dialog is up at once, then runs one frame,
	/// after which the payment has answered and the wait dialog is gone.
	/// </summary>
	static void Pay(string buyButton)
	{
		Click(buyButton);
		Assert.True(Play.Shown(Dialogs + "BuyWait"));
		Play.Frames(1);
		Assert.False(Play.Shown(Dialogs + "BuyWait"));
	}

	[Fact]
	public void APackFailsUnpaidAndIsGrantedOnlyWhenPaid()
	{
		Play.Start();
		Play.Line("click UIRoot/Menus/MAIN/StoreDiamondButton");
		int gold = GameData.goldCount;

		// PayAnswer is not set yet, so this payment fails. Diamonds stay at the starting 20 and no
		// recharge is recorded.
		Pay(Store + "Diamond/MoneyBuyDiamondButton3");
		Assert.True(Play.Shown(Dialogs + "BuyFail"));
		Assert.Equal(20, GameData.diamondCount);
		Assert.False(GameData.hasRechargeDiamond);
		Play.Line("click " + Dialogs + "BuyFail/OKButton");

		ChannelSdk.PayAnswer = true;
		Play.Line("click " + Store + "StoreBoardController/GoldByMoney");
		// Once paid, the first gold pack adds 8000 gold to GameData and to the saved GoldCount,
		// and it counts as a recharge.
		Pay(Store + "GoldByMoney/MoneyBuyGoldButton1");
		Assert.True(Play.Shown(Dialogs + "BuySuccess"));
		Assert.Equal(gold + 8000, GameData.goldCount);
		Assert.Equal(gold + 8000, CommonUtil.GetDataInt("GoldCount", 0));
		Assert.True(GameData.hasRechargeDiamond);
	}

	[Fact]
	public void TheGoldPageTradesDiamondsForGoldWithItsBonus()
	{
		Play.Start();
		Play.Line("click UIRoot/Menus/MAIN/StoreGoldButton");
		Play.Line("click " + Store + "StoreBoardController/Gold");
		Play.Line("click " + Store + "Gold/BuyGoldButton1");
		Assert.Equal(10, UserAllInfo.allInfo.diamond);
		// Pack 1 costs 10 of the 20 diamonds. It gives 10 times CostInfo.DiamondToGold plus a 200
		// bonus, on top of the starting 500 gold.
		Assert.Equal(500 + 10 * CostInfo.DiamondToGold + 200, UserAllInfo.allInfo.gold);
	}

	[Fact]
	public void ADiamondBundleShortOfDiamondsOffersAndGrantsThePackThatCoversTheShortfall()
	{
		Play.Start();
		Play.Line("click UIRoot/Menus/MAIN/StoreSpreeButton");
		Play.Line("click " + Dialogs + "DynamicSpree/CloseButton");
		Play.Line("click " + Dialogs + "DynamicSpree/CloseButton");
		// The bundle dialog is closed twice before checking that it is gone.
		Assert.False(Play.Shown(Dialogs + "DynamicSpree"));
		Play.Line("click " + Item + "#4");
		Play.Line("click " + Dialogs + "DynamicSpree/BuyButton");
		Assert.True(Play.Shown(Dialogs + "DiamondDeficiency"));
		// Bundle four costs more diamonds than the 20 owned, and the shortfall is 30. Paying buys
		// a 66-diamond pack, leaving 86.
		Assert.Equal(30, DiamondDeficiencyDialog.ShortDiamond);
		ChannelSdk.PayAnswer = true;
		Pay(Dialogs + "DiamondDeficiency/BuyButton");
		Assert.Equal(20 + 66, GameData.diamondCount);
		Assert.True(GameData.hasRechargeDiamond);
	}

	[Fact]
	public void TheServerBundlesAreListedOfferedAndAOneTimeBundleIsNotOfferedAgain()
	{
		Play.Start();
		Play.Line("click UIRoot/Menus/MAIN/StoreSpreeButton");
		// Four bundles are listed with their price and currency icon. Three use the same money
		// icon, and one costs 50 with a gem icon.
		Assert.Equal(new[] { "6.00 Icon_UI_RMB", "20.00 Icon_UI_RMB", "29.00 Icon_UI_RMB", "50 Icon_UI_More_Gem" },
			Play.Find("UIRoot/Menus/STORE/Spree/GenerateDynamicSpreeItem/goGrid").GetComponentsInChildren<DynamicSpreeShow>().Select(s => s.labCost.text + " " + s.sprCostIcon.spriteName));
		Assert.Equal("免费礼包", Play.Get<UILabel>(Dialogs + "DynamicSpree/labSpreeName").text);
		int gold = GameData.goldCount;
		Play.Line("click " + Dialogs + "DynamicSpree/BuyButton");
		Assert.True(Play.Shown(Dialogs + "BuySuccess"));
		// After one free purchase the buy button is no longer shown, so Run returns a not-shown
		// message. The 1000 gold is granted once and saved under Spree105, which also hides the
		// bundle after the restart.
		Assert.StartsWith("not shown", GameHost.Run("click " + Dialogs + "DynamicSpree/BuyButton"));
		Assert.Equal(gold + 1000, GameData.goldCount);
		Assert.True(CommonUtil.GetDataBool("Spree105", false));

		Play.Restart();
		Play.Line("click UIRoot/Menus/MAIN/StoreSpreeButton");
		Assert.False(Play.Shown(Dialogs + "DynamicSpree"));
		Assert.Equal(gold + 1000, GameData.goldCount);
	}

	[Fact]
	public void AOneTimeBundleBoughtThroughItsPopupAdIsNotGrantedWhenTheAdIsTouchedAgain()
	{
		Play.Start();
		Play.Line("click UIRoot/Menus/MAIN/StoreSpreeButton");
		Play.Line("click " + Dialogs + "DynamicSpree/CloseButton");
		Play.Line("click " + Item + "#3");
		// Bundle three opens a popup ad whose texture names that bundle, and clicking the ad pays
		// for it.
		Assert.Equal("PopupAd103", Play.Get<UITexture>(Dialogs + "PopAds/texAd").mainTexture.name);
		ChannelSdk.PayAnswer = true;
		Pay(Dialogs + "PopAds/texAd");
		Assert.Equal(20 + 50, GameData.diamondCount);
		Play.Line("click " + Dialogs + "BuySuccess/OKButton");

		// Clicking the ad again starts no second billing call and adds no diamonds.
		Play.Line("click " + Dialogs + "PopAds/texAd");
		Assert.Single(ChannelSdk.Calls, c => c.StartsWith("doBilling"));
		Assert.Equal(20 + 50, UserAllInfo.allInfo.diamond);
	}

	[Fact]
	public void APaidBundleIsGrantedAndTheFirstBundleOpensTheDiamondStoreBeforeARechargeAndIsGivenAfterIt()
	{
		Play.Start();
		Play.Line("click UIRoot/Menus/MAIN/StoreGoldButton");
		Play.Line("click " + Dialogs + "DynamicSpree/CloseButton");
		Assert.Equal("超值礼包", Play.Get<UILabel>(Dialogs + "DynamicSpree/labSpreeName").text);
		ChannelSdk.PayAnswer = true;
		Pay(Dialogs + "DynamicSpree/BuyButton");
		Assert.True(Play.Shown(Dialogs + "BuySuccess"));
		// The paid bundle brings diamonds to 220 and the fourth prop to 5. Unlike the free bundle,
		// it saves no Spree102 flag.
		Assert.Equal(220, GameData.diamondCount);
		Assert.Equal(5, GameData.propDatas[3].propCount);
		Assert.False(CommonUtil.GetDataBool("Spree102", false));
		Play.Line("click " + Dialogs + "BuySuccess/OKButton");
		Play.Line("click " + Dialogs + "DynamicSpree/CloseButton");

		Play.Line("click " + Store + "StoreBoardController/Spree");
		Play.Line("click " + Item);
		Play.Line("click " + Dialogs + "DynamicSpree/BuyButton");
		Assert.Equal("免费礼包", Play.Get<UILabel>(Dialogs + "DynamicSpree/labSpreeName").text);
		// Although a bundle was just paid for, buying the free first bundle opens the Diamond page
		// instead, and hasBuyFirstSpree stays false.
		Assert.True(Play.Shown(Store + "Diamond") && !Play.Shown(Store + "Spree"));
		Assert.False(GameData.hasBuyFirstSpree);

		// After a diamond pack is paid for, the same bundle is granted and hasBuyFirstSpree is
		// set.
		Pay(Store + "Diamond/MoneyBuyDiamondButton3");
		Play.Line("click " + Dialogs + "BuySuccess/OKButton");
		Play.Line("click " + Store + "StoreBoardController/Spree");
		Play.Line("click " + Item);
		Play.Line("click " + Dialogs + "DynamicSpree/BuyButton");
		Assert.True(Play.Shown(Dialogs + "BuySuccess") && !Play.Shown(Dialogs + "DynamicSpree"));
		Assert.True(GameData.hasBuyFirstSpree);
	}

	[Fact]
	public void TheMonthCardFailsUnpaidStartsWhenPaidAndIsRefusedWhileItRunsOrOffline()
	{
		Play.Start();
		Play.Line("click UIRoot/Menus/MAIN/MonthSpreeButton");
		// With PayAnswer unset, the first month card payment fails and the card stays available.
		Pay(Dialogs + "DynamicSpree/BuyButton");
		Assert.True(Play.Shown(Dialogs + "BuyFail"));
		Assert.True(UserAllInfo.allInfo.isMonthAvailable);

		ChannelSdk.PayAnswer = true;
		Pay(Dialogs + "DynamicSpree/BuyButton");
		// Once paid, the card is no longer available and gives 30 diamonds at once. A further buy
		// shows RevicedMonth, and offline the same click shows NoConnection.
		Assert.False(UserAllInfo.allInfo.isMonthAvailable);
		Assert.Equal(20 + 30, GameData.diamondCount);
		Play.Line("click " + Dialogs + "DynamicSpree/BuyButton");
		Assert.True(Play.Shown(Dialogs + "RevicedMonth"));

		ChannelSdk.NetworkConnected = false;
		Play.Line("click " + Dialogs + "DynamicSpree/BuyButton");
		Assert.True(Play.Shown(Dialogs + "NoConnection"));
	}

	[Fact]
	public void AnUnpaidOrderQueriedFailsAndAReissueGrantsOnlyThePackOfItsPayCode()
	{
		Play.Start();
		Play.Line("click UIRoot/Menus/MAIN/StoreDiamondButton");
		Pay(Store + "Diamond/MoneyBuyDiamondButton2");
		Play.Line("click " + Dialogs + "BuyFail/OKButton");
		int gold = GameData.goldCount;
		// Querying an order that was never paid shows BuyFail and grants nothing.
		BillingManager.instance.DoQuery();
		Assert.True(Play.Shown(Dialogs + "BuyFail"));
		Assert.Equal(gold, GameData.goldCount);

		// A reissue grants by pay code alone. DM01 adds 10 diamonds without counting as a
		// recharge, and GD02 adds 17000 gold and does count as one.
		BillingManager.instance.DoOrderReissue("DM01");
		Assert.Equal(30, GameData.diamondCount);
		Assert.Equal(gold, GameData.goldCount);
		Assert.False(GameData.hasRechargeDiamond);
		BillingManager.instance.DoOrderReissue("GD02");
		Assert.Equal(gold + 17000, GameData.goldCount);
		Assert.Equal(30, GameData.diamondCount);
		Assert.True(GameData.hasRechargeDiamond);
	}

	[Fact]
	public void AVideoAdGivesTheFreeDiamonds()
	{
		Play.Start();
		Play.Line("click UIRoot/Menus/MAIN/GetFreeDiamondButton/btnGet");
		// The video ad call is recorded and grants 5 diamonds over the starting 20, in both
		// GameData and UserAllInfo, and the button stays enabled.
		Assert.Contains("showVideoAds", ChannelSdk.Calls);
		Assert.Equal(25, GameData.diamondCount);
		Assert.Equal(25, UserAllInfo.allInfo.diamond);
		Assert.True(Play.Get<UIButton>("UIRoot/Menus/MAIN/GetFreeDiamondButton/btnGet").isEnabled);
	}
}
