/*
 * Checks the mission scenes for each part of a level: setup per level, the briefing, a win by
 * kills and bombs, a failure when the countdown runs out, the pause and navigation buttons, bomb
 * defusal, the crosshair, the touch buttons, the sounds and the rate prompt. Results are read from
 * GameController, PlayerInitlize, PlayerPrefs, Time.timeScale and the recorded clips, links and ad
 * requests.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : SceneTest {

	[Fact]
	public void MissionSetsUpTheCurrentLevel () {
		Mission(2, 2);
		PlayerInitlize init = PlayerInitlize.Instance;
		for (int i = 0; i < 12; i++) {
			// Index 1 is level 2, so only that layout is active. Every bomb group stays hidden
			// until the level's enemies are dead.
			Assert.Equal(i == 1, init.level[i].activeSelf);
			Assert.False(init.BombObj[i].activeSelf);
		}
		Assert.Equal(init.playerPos[1].transform.position, init.fpsPlayer.transform.position);
		// 30 is the spawn yaw 15 × 2 that Scenes gives level 2, passed on to the mouse look.
		Assert.Equal(30f, init.fpsCamera.GetComponent<SmoothMouseLook>().originalRotation.eulerAngles.y);
		Assert.Equal(150f, init.fpsPlayer.GetComponent<FPSPlayer>().hitPoints);
	}

	[Fact]
	public void HitPointsFollowTheLevelsTier () {
		// Hit points go up in tiers: 150 at level 5, 200 at level 6 and 250 at level 11. The
		// current and maximum values match.
		foreach ((int level, float points) in new[] { (5, 150f), (6, 200f), (11, 250f) }) {
			Mission(level, level);
			FPSPlayer player = Find<FPSPlayer>("FPS Player");
			Assert.Equal(points, player.hitPoints);
			Assert.Equal(points, player.maximumHitPoints);
		}
	}

	[Fact]
	public void BriefingTypesTheObjective () {
		GameController game = Mission(1, 1);
		// The objective panel is expected hidden at 0.9 s and shown by 1.1 s.
		PlayerLoop.Run(0.9f);
		Assert.False(game.objectivePanel.activeSelf);
		PlayerLoop.Run(0.2f);
		Assert.True(game.objectivePanel.activeSelf);
		Text text = game.objectivePanel.transform.GetChild(0).GetComponent<Text>();
		UITextTypeWriter writer = text.GetComponent<UITextTypeWriter>();
		const string objective = "SERVE YOUR NATION AND KILL THE TERRORISTS.";
		// After 0.25 s of typing, only 2 or 3 characters are expected.
		PlayerLoop.Run(0.25f);
		Assert.True(text.text.Length >= 2 && text.text.Length <= 3, text.text);
		// xUnit's StartsWith takes the expected start first, so this checks that the typed text is
		// a prefix of the objective.
		Assert.StartsWith(text.text, objective);
		Assert.False(writer.OkButton.activeSelf);
		PlayerLoop.Run(4.2f);
		Assert.Equal(objective, text.text);
		Assert.True(writer.OkButton.activeSelf);
		// The writer plays one clip per typed character, 42 in all for this objective.
		Assert.Equal(objective.Length, AudioManager._Instance.GetComponent<AudioSource>().played.Count);

		game.OkButton();
		Assert.False(game.objectivePanel.activeSelf);
		Assert.True(game.mainPanel.activeSelf);
	}

	[Fact]
	public void MissionIsWonByKillsAndBombs () {
		GameController game = Mission(1, 1);
		// Level 1 has four enemies, so three kills read "3/4" and the bombs stay hidden until the
		// fourth.
		Kill(3);
		Assert.Equal("3/4", game.lblEnemy.text);
		Assert.Matches(@"^6:\d+$", game.lblTime.text);
		Assert.False(PlayerInitlize.Instance.BombObj[0].activeSelf);
		Kill(1);
		Assert.True(PlayerInitlize.Instance.BombObj[0].activeSelf);
		PlayerLoop.Frame(Step);
		// 202 stays are enough to defuse, since each stay adds 0.005 to the bar and 200 fill it.
		Stay(Bomb(1, 0), 202);
		Assert.Equal(1f, iTween.fadedTo);
		PlayerLoop.Run(0.7f);
		Assert.False(game.gCompletePanel.activeInHierarchy);
		// The win panel must open between 0.7 s and 0.82 s after the fade starts.
		PlayerLoop.Run(0.12f);
		Assert.True(game.gCompletePanel.activeInHierarchy);
		Assert.Equal(0f, Time.timeScale);
		// Cash goes from 500 to 1700, matching the "$ 1200" reward label. Time stops, with
		// timeScale at 0.
		Assert.Equal(1700f, PlayerPrefs.GetFloat(Constant._Cash));
		Assert.Equal("4", game.infoLbl[0].text);
		Assert.Equal(game.lblTime.text, game.infoLbl[1].text);
		Assert.Equal("$ 1200", game.infoLbl[2].text);
		// Winning level 1 raises the completed count from 1 to 2. The rate dialog opens because
		// RateUs is still "no".
		Assert.Equal(2, PlayerPrefs.GetInt(Constant._LevelCompleted));
		Assert.True(game.RateDialog.activeSelf);
	}

	[Fact]
	public void ReplayingAnEarlierLevelUnlocksNothing () {
		Win(1, 3);
		// After the win, LevelCompleted must still read 3 and CurrentLevel 1, so a win below the
		// furthest completed level unlocks nothing.
		Assert.Equal(3, PlayerPrefs.GetInt(Constant._LevelCompleted));
		Assert.Equal(1, PlayerPrefs.GetInt(Constant._CurrentLevel));
	}

	[Fact]
	public void RatePromptStaysShutOnceRated () {
		PlayerPrefs.SetString("RateUs", "yes");
		GameController game = Win(1, 1);
		Assert.True(game.gCompletePanel.activeInHierarchy);
		Assert.False(game.RateDialog.activeSelf);
	}

	[Fact]
	public void CountdownFailsTheMissionOnce () {
		GameController game = Mission(6, 6);
		Kill(2);
		// Level 6 must not fail by 298 s and must fail by 300 s. Quarter-second frames keep the
		// loop short.
		PlayerLoop.Run(298, 0.25f);
		Assert.False(game.gFailPanel.activeInHierarchy);
		PlayerLoop.Run(2, 0.25f);
		Assert.True(game.gFailPanel.activeInHierarchy);
		Assert.Equal(0f, Time.timeScale);
		// The failure still pays 600 over the first-run 500. Time is frozen at 0, so the second of
		// frames that follows must neither pay again nor request another ad.
		Assert.Equal(1100f, PlayerPrefs.GetFloat(Constant._Cash));
		PlayerLoop.Run(1);
		Assert.Equal(1100f, PlayerPrefs.GetFloat(Constant._Cash));
		// Assert.Single expects exactly one interstitial request, and that one must be to the
		// named network.
		Assert.Single(AdsNetwork.requests, "unity");
	}

	[Fact]
	public void MissionButtonsPauseAndLeave () {
		GameController game = Mission(2, 2);
		AudioSource music = AudioManager._Instance.adSource[0];
		// Pausing stops time and silences the music source. Resuming must restore both to 1.
		game.OnPause();
		Assert.True(game.pausePanel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, music.volume);
		game.OnResume();
		Assert.False(game.pausePanel.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, music.volume);

		// Restarting level 2 reloads its scene, Level1, on the next frame with a new
		// GameController.
		game.OnRestart();
		PlayerLoop.Frame(Step);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.NotEqual(game, GameController.Instance);
		// NextLevel moves CurrentLevel from 2 to 3 and returns to the menu on the next frame.
		GameController.Instance.NextLevel();
		Assert.Equal(3, PlayerPrefs.GetInt(Constant._CurrentLevel));
		PlayerLoop.Frame(Step);
		Assert.Equal("LevelSelection", Application.loadedLevelName);

		// Level 12 is the last, so its Next button is expected hidden. MainMenu loads on the next
		// frame.
		Mission(12, 12).MainMenu();
		Assert.False(GameController.Instance._next.activeSelf);
		PlayerLoop.Frame(Step);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void BombDefusesInOneStayAndCountsOnce () {
		Mission(1, 1);
		Kill(4);
		PlayerLoop.Frame(Step);
		GameObject bomb = Bomb(1, 0);
		Image bar = GameController.Instance.bombBar;
		Stay(bomb, 1);
		// One stay fills the bar to 0.005, and 99 more leave it shown and short of full.
		Assert.Equal(0.005f, bar.fillAmount);
		Stay(bomb, 99);
		Assert.True(bar.gameObject.activeSelf);
		// Leaving the trigger empties the bar and hides it, so a defusal must be done in one stay.
		bomb.SendMessage("OnTriggerExit", Find<Collider>("FPS Player"));
		Assert.Equal(0f, bar.fillAmount);
		Assert.False(bar.gameObject.activeSelf);

		Stay(bomb, 202);
		Assert.Equal(1, Constant.DifcuseBomb);
		Assert.False(bomb.GetComponent<CapsuleCollider>().enabled);
		Assert.False(bomb.GetComponent<MapMarker>().isActive);
		Assert.False(bomb.transform.GetChild(0).gameObject.activeSelf);
		// A defused bomb has its collider off, and further stays must not count it again.
		Stay(bomb, 202);
		Assert.Equal(1, Constant.DifcuseBomb);
	}

	[Fact]
	public void CrosshairTurnsRedOnFleshOnly () {
		Mission(1, 1);
		PlayerLoop.Frame(Step);
		// The first enemy is on the z axis 10 units ahead, so the crosshair turns red and fire is
		// held.
		Assert.Equal(Color.red, Find<GUITexture>("Crosshair(Clone)").color);
		Assert.True(Find<InputControl>("FPS Player").fireHold);

		// The wall at z = 5 lies between the view and that enemy. Raycast keeps the nearest entry,
		// so the wall is hit and the crosshair turns white.
		new GameObject("Wall").AddComponent<CapsuleCollider>().transform.position = new Vector3(0, 0, 5);
		PlayerLoop.Frame(Step);
		Assert.Equal(Color.white, Find<GUITexture>("Crosshair(Clone)").color);
		Assert.False(Find<InputControl>("FPS Player").fireHold);
	}

	[Fact]
	public void TouchButtonsSetTheirInputs () {
		Mission(1, 1);
		InputMobile touch = Find<InputMobile>("Controls");
		InputControl input = Find<InputControl>("FPS Player");
		// Each touch handler is paired with the input field it should set. Pause and reStart both
		// drive pausePress.
		var buttons = new (Action<bool> press, Func<bool> field)[] {
			(touch._MoveLeft, () => input.leftHold), (touch._MoveRight, () => input.rightHold),
			(touch._MoveForward, () => input.forwardHold), (touch._MoveBackward, () => input.backHold),
			(touch._Run, () => input.sprintHold), (touch._ReloadWeapon, () => input.reloadPress),
			(touch._Shoot, () => input.fireHold), (touch._Jump, () => input.jumpPress),
			(touch.use, () => input.useHold), (touch.pause, () => input.pausePress),
			(touch.reStart, () => input.pausePress), (touch.thrownObject, () => input.throwHold),
			(touch.dropWeapon, () => input.dropPress), (touch._Zoom, () => input.zoomHold),
		};
		foreach (var button in buttons) {
			button.press(true);
			Assert.True(button.field());
			button.press(false);
			Assert.False(button.field());
		}
		// The weapon change passes its direction straight into mouseWheel.
		touch._WeaponChange(-1);
		Assert.Equal(-1f, input.mouseWheel);
	}

	[Fact]
	public void SoundsPlayTheirClipsOnce () {
		Load("LevelSelection");
		AudioManager audio = AudioManager._Instance;
		// The recorded list is cleared first, so that only the six calls below are compared, in
		// call order.
		audio.GetComponent<AudioSource>().played.Clear();
		audio.buttonSound();
		audio.buttonSound1();
		audio.levelFailSound();
		audio.levelCompleteSound();
		audio.txtWriteeSound();
		audio.EnemyDeath();
		Assert.Equal(new[] { audio.ButtonClick, audio.ButtonClick1, audio.LevelFialSound, audio.LevelCompleteSound, audio.textSound, audio.enemyDiedSound },
			audio.GetComponent<AudioSource>().played);
	}

	[Fact]
	public void UnassignedClipPlaysNothing () {
		Load("LevelSelection");
		AudioSource source = AudioManager._Instance.GetComponent<AudioSource>();
		source.played.Clear();
		AudioManager._Instance.ButtonClick = null;
		AudioManager._Instance.buttonSound();
		// PlayOneShot would record even a null clip, so an empty list shows the manager skipped
		// the call.
		Assert.Empty(source.played);
	}

	[Fact]
	public void RatePromptButtons () {
		GameController game = Win(1, 1);
		RateUsScript prompt = game.RateDialog.GetComponent<RateUsScript>();
		// Later only hides the prompt and leaves RateUs at "no".
		prompt.Later();
		Assert.False(game.RateDialog.activeSelf);
		Assert.Equal("no", PlayerPrefs.GetString("RateUs"));
		// The dialog is shown again because Later hid it, and Rate is tried from the same state.
		game.RateDialog.SetActive(true);
		prompt.Rate();
		Assert.False(game.RateDialog.activeSelf);
		Assert.Equal("yes", PlayerPrefs.GetString("RateUs"));
		Assert.Equal(UserPreferences.rateUsLink, PlayerLoop.OpenedUrl);
		// RateUs is reset to "no" so that Never's "yes" can be seen.
		PlayerPrefs.SetString("RateUs", "no");
		prompt.Never();
		Assert.Equal("yes", PlayerPrefs.GetString("RateUs"));
	}
}
