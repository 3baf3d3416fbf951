/*
 * Each test runs the example host as its own dotnet process, writes a script of commands to its
 * standard input and checks what it prints: sounds, object positions from `where`, pref values and
 * the GUI items that each `screen` lists under a camera line. Play sends the whole script at once
 * and closes the input, so the host runs to the end of its commands and exits. Turn builds the
 * commands for one throw, Screens and Ball pick values out of the output, and the tests chain
 * these into whole games. One test instead calls Program.Main in this process with a swapped
 * Console input and reads the scene directly.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Each test plays the example host as a user does: commands on its standard input, what it prints on its output.
public class GameTests {

	/// <summary>
	/// A straight upward drag in screen coordinates; the theory below shows it keeps the ball on x
	/// = -805, side 0.
	/// </summary>
	const string Throw = "drag 640 700 640 300";
	/// <summary>
	/// Every pin, 1 to 10: a strike on a first ball, a spare on a second.
	/// </summary>
	const string Strike = "1 2 3 4 5 6 7 8 9 10";

	static string Play(params string[] commands) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll")) {
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		};
		using Process process = Process.Start(start);
		// Closing the input is what lets the host reach its end and exit; reading all output
		// before WaitForExit keeps a full output pipe from blocking both processes.
		process.StandardInput.Write(string.Join("\n", commands) + "\n");
		process.StandardInput.Close();
		string output = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		return output;
	}

	// The GUI items of each `screen`: the line after its camera line.
	static string[] Screens(string output) {
		string[] lines = output.Split('\n');
		// Starting at 1 keeps lines[i - 1] in range; a camera line followed by an empty line
		// yields "", as the menu test shows.
		return Enumerable.Range(1, lines.Length - 1).Where(i => lines[i - 1].StartsWith("camera ")).Select(i => lines[i]).ToArray();
	}

	static float[] Ball(string output) {
		// Last takes the position from the latest `where`, and throws if none was printed; group 0
		// is the whole match, so Skip(1) leaves x, y, z.
		Match match = Regex.Matches(output, @"ball\(Clone\) \((.*), (.*), (.*)\)").Last();
		return match.Groups.Values.Skip(1).Select(g => float.Parse(g.Value, CultureInfo.InvariantCulture)).ToArray();
	}

	// One throw of the current player: the pins that fall (none: a gutter ball), the result, the scoreboard dismissed
	// and the camera back at the lane's start.
	static string[] Turn(string hits) => new[] { Throw, "hit " + hits, "wait 4", "screen", "click 640 400", "wait 3" };

	[Fact]
	public void NewGameShowsNamesTotalsAndTheFirstFrame () {
		string output = Play("pref name1 Ann", "pref name2 Bob", "pref ft 1", "wait 0.1", "screen");

		Assert.Equal("<pause> | [score_bg_left_wari] | [score_bg_rite] | Ann | Bob | 0 | 0 | [frame_bg] | FRAME : 1", Screens(output)[0]);
	}

	[Fact]
	public void NewGameTakesARandomBallSkin () {
		// Main reads from Console, so each of the 30 runs needs fresh input; the scene is read
		// after Main returns.
		var skins = Enumerable.Range(0, 30).Select(_ => {
			Console.SetIn(new StringReader("wait 0.1"));
			Program.Main(new string[0]);
			return GameObject.Find("Main Camera").GetComponent<Controller>().ball_mat.mainTexture.name;
		}).Distinct().ToArray();

		// Every skin seen must be one of the three, and more than one must turn up.
		Assert.Subset(new[] { "tex1", "tex2", "tex3" }.ToHashSet(), skins.ToHashSet());
		Assert.True(skins.Length > 1);
	}

	[Theory]
	[InlineData("drag 640 700 640 300", 0)]
	[InlineData("drag 640 700 840 500", 1)]
	[InlineData("drag 640 700 440 500", -1)]
	public void UpwardDragThrowsAndTheDragsAngleSwings(string drag, int side) {
		string output = Play(drag, "wait 1", "where ball(Clone)");

		Assert.Contains("sound: ballrun", output);
		Assert.True(Ball(output)[2] > 0);
		// Rounding x + 805 sends a straight throw (x = -805.0) to sign 0, a right drag to +1 and a
		// left drag to -1.
		Assert.Equal(side, Math.Sign(Math.Round(Ball(output)[0] + 805)));
	}

	[Fact]
	public void DownwardDragIsIgnored () {
		string output = Play("drag 640 300 640 700", "wait 1", "where ball(Clone)");

		Assert.DoesNotContain("sound: ballrun", output);
		// A downward drag leaves the ball where it starts, with no rolling sound.
		Assert.Contains("ball(Clone) (-805.0, 80.0, -1100.0)", output);
	}

	[Theory]
	[InlineData(1, true)]
	[InlineData(0, false)]
	public void TiltSteersTheRollingBallOnlyWhenTurnedOn(int tilt, bool steered) {
		string output = Play("pref tilt " + tilt, "tilt 0.5", Throw, "wait 1", "where ball(Clone)");

		Assert.Equal(steered, Ball(output)[0] > -805);
	}

	[Fact]
	public void FramesAreScoredWithTheirBonusesAndTurnsPass () {
		// Ann: gutter, then all ten for a spare; Bob: a strike; frame 2: Ann 3 then 1 more pin,
		// Bob 5 then 1. Totals: Ann 10 + 3 + 4 = 17, Bob 10 + 5 + 1 + 6 = 22.
		string[] commands = new[] { "pref name1 Ann", "pref name2 Bob" }
			.Concat(Turn("")).Concat(Turn(Strike))
			.Concat(Turn(Strike))
			.Concat(Turn("1 2 3")).Concat(Turn("4"))
			.Concat(Turn("1 2 3 4 5")).Concat(Turn("6")).Append("screen").ToArray();
		string output = Play(commands);
		string[] screens = Screens(output);

		Assert.Contains("P1 : 10\nsound: woo", output);
		Assert.Contains("P1 SPARE", output);
		Assert.Contains("P2 STRIKE", output);
		Assert.Contains("[sc1_star] | [sc2] | Ann | Bob | 0 | 10 | 10 | 0 | 0 | 0 |", screens[1]);
		Assert.Contains("[sc1] | [sc2_star] | Ann | Bob | 0 | 10 | 10 | 10 | 0 | 10 |", screens[2]);
		Assert.Contains("| Ann | Bob | 0 | 10 | 10 | 10 | 0 | 10 | 3 | 1 | 4 | 5 | 1 | 6 |", screens[6]);
		Assert.EndsWith("| 17 | 22", screens[6]);
		// After both players finish frame 2 the camera is back at the lane start and the board
		// shows frame 3.
		Assert.EndsWith("camera (-817.0, 95.0, -1180.0) rotation (5.0, 0.0, 0.0)\n<pause> | [score_bg_left_wari] | [score_bg_rite] | Ann | Bob | 17 | 22 | [frame_bg] | FRAME : 3\n", output);
	}

	[Fact]
	public void PauseMenuResumesRestartsAndLeavesForTheMenu () {
		// The pause menu buttons sit at x = 351 (mmenu), 631 (restart) and 941 (resume), all at y
		// = 475; 100 200 hits the pause button.
		string output = Play("pref ft 1", "key Escape", "screen", "key Escape", "screen", "where gamepaused", "click 100 200", "screen",
			"click 941 475", Throw, "wait 1", "key Escape", "click 631 475", "wait 0.1", "where ball(Clone)",
			"click 100 200", "click 351 475", "wait 0.1", "screen");
		string[] screens = Screens(output);

		Assert.Equal("<mmenu> | <restart> | <resume>", screens[0]);
		Assert.StartsWith("<pause> |", screens[1]);
		Assert.Contains("gamepaused is not in the scene", output);
		Assert.Equal("<mmenu> | <restart> | <resume>", screens[2]);
		Assert.Contains("sound: ballrun", output);
		// After restart the ball is back at its start position.
		Assert.Contains("ball(Clone) (-805.0, 80.0, -1100.0)", output);
		Assert.EndsWith("playing: music\n", output);
	}

	[Theory]
	[InlineData(Strike, "", "Ann WINS | Ann : 270 | Bob : 0")]
	[InlineData("", Strike, "Bob WINS | Ann : 0 | Bob : 270")]
	[InlineData(Strike, Strike, "GAME DRAW... | Ann : 270 | Bob : 270")]
	public void GameOverAfterTenFramesEachShowsTheWinnerAndBothTotals(string player1, string player2, string result) {
		string[] commands = { "pref name1 Ann", "pref name2 Bob", "pref ft 1" };
		// A gutter first ball leaves the frame open, so it takes a second gutter turn; a strike
		// closes the frame in one.
		for (int frame = 0; frame < 10; frame++)
			foreach (string hits in new[] { player1, player2 })
				commands = commands.Concat(Turn(hits)).Concat(hits == "" ? Turn("") : new string[0]).ToArray();
		string output = Play(commands.Concat(new[] { "wait 1", "screen", "click 441 585", "wait 0.1", "screen" }).ToArray());
		string[] screens = Screens(output);

		// The second-last screen is the game-over result; clicking 441 585 then leads to the menu,
		// whose music plays.
		Assert.Equal(result + " | <mmenu> | <restart>", screens[screens.Length - 2]);
		Assert.EndsWith("playing: music\n", output);
	}

	[Fact]
	public void SoundOffAndMusicOffAreSilent () {
		// A pref value of 1 turns sound or music off.
		string game = Play("pref sound 1", Throw, "wait 1", "hit " + Strike, "wait 4");
		string menu = Play("pref music 1", "level menu", "wait 0.1", "screen");

		Assert.DoesNotContain("sound", game);
		Assert.DoesNotContain("playing", menu);
	}

	[Fact]
	public void MenuCameraFliesThroughItsWaypoints () {
		// The camera is sampled at about 3, 11 and 17 seconds into the menu.
		string output = Play("level menu", "wait 3", "screen", "wait 8", "screen", "wait 6", "screen");

		Assert.Contains("camera (-345.7, 100.0, -1557.1) rotation (7.1, 0.0, 0.0)\n\nplaying: music", output);
		Assert.Contains("camera (-542.1, 100.0, -574.9) rotation (2.7, 0.0, 0.0)", output);
		Assert.Contains("camera (-455.0, 100.0, -2092.1) rotation (4.7, 0.0, 0.0)", output);
	}

	[Fact]
	public void PlayerOnesSparesAndStrikesEarnCoins () {
		string output = Play(Turn(Strike).Append("pref coins").Concat(Turn(Strike)).Append("pref coins")
			.Concat(Turn("")).Concat(Turn(Strike)).Append("pref coins").ToArray());

		// Ann's strike earns 1, Bob's strike earns nothing, Ann's spare after a gutter earns 1
		// more.
		Assert.Equal(new[] { "coins = 1", "coins = 1", "coins = 2" }, output.Split('\n').Where(line => line.StartsWith("coins")));
	}

	[Fact]
	public void HelpOpensInTheFirstGameOnlyUntilTapped () {
		// Help shows until tapped, sets ft to 1, and is not shown in the next game.
		string output = Play("wait 1", "screen", "click 640 400", "screen", "pref ft", "level game", "wait 1", "screen");
		string[] screens = Screens(output);

		Assert.StartsWith("[dark] | [help_bg] |", screens[0]);
		Assert.DoesNotContain("help_bg", screens[1]);
		Assert.Contains("ft = 1", output);
		Assert.DoesNotContain("help_bg", screens[2]);
	}
}
