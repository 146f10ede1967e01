/*
 * Each test forces one branch of the round logic by loading a scene through Game.At and then
 * setting controller fields or HUD_script's task and bar directly. The expected score or bar
 * change is then checked after one frame, a click or a key press. The Meteor helper spawns meteors
 * from the round's own prefab at chosen points, so the tests can decide where meteors end up.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests {

	[Fact]
	public void BarsToneGoesToTheLastSceneWithNoBatteryAndToGameOverOnceEnded() {
		using Game game = Game.At("bars_tone", c => c.batteries = 0);
		game.WaitFor("lastScene", 0.6f);
		Game.Control.gameEnd = true;
		Host.Load("bars_tone");
		game.WaitFor("gameOver", 0.6f);
		Assert.Contains("log Game ends!", game.shown);
	}

	[Fact]
	public void HudEndsTheRoundWithABonusOnTheFourthTaskWithBarLeft() {
		using Game game = Game.At("scene5");
		game.Wait(0.5f);
		// Setting four completed tasks while bar remains ends the round with 2000 points, and no
		// battery is lost (unlike a run-out bar).
		Game.Control.positive = 4;
		game.Wait(0.1f);
		Assert.Equal("Scene finished.", Game.Text("task_text"));
		Assert.Equal(2000, Game.Control.currentScore);
		Assert.Equal(4, Game.Control.batteries);
		Assert.Equal("director_good", Game.Find("director_shout").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Contains("sound director_good", game.shown);
		game.WaitFor("bars_tone", 1);
	}

	[Fact]
	public void HudTimeTextKeepsTwoDigitsEach() {
		using Game game = Game.At("scene5");
		// Minutes and seconds are each padded to two digits. Setting 12:59 and waiting one second
		// checks the carry to 13:00.
		foreach ((int minutes, int seconds, string text) in new[] { (3, 7, "03:07"), (3, 45, "03:45"), (12, 5, "12:05"), (12, 30, "12:30") }) {
			Game.Control.minutes_ = minutes;
			Game.Control.seconds_ = seconds;
			Host.Frame();
			Assert.Equal(text, Game.Text("time_text"));
		}
		Game.Control.seconds_ = 59;
		game.Wait(1);
		Assert.Equal("13:00", Game.Text("time_text"));
	}

	[Fact]
	public void GameOverOnATieKeepsTheOldHighScoreWithoutSaving() {
		using Game game = Game.At("gameOver", c => {
			c.minutes_ = 11;
			c.seconds_ = 5;
			c.currentScore = 695;
			c.highScore = 3000;
		});
		game.Wait(0.1f);
		Assert.EndsWith("'\n\nTotal duration \n11:05\n\nTime Bonus \n2305\n\nTotal Score\n3000\n\n Thanks for playing!", Game.Text("gameOver_text"));
		Assert.Equal(0, System.BitConverter.ToInt32(File.ReadAllBytes(game.HighscoreFile)));
		Assert.DoesNotContain("log game saved!", game.shown.Skip(game.shown.IndexOf("scene gameOver")));
	}

	[Fact]
	public void ASecondControllerInAReloadedMenuRemovesItselfAndTheFirstKeepsItsState() {
		using Game game = Game.At("menu");
		GameController_script first = Game.Control;
		first.currentScore = 300;
		// One frame is enough for a second controller to remove itself, and the original object
		// with its score of 300 stays in place.
		game.Wait(0.1f);
		Assert.Same(first, Game.Control);
		Assert.Equal(300, Game.Control.currentScore);
		Assert.Single(Host.Live(), o => o.GetComponent<GameController_script>() != null);
	}

	[Fact]
	public void MeteorsSettleByTaskAndCostMorePastSceneFifteen() {
		using Game game = Game.At("scene1_4_7");
		game.Wait(2.5f);
		GameObject rocket = Game.Find("rocket");
		// A meteor placed on the rocket scores 200 under the hit task, and one at x -11.5 scores
		// 100 under the dodge task.
		HUD_script.toWorkString = "Hit yourself to the meteors.";
		Meteor(rocket.transform.position.x, rocket.transform.position.y);
		int score = Game.Control.currentScore;
		Host.Frame();
		Assert.Equal(score + 200, Game.Control.currentScore);
		HUD_script.toWorkString = "Dodge the meteors.";
		Meteor(-11.5f, 0);
		Host.Frame();
		Assert.Equal(score + 300, Game.Control.currentScore);
		float bar = HUD_script.limitBarVal;
		// Clicking under the dodge task costs 10 bar, and a meteor leaving under the click task
		// costs 10 more. At scene 16 a click under the dodge task costs 30.
		Host.Click(Meteor(2, 2));
		Assert.Equal(bar - 10, HUD_script.limitBarVal);
		HUD_script.toWorkString = "Click the meteors.";
		Meteor(-11.5f, 0);
		Host.Frame();
		Assert.Equal(bar - 20, HUD_script.limitBarVal);
		Game.Control.scene = 16;
		HUD_script.toWorkString = "Dodge the meteors.";
		Host.Click(Meteor(2, 2));
		Assert.Equal(bar - 50, HUD_script.limitBarVal);
	}

	/// <summary>A new meteor from the round's prefab at that point.</summary>
	static GameObject Meteor(float x, float y) {
		// The prefab comes from the meteorCTRL object in the loaded round.
		GameObject prefab = Game.Find("meteorCTRL").GetComponent<meteorCTRL_script>().meteorOBJ;
		return (GameObject)Object.Instantiate(prefab, new Vector2(x, y), Quaternion.Euler(0, 0, 0));
	}

	[Fact]
	public void BitingTheWrongDessertCostsTen() {
		using Game game = Game.At("scene2");
		game.Wait(3.5f);
		// The chosen dessert is one whose x differs from 0, so the head at its start position
		// bites another one.
		string wrong = new[] { "cake", "poop", "cupcake" }.First(d => Game.Find(d).transform.position.x != 0);
		HUD_script.toWorkString = "Eat the " + wrong + ".";
		float bar = HUD_script.limitBarVal;
		game.Press(KeyCode.S);
		// The bar falls by 1 plus the 10 for the wrong bite, and the score stays at 0.
		Assert.Equal(bar - 1 - 10, HUD_script.limitBarVal, 3);
		Assert.Equal(0, Game.Control.currentScore);
	}

	[Fact]
	public void ABiteWaitsForTheHeadAfterItsLastMove() {
		using Game game = Game.At("scene2");
		game.Wait(3.5f);
		// The last move (A) comes only 0.15 s before S, so the head is still moving and the bite
		// does not start.
		game.Press(KeyCode.A);
		game.Wait(0.1f);
		game.Press(KeyCode.D);
		game.Wait(0.25f);
		game.Press(KeyCode.A);
		game.Wait(0.15f);
		game.Press(KeyCode.S);
		Assert.False(Game.Find("eatingHead_teeth").GetComponent<Animator>().GetBool("eating"));
	}

	[Fact]
	public void AnEatingRoundAfterOneThatEndedMidSwapStartsWithTheDessertsStill() {
		using Game game = Game.At("scene2");
		game.Wait(0.5f);
		// Three completed tasks are set here, and the round still reaches bars_tone within 2.1 s.
		// After scene2 is reloaded, the poop is expected to sit at y -1.
		Game.Control.positive = 3;
		game.WaitFor("bars_tone", 2.1f);
		Host.Load("scene2");
		game.Wait(0.5f);
		Assert.Equal(-1, Game.Find("poop").transform.position.y);
	}

	[Fact]
	public void PukingTheWrongItemCostsByTheFrameAndMorePastSceneTwenty() {
		using Game game = Game.At("scene3");
		game.Wait(2);
		HUD_script.toWorkString = "Puke the cookies.";
		KeyCode screw = new[] { KeyCode.A, KeyCode.S, KeyCode.D }[PukingCRTL_script.screwButton];
		float bar = HUD_script.limitBarVal;
		game.Press(screw);
		// Up to scene twenty a wrong puke costs 0.5 twice plus 1.5, which is 2.5. At scene 21 it
		// costs 0.8 twice plus 3, which is 4.6, and no points are scored.
		Assert.Equal(bar - 0.5f * 2 - 1.5f, HUD_script.limitBarVal, 3);
		Game.Control.scene = 21;
		bar = HUD_script.limitBarVal;
		game.Press(screw);
		Assert.Equal(bar - 0.8f * 2 - 3, HUD_script.limitBarVal, 3);
		Assert.Equal(0, Game.Control.currentScore);
	}

	[Fact]
	public void PokesSettleByTaskAndCostMorePastSceneEighteen() {
		using Game game = Game.At("scene5", c => c.scene = 19);
		game.Wait(0.5f);
		game.Click("star");
		Assert.Equal(135 - 25, HUD_script.limitBarVal);
		game.Click("starPick_head");
		Assert.Equal(135 - 25 - 15, HUD_script.limitBarVal);
		game.Wait(2);
		HUD_script.toWorkString = "Don't poke.";
		HUD_script.limitBarVal = 100;
		int score = Game.Control.currentScore;
		game.Click("star");
		// Under "Don't poke." a star poke drops the bar from 100 to 60 and adds 5 points. A poke
		// at yourself then adds 150 points and leaves the bar at 60 - 0.85 + 10 = 69.15.
		Assert.Equal(60, HUD_script.limitBarVal);
		Assert.Equal(score + 5, Game.Control.currentScore);
		HUD_script.toWorkString = "Poke yourself.";
		game.Click("starPick_head");
		Assert.Equal(score + 5 + 150, Game.Control.currentScore);
		Assert.Equal(60 - 0.85f + 10, HUD_script.limitBarVal, 3);
	}
}
