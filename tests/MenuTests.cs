/*
 * Checks the level-selection scene and the menu buttons. Each test calls the scripts' public
 * button methods and runs PlayerLoop frames. It then reads the results from PlayerPrefs, the
 * objects' active flags, Application.loadedLevelName, PlayerLoop.OpenedUrl and
 * AdsNetwork.requests.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest {

	[Fact]
	public void FirstRunWritesDefaultsAndKeepsSavedKeys () {
		// Weapon2 is saved as 1 before the first run and must still read 1 afterwards. Weapons 3
		// to 5, never saved, must come out as keys holding 0.
		PlayerPrefs.SetInt(Constant._Weapon2, 1);
		Load("LevelSelection");
		Assert.Equal(500f, PlayerPrefs.GetFloat(Constant._Cash));
		Assert.Equal(1, PlayerPrefs.GetInt(Constant._CurrentLevel));
		Assert.Equal(1, PlayerPrefs.GetInt(Constant._LevelCompleted));
		Assert.Equal(1, PlayerPrefs.GetInt(Constant._Weapon));
		Assert.Equal(1, PlayerPrefs.GetInt(Constant._Weapon1));
		Assert.Equal(1, PlayerPrefs.GetInt(Constant._Weapon2));
		foreach (string weapon in new[] { Constant._Weapon3, Constant._Weapon4, Constant._Weapon5 }) {
			// HasKey is needed here because GetInt also returns 0 for a missing key.
			Assert.True(PlayerPrefs.HasKey(weapon), weapon);
			Assert.Equal(0, PlayerPrefs.GetInt(weapon));
		}
		// "no" is what later lets the rate prompt open after a win; RatePromptStaysShutOnceRated
		// sets "yes" to keep it shut.
		Assert.Equal("no", PlayerPrefs.GetString("RateUs"));
	}

	[Fact]
	public void PublisherChoiceFillsTheStatics () {
		Load("LevelSelection");
		// The first run is expected to save a publisher key under UserPref and fill the
		// UserPreferences statics from it. Only three IDs and three links are checked.
		Assert.Equal("Privelin", PlayerPrefs.GetString("UserPref"));
		Assert.Equal("YOUR_UNITY_GAME_ID", UserPreferences.unityGameId);
		Assert.Equal("YOUR_ADMOB_INTERSTITIAL_ID", UserPreferences.admobInterstitialId);
		Assert.Equal("YOUR_ADCOLONY_ZONE_ID", UserPreferences.adcolonyZoneId);
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.game.main", UserPreferences.rateUsLink);
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.game.one", UserPreferences.ad1Link);
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.game.four", UserPreferences.ad4Link);
	}

	[Fact]
	public void LevelSelectionUnlocksSelectsAndLoads () {
		// With 3 levels completed, the lock for level 3 (index 2) is hidden and level 4's is
		// shown. The highlight is at index 2, and CurrentLevel is moved to 3.
		PlayerPrefs.SetInt(Constant._LevelCompleted, 3);
		Load("LevelSelection");
		LevelManager menu = Find<LevelManager>("Level Manager");
		Assert.False(menu.lockImg[2].activeSelf);
		Assert.True(menu.lockImg[3].activeSelf);
		Assert.True(menu.replaceImage[2].activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt(Constant._CurrentLevel));

		// OnClickLevel takes the 1-based level, so tapping 2 moves the highlight to index 1 and
		// enables Next.
		menu.OnClickLevel(2);
		Assert.Equal(2, PlayerPrefs.GetInt(Constant._CurrentLevel));
		Assert.True(menu.replaceImage[1].activeSelf);
		Assert.False(menu.replaceImage[2].activeSelf);
		Assert.True(menu._next.GetComponent<Button>().interactable);

		// The tap shows the loading object and at once asks the network named in the next
		// assertion for an interstitial.
		menu.NextButton();
		Assert.True(menu.loading.activeSelf);
		Assert.Equal("admob", AdsNetwork.requests[0]);
		// The scene must still be LevelSelection after 1.16 s of frames and Level1 by 1.26 s.
		// Level 2 plays in the Level1 scene.
		PlayerLoop.Run(1.16f);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		PlayerLoop.Run(0.1f);
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void LockedLevelTurnsTheTapAway () {
		Load("LevelSelection");
		LevelManager menu = Find<LevelManager>("Level Manager");
		// On a fresh run only level 1 is open, so tapping level 2 disables Next, keeps
		// CurrentLevel at 1 and shows the dialog. The dialog hides itself within 1.1 s.
		menu.OnClickLevel(2);
		Assert.False(menu._next.GetComponent<Button>().interactable);
		Assert.Equal(1, PlayerPrefs.GetInt(Constant._CurrentLevel));
		Assert.True(menu.dialog.activeSelf);
		PlayerLoop.Run(1.1f);
		Assert.False(menu.dialog.activeSelf);
		Assert.Equal("LevelSelection", Application.loadedLevelName);

		// Ok closes the dialog at once, without waiting for it to hide on its own.
		menu.OnClickLevel(5);
		menu.Ok();
		Assert.False(menu.dialog.activeSelf);
		// Application.LoadLevel only sets the pending scene; PlayerLoop switches at the start of
		// the next Frame, hence the single frame here.
		menu.BackButton();
		PlayerLoop.Frame(Step);
		Assert.Equal("WeaponSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelsLoadTheirGroupsScene () {
		// Levels 4, 10 and 12 are expected in Level2, Level4 and Level5. Each pass reloads the
		// menu with a new completed count, and 1.3 s covers the delay seen in the test above.
		foreach ((int level, string scene) in new[] { (4, "Level2"), (10, "Level4"), (12, "Level5") }) {
			PlayerPrefs.SetInt(Constant._LevelCompleted, level);
			Load("LevelSelection");
			Find<LevelManager>("Level Manager").NextButton();
			PlayerLoop.Run(1.3f);
			Assert.Equal(scene, Application.loadedLevelName);
		}
	}

	[Fact]
	public void LoadingSwitchesToItsSceneOnly () {
		Load("MainMenu");
		// An empty scene name must leave MainMenu loaded; only a named scene is switched to.
		new GameObject("Loading").AddComponent<Loading>().sceneName = "";
		PlayerLoop.Run(0.1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		new GameObject("Loading").AddComponent<Loading>().sceneName = "WeaponSelection";
		PlayerLoop.Run(0.1f);
		Assert.Equal("WeaponSelection", Application.loadedLevelName);
	}

	[Fact]
	public void MoreAppsOpensThePublishersLink () {
		Load("LevelSelection");
		// More Apps opens the constant link, not one of the UserPreferences links.
		new GameObject("More Apps").AddComponent<RateButton>().RateButtonClick();
		Assert.Equal(Constant.PrivelinURLMoreApp, PlayerLoop.OpenedUrl);
	}

	[Fact]
	public void PromotionButtonsOpenTheirLinks () {
		Load("LevelSelection");
		Promo promo = new GameObject("Promo").AddComponent<Promo>();
		// The link is set before the tap, as a scene's inspector would set it.
		promo.url = "https://example.com/promo";
		promo.OnPromo();
		Assert.Equal("https://example.com/promo", PlayerLoop.OpenedUrl);
		GamePromotion ads = new GameObject("Promotion").AddComponent<GamePromotion>();
		ads.OnAd1();
		Assert.Equal(UserPreferences.ad1Link, PlayerLoop.OpenedUrl);
		ads.OnAd2();
		Assert.Equal(UserPreferences.ad2Link, PlayerLoop.OpenedUrl);
		ads.OnAd3();
		Assert.Equal(UserPreferences.ad3Link, PlayerLoop.OpenedUrl);
		ads.OnAd4();
		Assert.Equal(UserPreferences.ad4Link, PlayerLoop.OpenedUrl);
	}

	[Fact]
	public void RewardedVideoPaysOnlyWhileEnabled () {
		Load("LevelSelection");
		GameRewarded rewarded = new GameObject("Free Cash").AddComponent<GameRewarded>();
		// A frame runs first so the new script gets Awake, OnEnable and Start before the tap.
		PlayerLoop.Frame(Step);
		rewarded.showVideo();
		// Cash goes from the first-run 500 to 3000, a reward of 2500. After the script is
		// disabled, a second video must leave it there.
		Assert.Equal(3000f, PlayerPrefs.GetFloat(Constant._Cash));
		rewarded.enabled = false;
		rewarded.showVideo();
		Assert.Equal(3000f, PlayerPrefs.GetFloat(Constant._Cash));
	}
}
