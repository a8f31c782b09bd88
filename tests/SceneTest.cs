using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's stand-in keeps its state in statics, as the scripts do.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh process would, on the example's scenes, and plays the engine's part.
/// </summary>
public abstract class SceneTest {
	protected const float Step = 0.02f;

	protected SceneTest () {
		PlayerLoop.Reset();
		Constant.RateUsCount = 0;
		Scenes.Register();
	}

	protected static void Load (string scene) {
		SceneManager.LoadScene(scene);
		PlayerLoop.Frame(Step);
	}

	protected static T Find<T> (string name) where T : class {
		return GameObject.Find(name).GetComponent<T>();
	}

	// A saved game at the given level, after the first screen's work.
	protected static GameController Mission (int level, int completed) {
		Load("LevelSelection");
		PlayerPrefs.SetInt(Constant._CurrentLevel, level);
		PlayerPrefs.SetInt(Constant._LevelCompleted, completed);
		Load("Level1");
		return GameController.Instance;
	}

	// What the first-person package's enemy does on its death.
	protected static void Kill (int count) {
		for (int i = 0; i < count; i++) {
			Constant.killEnemy++;
			AudioManager._Instance.EnemyDeath();
			PlayerLoop.Frame(Step);
		}
	}

	// The physics engine's messages while the player stands in the bomb's trigger.
	protected static void Stay (GameObject bomb, int steps) {
		Collider body = Find<Collider>("FPS Player");
		for (int i = 0; i < steps; i++) {
			bomb.SendMessage("OnTriggerStay", body);
			PlayerLoop.Frame(Step);
		}
	}

	protected static GameObject Bomb (int level, int index) {
		return PlayerInitlize.Instance.BombObj[level - 1].transform.GetChild(index).gameObject;
	}

	protected static GameController Win (int level, int completed) {
		GameController game = Mission(level, completed);
		Kill(Constant.enemyArr[level - 1]);
		PlayerLoop.Frame(Step);
		for (int b = 0; b < Constant.BombArr[level - 1]; b++) {
			GameObject bomb = Bomb(level, b);
			for (int step = 0; bomb.GetComponent<Collider>().enabled; step++) {
				Assert.True(step < 300, "the bomb was not defused");
				Stay(bomb, 1);
			}
		}
		PlayerLoop.Run(1);
		return game;
	}
}
