using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for a first run through missions 1 to N: frames, taps on the buttons, the
/// enemies' deaths (the first-person package's part) and the player's stay in each bomb's trigger (the
/// physics engine's part). What it prints is read from the scripts' objects and PlayerPrefs.
/// </summary>
public static class Program {
	const float Step = 0.02f;

	public static int Main (string[] args) {
		int missions;
		if (args.Length != 1 || !int.TryParse(args[0], out missions) || missions < 1) {
			Console.WriteLine("usage: dotnet run --project example -- N   (N >= 1: plays missions 1 to N)");
			return 2;
		}
		Scenes.Register();
		SceneManager.LoadScene("LevelSelection");
		PlayerLoop.Frame(Step);
		for (int m = 1; m <= missions; m++) {
			GameObject.Find("Level Manager").GetComponent<LevelManager>().NextButton();
			Until(() => Application.loadedLevelName != "LevelSelection");
			GameController game = GameController.Instance;
			UITextTypeWriter writer = game.objectivePanel.transform.GetChild(0).GetComponent<UITextTypeWriter>();
			Until(() => writer.OkButton.activeSelf);
			int level = PlayerPrefs.GetInt(Constant._CurrentLevel);
			Console.WriteLine("Mission " + level + ": scene " + Application.loadedLevelName);
			Console.WriteLine("  objective: " + writer.GetComponent<Text>().text);
			game.OkButton();

			Transform layout = PlayerInitlize.Instance.level[level - 1].transform;
			for (int e = 0; e < layout.childCount; e++) {
				layout.GetChild(e).gameObject.SetActive(false);
				Constant.killEnemy++;
				AudioManager._Instance.EnemyDeath();
				PlayerLoop.Frame(Step);
			}
			PlayerLoop.Frame(Step);
			Collider body = GameObject.Find("FPS Player").GetComponent<Collider>();
			Transform bombs = PlayerInitlize.Instance.BombObj[level - 1].transform;
			for (int b = 0; b < bombs.childCount; b++) {
				GameObject bomb = bombs.GetChild(b).gameObject;
				bomb.SendMessage("OnTriggerEnter", body);
				Until(() => {
					bomb.SendMessage("OnTriggerStay", body);
					return !bomb.GetComponent<Collider>().enabled;
				});
				bomb.SendMessage("OnTriggerExit", body);
			}
			Until(() => game.gCompletePanel.activeInHierarchy);
			Console.WriteLine("  kills " + game.lblEnemy.text + ", time " + game.lblTime.text);
			Console.WriteLine("  win panel " + (game.gCompletePanel.activeInHierarchy ? "open" : "shut") + "; cash " + PlayerPrefs.GetFloat(Constant._Cash) + ", completed " + PlayerPrefs.GetInt(Constant._LevelCompleted));
			if (m == missions || !game._next.activeSelf) break;
			game.NextLevel();
			PlayerLoop.Frame(Step);
		}
		return 0;
	}

	// Runs frames until the condition holds, as a player would wait; a minute without it is a fault.
	static void Until (Func<bool> done) {
		for (int frame = 0; !done(); frame++) {
			if (frame * Step > 60) throw new TimeoutException("the scripts did not get there");
			PlayerLoop.Frame(Step);
		}
	}
}
