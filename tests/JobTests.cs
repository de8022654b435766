/*
 * Plays the example through Game, one scenario a test, and checks the printed HUD, sound and
 * particle lines and the twelve target strings. Each Game gets a fresh folder unless a test passes
 * on an earlier one, so saved best scores stay apart. Time moves only by commands: "wait s" runs s
 * / 0.02 frames, and an empty or click command runs one.
 */
using System;
using Xunit;

// One test a job of ../shared/JOBS.md, played through the example, then the rules the jobs rest on.
public class JobTests
{
	[Fact]
	public void StartUpShowsTheLogoThenTheHud ()
	{
		using Game game = new Game ();
		Assert.Matches ("^1.495[0-9]* 0.996[0-9]*\nlogo\n", game.Send ("wait 1"));
		// One more 2.5 s, 3.5 s in all, and the logo has given way to the HUD.
		Assert.StartsWith ("Score 0 | Best score 0 | [Start]", game.Send ("wait 2.5"));
	}

	[Fact]
	public void StartResetsTheScoreAndEveryTarget ()
	{
		using Game game = new Game ();
		game.StartRound ();
		game.Send ("wait 0.1");
		// Scoring on a lit target and cracking an intact one leaves a score of 1, which the ended
		// round keeps as best.
		game.Click (game.Lit);
		game.Click (game.Intact);
		Assert.Contains ("Score 1 | Best score 1 | [Start]", game.Send ("wait 2"));
		game.Send ("click 250 50");
		Assert.All (game.Targets, t => Assert.Equal ("iiii", t));
		// One frame into the new round the score is back to 0 while the best stays at 1.
		Assert.Contains ("Score 0 | Best score 1 | [Pause]", game.Send ("wait 0.02"));
		// Paused and started again while targets are lit: those don't go on to end the new round,
		// and no pick left from the last round runs beside the new one, so lightings stay 0.2 s apart.
		game.Send ("wait 1");
		game.Send ("click 250 50");
		game.Send ("click 250 50");
		// Starts 10 frames back so the first lighting passes; 10 frames of 0.02 s make the 0.2 s
		// gap.
		int last = -10;
		for (int frame = 0; frame < 40; frame++)
			if (game.Send ("").Contains ("particles: Red")) {
				Assert.True (frame - last >= 10);
				last = frame;
			}
		Assert.Contains ("[Pause]", game.Send (""));
	}

	[Fact]
	public void LitTargetBurnsOutAndEndsTheRound ()
	{
		using Game game = new Game ();
		game.StartRound ();
		game.Send ("wait 0.6");
		// Assert.Contains on the array needs one target reading exactly llii.
		Assert.Contains ("llii", game.Targets);
		string screen = game.Send ("wait 1");
		Assert.Contains ("llll", game.Targets);
		Assert.Contains ("sound: crack", screen);
		Assert.Contains ("[Start]", screen);
	}

	[Fact]
	public void TappingALitTargetScores ()
	{
		using Game game = new Game ();
		game.StartRound ();
		game.Send ("wait 0.1");
		int lit = game.Lit;
		string screen = game.Click (lit);
		Assert.Contains ("sound: click", screen);
		Assert.Contains ("particles: Red " + lit + " stop", screen);
		Assert.Contains ("particles: GoodPart " + lit + " RGBA(0.000, 1.000, 0.000, 1.000)", screen);
		Assert.Contains ("Score 1 | Best score 1 | [Pause]", screen);
		Assert.Equal ("iiii", game.Targets [lit]);
	}

	[Fact]
	public void TappingAnUnlitTargetCracksItThenKillsIt ()
	{
		using Game game = new Game ();
		game.StartRound ();
		// The point 80 250 is 40 from the nearest centres in x and 50 in y, outside their half
		// boxes of 30, so nothing is hit.
		Assert.DoesNotContain ("sound", game.Send ("click 80 250"));
		int target = game.Intact;
		Assert.Contains ("sound: crack", game.Click (target));
		Assert.Equal ("cccc", game.Targets [target]);
		string screen = game.Click (target);
		Assert.Equal ("llll", game.Targets [target]);
		Assert.Contains ("sound: crack", screen);
		Assert.Contains ("[Start]", screen);
	}

	[Fact]
	public void ARaisedBestIsKeptAndAnotherRoundSavesNothing ()
	{
		string folder;
		using (Game game = new Game ()) {
			folder = game.Folder;
			game.StartRound ();
			game.Send ("wait 0.1");
			game.Click (game.Lit);
			Assert.Contains ("[Start]", game.Send ("wait 3"));
		}
		// Reusing the folder keeps the saved best, since the stub's PlayerPrefs are files in the
		// working folder.
		using (Game game = new Game (folder)) {
			game.StartRound ();
			Assert.Contains ("Score 0 | Best score 1 | [Start]", game.Send ("wait 3"));
		}
		using (Game game = new Game (folder))
			Assert.Contains ("Score 0 | Best score 1 | [Start]", game.Send ("wait 3.5"));
	}

	[Fact]
	public void PauseStopsTheRoundAndLitTargetsBurnOut ()
	{
		using Game game = new Game ();
		game.StartRound ();
		game.Send ("wait 0.1");
		int lit = game.Lit;
		// The same point as Start hits Pause during a round.
		game.Send ("click 250 50");
		string screen = game.Send ("wait 0.6");
		Assert.Contains ("[Start]", screen);
		Assert.Contains ("sound: crack", screen);
		Assert.Equal ("llll", game.Targets [lit]);
		Assert.Equal (11, Array.FindAll (game.Targets, t => t == "iiii").Length);
	}

	[Fact]
	public void EscapeQuits ()
	{
		using Game game = new Game ();
		game.Send ("key Escape");
		Assert.True (game.Exited ());
	}

	[Fact]
	public void EachSoundTakesAFreePooledSource ()
	{
		using Game game = new Game ();
		game.StartRound ();
		// The first crack clip, 0.5 s long, is still playing, so the second tap takes the next
		// source; after 0.6 s the first is free again.
		Assert.Contains ("sound: crack on AudioSource_0", game.Click (game.Intact));
		Assert.Contains ("sound: crack on AudioSource_1", game.Click (game.Intact));
		game.Send ("wait 0.6");
		Assert.Contains ("sound: crack on AudioSource_0", game.Click (game.Intact));
	}

	[Fact]
	public void ACrackedTargetTappedWhileLitStaysCrackedWithAYellowBurst ()
	{
		using Game game = new Game ();
		game.StartRound ();
		// Taps lit intact targets back to intact and cracks intact ones until a cracked one lights.
		for (int n = 0; n < 100; n++) {
			// A target whose first piece is lit while its last is still cracked.
			int cracked = Array.FindIndex (game.Targets, t => t [0] == 'l' && t [3] == 'c');
			if (cracked >= 0) {
				// Color.yellow's 235/255 and 4/255 print as 0.922 and 0.016.
				Assert.Contains ("particles: GoodPart " + cracked + " RGBA(1.000, 0.922, 0.016, 1.000)", game.Click (cracked));
				Assert.Equal ("cccc", game.Targets [cracked]);
				return;
			}
			int other = Array.FindIndex (game.Targets, t => t != "cccc");
			// Clicking any target not fully cracked moves the game on; with every target cracked
			// it just waits.
			game.Send (other >= 0 ? "click " + Game.Centre (other) : "wait 0.1");
		}
		Assert.Fail ("no cracked target lit");
	}
}
