/*
 * Each test drives one player-facing stretch of the game through the Game and Host helpers: it
 * starts either from a fresh boot or from a named scene, advances simulated time, then sends
 * clicks or keys and checks scene names, on-screen text, sprites and the "shown" log of sounds and
 * log lines. Game.At can preset controller fields before the scene runs. Game.Control and the
 * static HUD_script fields are read and written directly, either to force a state such as a task
 * or an empty time bar, or to check score and bar values.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One short test for each job of the game, played through play/'s scenes.</summary>
public class JobTests {

	[Fact]
	public void SplashGoesToTheMenuAfterFourSecondsWithTheMenuMusic() {
		using Game game = new Game();
		// At 3.9 s the splash is still up, and after 0.2 s more (4.1 s) the menu has loaded, which
		// brackets the switch at four seconds.
		game.Wait(3.9f);
		Assert.Equal("splash", game.Scene);
		game.Wait(0.2f);
		Assert.Equal("menu", game.Scene);
		Assert.Contains("sound menu_music", game.shown);
	}

	[Fact]
	public void MenuIgnoresAClickInItsFirstSecondThenGoesToThePrologue() {
		using Game game = new Game();
		// After 4.5 s the menu has been up for about half a second, so this first click falls
		// inside its ignored first second.
		game.Wait(4.5f);
		Assert.Equal("Highscore: 0", Game.Text("highscore"));
		game.Click("playButton_tex");
		Assert.Equal("menu", game.Scene);
		// After 1.5 s more the logo and button have settled at these heights, and a click is
		// accepted.
		game.Wait(1.5f);
		Assert.Equal(1.73f, Game.Find("gameLogo_tex").transform.position.y, 0.01f);
		Assert.Equal(-1.88f, Game.Find("playButton_tex").transform.position.y, 0.01f);
		game.Click("playButton_tex");
		Assert.Contains("log Go to cutscene!", game.shown);
		Assert.Equal("prologue", game.Scene);
	}

	[Fact]
	public void EscapeInTheMenuQuits() {
		using Game game = new Game();
		game.Wait(4.5f);
		game.Press(KeyCode.Escape);
		Assert.True(Host.quit);
		Assert.Contains("log Game exits!", game.shown);
	}

	[Fact]
	public void SpaceClearsASavedHighScoreOnce() {
		using Game game = new Game();
		// BitConverter writes the 4 bytes of an int, so the game reads 1234 back as the saved high
		// score.
		File.WriteAllBytes(game.HighscoreFile, System.BitConverter.GetBytes(1234));
		game.Wait(4.5f);
		Assert.Equal("Highscore: 1234", Game.Text("highscore"));
		// The second press finds no file, so "score deleted!" is logged only once.
		game.Press(KeyCode.Space);
		game.Press(KeyCode.Space);
		Assert.Equal("Highscore: 0", Game.Text("highscore"));
		Assert.False(File.Exists(game.HighscoreFile));
		Assert.Single(game.shown, "log score deleted!");
	}

	[Fact]
	public void DedicationIsTypedThenThePrologueLineFollows() {
		using Game game = Game.At("prologue");
		// Half a second in, only part of the dedication is typed, which is under 60 characters
		// here.
		game.Wait(0.5f);
		string part = Game.Text("dedication");
		Assert.StartsWith("This game", part);
		Assert.True(part.Length < 60);
		game.Wait(2);
		Assert.EndsWith("rocket falls.", Game.Text("dedication"));
		Assert.Equal("prologue", game.Scene);
		game.WaitFor("prologue_line", 3);
	}

	[Fact]
	public void PrologueTypesItsThreeLinesThenGoesToTheInstructions() {
		using Game game = Game.At("prologue_line");
		var lines = new System.Collections.Generic.List<string>();
		// Sampling runs once per frame until the scene changes. A finished line stays on screen
		// for several frames, so it is added only once, and the cap of four stops the loop if more
		// lines than expected appear.
		while (game.Scene == "prologue_line" && lines.Count < 4) {
			Host.Frame();
			// Once the scene has changed, an empty string stands in so that no text is read from
			// the next scene.
			string line = game.Scene == "prologue_line" ? Game.Text("speech") : "";
			if (line.EndsWith(".") || line.EndsWith("?") || line.EndsWith("!")) {
				if (!lines.Contains(line)) {
					lines.Add(line);
				}
				if (lines.Count == 1) {
					// The first complete line is checked for the director sitting above -9.5 and a
					// background with some red.
					Assert.True(Game.Find("director_prologue").transform.position.y > -9.5f);
					Assert.True(Camera.main.backgroundColor.r > 0);
				}
			}
		}
		Assert.Equal(3, lines.Count);
		Assert.EndsWith(" will fall from the sky.", lines[0]);
		Assert.Equal(new[] { "What do we do now?", "Let's go make a film!" }, lines.Skip(1));
		Assert.Equal("instructions", game.Scene);
	}

	[Fact]
	public void SkipButtonGoesToTheInstructions() {
		using Game game = Game.At("prologue_line");
		game.Wait(0.5f);
		game.Click("skipButton");
		Assert.Equal("instructions", game.Scene);
	}

	[Fact]
	public void InstructionsLeadToBarsToneAndTheFirstRoundWithTheGameplayMusic() {
		using Game game = Game.At("instructions");
		// At 5.9 s the instructions still show, and within 0.2 s more bars_tone is reached, with
		// the gameplay music as the newest entry.
		game.Wait(5.9f);
		Assert.Equal("instructions", game.Scene);
		game.WaitFor("bars_tone", 0.2f);
		Assert.Equal("sound gameplay_music", game.shown.Last());
		game.WaitFor("scene1_4_7", 0.6f);
	}

	[Fact]
	public void RoundsGoMeteorsThenTwoOthersThenMeteorsAgain() {
		using Game game = Game.At("bars_tone");
		var rounds = new System.Collections.Generic.List<string>();
		// Each pass waits for bars_tone to pick a round, records it, and reloads bars_tone, so
		// four choices are sampled in order.
		for (int i = 0; i < 4; i++) {
			game.Wait(0.6f);
			rounds.Add(game.Scene);
			Host.Load("bars_tone");
		}
		Assert.Equal("scene1_4_7", rounds[0]);
		Assert.All(rounds.Skip(1).Take(2), r => Assert.Contains(r, new[] { "scene2", "scene3", "scene5" }));
		Assert.Equal("scene1_4_7", rounds[3]);
	}

	[Fact]
	public void HudCountsTimeAndEndsTheRoundWhenTheBarRunsOut() {
		using Game game = Game.At("scene2");
		// Just after the round starts, the task reads the waiting line, and two seconds later the
		// clock shows 00:02.
		game.Wait(0.1f);
		Assert.Equal("Wait for my instructions.", Game.Text("task_text"));
		game.Wait(2);
		Assert.Equal("00:02", Game.Text("time_text"));
		// Forcing the bar down to 0.5 runs it out within 0.1 s, which costs one battery (4 becomes
		// 3) and shows the director's cut sprite and sound.
		HUD_script.limitBarVal = 0.5f;
		game.Wait(0.1f);
		Assert.Equal("Scene finished.", Game.Text("task_text"));
		Assert.Equal(3, Game.Control.batteries);
		Assert.Equal("director_cut", Game.Find("director_shout").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Contains("sound director_cut", game.shown);
		game.Wait(0.5f);
		Assert.True(Game.Find("director_shout").transform.position.y < 9);
		Assert.Equal(0, Game.Find("delayBar_tex").transform.localScale.y);
		game.WaitFor("bars_tone", 0.6f);
		// The battery sprite is checked in the next round, after bars_tone hands over, where it
		// shows three bars.
		game.Wait(0.6f);
		Assert.Equal("battery_3bars", Game.Find("battery").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void MeteorsScoreWhenClickedUnderTheClickTaskAndTheRocketMoves() {
		using Game game = Game.At("scene1_4_7");
		// 2.5 s gives meteors time to spawn, and only a clone with x below 8 is chosen to be
		// clicked.
		game.Wait(2.5f);
		HUD_script.toWorkString = "Click the meteors.";
		GameObject meteor = Host.Live().First(o => o.name == "meteor(Clone)" && o.transform.position.x < 8);
		int score = Game.Control.currentScore;
		Host.Click(meteor);
		Assert.Equal(score + 150, Game.Control.currentScore);
		Assert.False(meteor.GetComponent<SpriteRenderer>().enabled);
		GameObject rocket = Game.Find("rocket");
		Host.Hold(KeyCode.W, 0.5f);
		Assert.True(rocket.transform.position.y > 4);
		// Holding D for ten seconds shows that the rocket's x stops between 8 and 8.2.
		Host.Hold(KeyCode.D, 10);
		Assert.InRange(rocket.transform.position.x, 8, 8.2f);
	}

	[Fact]
	public void BitingTheNamedDessertScores() {
		using Game game = Game.At("scene2");
		game.Wait(3.5f);
		// The dessert name is the task's third word without the full stop, e.g. "Eat the cake."
		// splits to "cake." and becomes "cake".
		string dessert = HUD_script.toWorkString.Split(' ')[2].TrimEnd('.');
		float x = Game.Find(dessert).transform.position.x;
		// The head moves one step toward the dessert's side, or stays put when the dessert is at x
		// 0, and 0.4 s lets the move finish before the bite.
		if (x < 0) {
			game.Press(KeyCode.A);
		} else if (x > 0) {
			game.Press(KeyCode.D);
		}
		game.Wait(0.4f);
		int score = Game.Control.currentScore;
		game.Press(KeyCode.S);
		Assert.Equal(score + 100, Game.Control.currentScore);
		Animator teeth = Game.Find("eatingHead_teeth").GetComponent<Animator>();
		Assert.True(teeth.GetBool("eating"));
		game.Wait(0.5f);
		Assert.False(teeth.GetBool("eating"));
		// After the bite, moving right must carry the head away from the dessert's old x by more
		// than 0.1.
		game.Press(KeyCode.D);
		game.Wait(1);
		Assert.NotEqual(x, Game.Find("eatingHead").transform.position.x, 0.1f);
	}

	[Fact]
	public void HoldingTheMappedKeyPukesTheNamedItem() {
		using Game game = Game.At("scene3");
		game.Wait(2);
		HUD_script.toWorkString = "Puke the screws.";
		// screwButton indexes A, S, D, so 1 maps to S, and the button sprite is then named
		// "s_button".
		KeyCode key = new[] { KeyCode.A, KeyCode.S, KeyCode.D }[PukingCRTL_script.screwButton];
		Assert.Equal(key.ToString().ToLower() + "_button", Game.Find("button_screw").GetComponent<SpriteRenderer>().sprite.name);
		int score = Game.Control.currentScore;
		Host.Hold(key, 0.5f);
		Assert.Equal(score + 150, Game.Control.currentScore);
		Assert.Equal(0, Game.Find("Puke_screw_Particle").GetComponent<ParticleSystem>().emissionRate);
	}

	[Fact]
	public void PokingTheStarUnderItsTaskScoresAndMovesIt() {
		using Game game = Game.At("scene5");
		// Pokes before the task is set cost bar value: starting from 135, the head click and then
		// the star click take 15 each.
		game.Click("starPick_head");
		Assert.Equal(135 - 15, HUD_script.limitBarVal);
		game.Wait(0.5f);
		game.Click("star");
		Assert.Equal(135 - 30, HUD_script.limitBarVal);
		game.Wait(1.5f);
		HUD_script.toWorkString = "Poke the star.";
		GameObject star = Game.Find("star");
		Vector3 before = star.transform.position;
		int score = Game.Control.currentScore;
		game.Click("star");
		Assert.Equal(score + 250, Game.Control.currentScore);
		Assert.NotEqual(before.x, star.transform.position.x);
		Assert.NotNull(Game.Find("sparkle(Clone)"));
		Assert.StartsWith("sound star", game.shown.Last());
		game.Wait(0.1f);
		// A tenth of a second after the poke, the finger sits at the x where the star was before
		// it moved.
		Assert.Equal(before.x, Game.Find("starpicker_finger").transform.position.x, 0.01f);
	}

	[Fact]
	public void LastSceneRocketReachesEarthThenTheGameEnds() {
		using Game game = Game.At("bars_tone", c => c.batteries = 0);
		game.WaitFor("lastScene", 0.6f);
		game.Wait(0.5f);
		Assert.Equal("Let's give it all we have!", Game.Text("task_text"));
		// The battery sprite's visibility flips within 0.15 s, so it blinks.
		bool shown = Game.Find("battery").GetComponent<SpriteRenderer>().enabled;
		game.Wait(0.15f);
		Assert.NotEqual(shown, Game.Find("battery").GetComponent<SpriteRenderer>().enabled);
		game.Press(KeyCode.A);
		game.Click("rocket");
		Assert.Equal(20, Game.Control.currentScore);
		// Frames run one at a time until the first explosion appears, and then exactly two must
		// exist.
		while (Game.Find("explosion(Clone)") == null) {
			Host.Frame();
		}
		Assert.Equal(2, Host.Live().Count(o => o.name == "explosion(Clone)"));
		Host.Frame();
		Assert.StartsWith("sound explode", game.shown.Last());
		game.Wait(0.2f);
		// The music still plays 0.2 s after the explosion and has stopped once bars_tone loads.
		Assert.True(GameMusic_script.music.isPlaying);
		game.WaitFor("bars_tone", 0.1f);
		Assert.False(GameMusic_script.music.isPlaying);
		game.WaitFor("gameOver", 0.6f);
	}

	[Fact]
	public void GameOverAddsTheTimeBonusSavesAndResetsTheRunOnAClick() {
		using Game game = Game.At("gameOver", c => {
			c.minutes_ = 2;
			c.seconds_ = 15;
			c.currentScore = 1000;
			c.gameEnd = true;
			c.batteries = 0;
		});
		game.Wait(0.1f);
		// 2:15 of play gives a time bonus of 515, and 1000 + 515 = 1515 beats the stored score, so
		// the text carries "(New Highscore!)" and the file holds 1515.
		Assert.Contains("Total duration \n 02:15\n\nTime Bonus \n515\n\nTotal Score\n1515\n (New Highscore!)", Game.Text("gameOver_text"));
		Assert.Equal(1515, System.BitConverter.ToInt32(File.ReadAllBytes(game.HighscoreFile)));
		// A click 0.1 s into the game over screen is ignored, and one after another second returns
		// to the menu with the run reset.
		game.Click("gameOver_text");
		Assert.Equal("gameOver", game.Scene);
		game.Wait(1);
		game.Click("gameOver_text");
		Assert.Equal("menu", game.Scene);
		// The reset values are checked as one tuple: 4 batteries, score 0, scene 1, 0:00 and
		// gameEnd false.
		Assert.Equal((4, 0, 1, 0, 0, false), (Game.Control.batteries, Game.Control.currentScore, Game.Control.scene, Game.Control.minutes_, Game.Control.seconds_, Game.Control.gameEnd));
		game.Wait(0.1f);
		Assert.Equal("Highscore: 1515", Game.Text("highscore"));
	}

	[Fact]
	public void HighScoreIsLoadedOnASecondStart() {
		string data;
		// The first game saves 777, and its file is copied as cn_highscore.dat into a new temp
		// folder that the second game is started with.
		using (Game first = new Game()) {
			first.Wait(4.5f);
			Game.Control.highScore = 777;
			Game.Control.Save();
			data = Directory.CreateTempSubdirectory().FullName;
			File.Copy(first.HighscoreFile, Path.Combine(data, "cn_highscore.dat"));
		}
		using Game second = new Game(data);
		second.Wait(4.5f);
		Assert.Contains("log game loaded!", second.shown);
		Assert.Equal("Highscore: 777", Game.Text("highscore"));
		Directory.Delete(data, true);
	}

	[Fact]
	public void GameplayMusicStartsAtBarsToneAndRunsOnBetweenRounds() {
		using Game game = Game.At("bars_tone");
		Assert.Equal("gameplay_music", GameMusic_script.music.clip.name);
		game.Wait(0.6f);
		Host.Load("bars_tone");
		game.Wait(0.6f);
		// Across two bars_tone loads the gameplay music is started only once and keeps playing,
		// and the menu swaps the clip back.
		Assert.Single(game.shown, "sound gameplay_music");
		Assert.True(GameMusic_script.music.isPlaying);
		Host.Load("menu");
		Assert.Equal("menu_music", GameMusic_script.music.clip.name);
	}

	[Fact]
	public void BrokenMeteorsAndTheirEffectsRemoveThemselves() {
		using Game game = Game.At("scene1_4_7");
		game.Wait(2.5f);
		GameObject meteor = Host.Live().First(o => o.name == "meteor(Clone)" && o.transform.position.x < 8);
		Host.Click(meteor);
		Assert.NotNull(Game.Find("meteor_break(Clone)"));
		// After 1.1 s the break effect has removed itself, and the clicked meteor no longer counts
		// among the live objects.
		game.Wait(1.1f);
		Assert.Null(Game.Find("meteor_break(Clone)"));
		Assert.DoesNotContain(meteor, Host.Live());
	}
}
