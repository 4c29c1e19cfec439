/*
 * Drives the main menu's panels and buttons and checks what they leave in PlayerPrefs, on the
 * screen and in the printed output. This covers mode and level panels, locked levels and their
 * popup, quitting through an alert, outside links, car selection with arrows, rewarded cash,
 * banner ads, and a second ad provider that takes over when the first is not ready. Output lines
 * are matched in order, so a check such as the ad line followed by the click line also fixes the
 * sequence of events.
 */
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void PanelsFollowTheMenuButtons()
	{
		string output = Run("wait", "click MenuManager playPressed");
		Assert.True(Find("SelectMode").activeSelf);
		Assert.False(Find("MainMenu").activeSelf);
		Assert.Contains("Unity Ads video shown\nplay click", output);
		// Mode 2 opens the level panel, while mode 1 loads the Mode1 scene at once and stores 1 as
		// modeSelected.
		Run("click MenuManager modeSelected 2");
		Assert.True(Find("SelectLevel").activeSelf);
		Run("click MenuManager levelBackPressed");
		Assert.True(Find("SelectMode").activeSelf && !Find("SelectLevel").activeSelf);
		Run("click MenuManager modeBackButtonPressed");
		Assert.True(Find("MainMenu").activeSelf && !Find("SelectMode").activeSelf);
		Assert.Contains("scene 1 Mode1 loaded", Run("click MenuManager playPressed", "click MenuManager modeSelected 1"));
		Assert.Equal(1, PlayerPrefs.GetInt("modeSelected"));
	}

	[Fact]
	public void LockedLevelIsDimmedAndAnswersAPopupUntilUnlocked()
	{
		PlayerPrefs.SetInt("Level2Locked", 1);
		Run("wait", "click MenuManager playPressed");
		// The label is fetched before unlocking and checked again afterwards, so the same Text
		// object has to be updated in place when the panel is reopened.
		Text label = Find("Level2").transform.Cast<Transform>().First().GetComponent<Text>();
		// A locked level is drawn at half alpha on both its image and its label. Selecting it
		// shows the LOCKED popup instead of loading the level.
		Assert.Equal(0.5f, Get<Image>("Level2").color.a);
		Assert.Equal(0.5f, label.color.a);
		Run("click MenuManager levelSelected 2");
		Assert.Equal("LOCKED", Get<Text>("Heading").text);
		Assert.True(Find("PopUpCanvas").activeSelf && Find("OK").activeSelf);
		Run("click PopupManager OKPressed");
		Assert.False(Find("PopUpCanvas").activeSelf);

		PlayerPrefs.SetInt("Level2Locked", 0);
		// Alpha is only refreshed when the level panel is reopened, hence going back out and
		// pressing play again before the check.
		Run("click MenuManager modeBackButtonPressed", "click MenuManager playPressed");
		Assert.Equal(1f, Get<Image>("Level2").color.a);
		Assert.Equal(1f, label.color.a);
		Assert.Contains("scene 2 Loading loaded", Run("click MenuManager levelSelected 2", "wait 0.5"));
		Assert.Equal(2, PlayerPrefs.GetInt("levelSelected"));
	}

	[Fact]
	public void EscapeOnTheMainMenuAsksBeforeQuitting()
	{
		string output = Run("wait", "key Escape");
		Assert.Equal("Alert", Get<Text>("Heading").text);
		Assert.True(Find("PopUpCanvas").activeSelf && Find("Yes").activeSelf && Find("No").activeSelf);
		Assert.False(Find("OK").activeSelf);
		Assert.Contains("Unity Ads video shown", output);
		Run("click PopupManager KillPopUp");
		Assert.False(Find("PopUpCanvas").activeSelf);
		// Escape only asks about quitting from the main menu panel; on the mode panel it opens no
		// popup.
		Run("click MenuManager playPressed", "key Escape");
		Assert.False(Find("PopUpCanvas").activeSelf);
		// Confirming through quiGame prints Quit as the last output line and sets Host.quit.
		Assert.EndsWith("Quit\n", Run("click MenuManager modeBackButtonPressed", "key Escape", "click PopupManager quiGame"));
		Assert.True(Host.quit);
	}

	[Fact]
	public void LinksOpenTheStoreAndTheFirstFlaggedStudiosPages()
	{
		string output = Run("wait", "click MenuManager RateUsPressed", "click MenuManager PrivacyPolicyPressed", "click MenuManager MoreGamesPressed");
		// Rate Us opens the store page built from Application.identifier. The privacy and
		// more-games links print their URLs and then play the click sound.
		Assert.Contains("OpenURL market://details?id=" + Application.identifier, output);
		Assert.Contains("OpenURL http://www.policies.example/2018/08/policy-one.html\nplay click", output);
		Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=0000000000000000001\nplay click", output);
		// App Of The Day opens no URL; it shows a video and plays the click sound.
		Assert.Equal("Unity Ads video shown\nplay click\n", Run("click MenuManager AppOfTheDayPressed"));
		// Setting the private Cyderex field to false on the ads manager is enough to stop both the
		// privacy link and the more-games link from opening.
		typeof(AdsInAppManager).GetField("Cyderex", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Get<AdsInAppManager>("AdsManager"), false);
		Assert.DoesNotContain("OpenURL", Run("click MenuManager PrivacyPolicyPressed", "click MenuManager MoreGamesPressed"));
	}

	[Fact]
	public void ArrowsStepThroughTheCarsAndHideAtEitherEnd()
	{
		// The third car is marked locked, so reaching it should show LockedText in place of the
		// select button.
		PlayerPrefs.SetInt("car3Locked", 1);
		Run("wait", "click SelectVehicle SetActive True");
		Assert.False(Find("PreviousArrow").activeSelf);
		Run("click MenuManager NextArrowPressed");
		Assert.True(Find("Car2").activeSelf && !Find("Car1").activeSelf && Find("PreviousArrow").activeSelf);
		Assert.True(Find("SelectButton").activeSelf && !Find("LockedText").activeSelf);
		// The second press is made at the last car and leaves Car3 showing with NextArrow hidden.
		// Likewise, the third Previous press stops at Car1.
		Run("click MenuManager NextArrowPressed", "click MenuManager NextArrowPressed");
		Assert.True(Find("Car3").activeSelf && !Find("Car2").activeSelf && !Find("NextArrow").activeSelf);
		Assert.True(Find("LockedText").activeSelf && !Find("SelectButton").activeSelf);
		Run("click MenuManager PreviousArrowPressed", "click MenuManager PreviousArrowPressed", "click MenuManager PreviousArrowPressed");
		Assert.True(Find("Car1").activeSelf && !Find("Car2").activeSelf && !Find("PreviousArrow").activeSelf && Find("NextArrow").activeSelf);
		// The car display is rotated away from zero yaw, which the test reads as the cars turning.
		Assert.NotEqual(0, Find("Cars").transform.localEulerAngles.y);
	}

	[Fact]
	public void SelectingACarGoesToTheModePanelAndBackGoesToTheMenu()
	{
		Run("wait", "click SelectVehicle SetActive True", "click MenuManager NextArrowPressed", "click MenuManager NextButtonPressed");
		// One step past the first car is stored as 1, so the stored value counts cars from 0.
		Assert.Equal(1, PlayerPrefs.GetInt("vehicleSelected"));
		Assert.True(Find("SelectMode").activeSelf && !Find("SelectVehicle").activeSelf && !Find("Cars").activeSelf);
		Run("click SelectVehicle SetActive True", "click MenuManager BackButtonPressed");
		Assert.True(Find("MainMenu").activeSelf && !Find("SelectVehicle").activeSelf);
	}

	[Fact]
	public void WatchedRewardedVideoAddsAHundredBucks()
	{
		PlayerPrefs.SetInt("CurrentCash", 250);
		Run("wait");
		Assert.Equal("250", Get<Text>("Bucks").text);
		Assert.Contains("Unity Ads rewardedVideo shown", Run("click AdsManager showRewardedVideo"));
		// 250 plus the 100-buck reward gives 350. The Bucks label and a Congratulations popup
		// update straight away.
		Assert.Equal(350, PlayerPrefs.GetInt("CurrentCash"));
		Assert.Equal("350", Get<Text>("Bucks").text);
		Assert.Equal("Congratulations", Get<Text>("Heading").text);
		Assert.True(Find("PopUpCanvas").activeSelf);
	}

	[Fact]
	public void BannerShowsAtStartAndCanBeHiddenAndShown()
	{
		Assert.Contains("AdMob banner shown", Run("wait"));
		Assert.Contains("AdMob banner hidden", Run("click AdsManager hideBannerAd"));
		Assert.Contains("AdMob banner shown", Run("click AdsManager showBannerAd"));
	}

	[Fact]
	public void AdMobServesWhenUnityAdsIsNotReadyReloadsAndPaysOncePerVideo()
	{
		Assert.Contains("Unity Ads video shown", Run("wait", "click AdsManager ShowIntersitialAds"));
		// After this call the first provider is no longer ready, so both interstitial requests
		// fall back to AdMob, which must reload between shows to serve the second one.
		Advertisement.Initialize("test", false);
		string output = Run("click AdsManager ShowIntersitialAds", "click AdsManager ShowIntersitialAds");
		Assert.Equal(2, Regex.Matches(output, "AdMob interstitial shown").Count);
		output = Run("click AdsManager showRewardedVideo", "click AdsManager showRewardedVideo");
		Assert.Equal(2, Regex.Matches(output, "AdMob rewarded video shown").Count);
		// CurrentCash was never set in this test, so two rewarded videos paying 100 each make 200,
		// and each video pays exactly once.
		Assert.Equal(200, PlayerPrefs.GetInt("CurrentCash"));
		Assert.Equal("200", Get<Text>("Bucks").text);
	}
}
