// One test a job of shared/JOBS.md, each scene built and played as the example does, then the rules the jobs rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// Play replaces this writer, so a later Run returns every line printed since that Play, not
	/// only the lines its own frames printed.
	/// </summary>
	static StringWriter output;

	// Builds the script's scene and plays it, one frame a line; returns what the stand-in printed, less positions, joined by |.
	static string Play(string script, string input)
	{
		// A fresh writer per Play means earlier tests' lines never show up in this result.
		Console.SetOut(output = new StringWriter());
		Program.Build(script);
		return Run(input);
	}

	static string Run(string input)
	{
		// The input ends with a newline, so the last split piece is empty and is dropped. For
		// "Action\nJump\n", two frames run. A final line without a newline would be lost.
		foreach (var line in input.Split('\n')[..^1]) Program.Frame(line);
		// Lines holding " at (" carry positions and are left out. Blank lines are dropped before
		// joining, so an empty log gives "".
		return string.Join("|", output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Where(l => !l.Contains(" at (")));
	}

	/// <summary>
	/// Frames(3, "Jump") gives "Jump\nJump\nJump\n", three frames each listing Jump. The default
	/// gives frames with no input.
	/// </summary>
	static string Frames(int count, string line = "") => string.Concat(Enumerable.Repeat(line + "\n", count));

	static Transform Find(string name) => GameObject.Find(name).transform;

	[Fact]
	public void TitleScene_blinks_then_loads_Scene1_once()
	{
		// The six frames run from 0.0 to 0.5, one 0.1 step each, with no step before the first, so
		// the load lands on the last frame.
		Assert.Equal("0.0 sound ac|0.0 hide text|0.1 show text|0.2 hide text|0.3 show text|0.4 hide text|0.5 scene Scene1", Play("TitleScene", "Action\nAction\n" + Frames(4)));
		// This is a second Play with a fresh writer, so its single frame at 0.0 yields only the
		// quit line.
		Assert.Equal("0.0 quit", Play("TitleScene", "Escape\n"));
	}

	[Fact]
	public void AnimChangeScene_meows_and_ChangeScene_loads_TargetScene()
	{
		Assert.Equal("0.0 sound sfx_meow|0.1 scene Scene2", Play("AnimChangeScene", "Action\nsend:ChangeScene\n"));
	}

	[Fact]
	public void BirthScript_enables_each_animation_then_loads_Scene3_a_second_after_the_last()
	{
		Assert.Equal("0.0 sound sfx_meow|0.0 enable animations[0]|0.1 sound sfx_meow|0.1 enable animations[1]|0.2 sound sfx_meow|0.2 enable animations[2]|1.2 scene Scene3",
			Play("BirthScript", "Action\nJump\nAction\nAction\n" + Frames(9)));
	}

	[Fact]
	public void CarScript_meows_three_times_apart_then_loads_Scene10_three_seconds_later()
	{
		string meow(string time, int i) => $"{time} sound sfx_meow|{time} hide meows[{i}]|{time} show meowsdone[{i}]";
		// The frames add up as 0.0, 0.1, then fourteen to 1.5, Action at 1.6, fifteen to 3.1,
		// Action at 3.2, and thirty more to 6.2, where the load comes on the last frame.
		Assert.Equal($"0.0 play hands|0.0 speed hands 0|{meow("0.0", 0)}|0.1 speed hands 1|0.2 speed hands 0|{meow("1.6", 1)}|{meow("3.2", 2)}|6.2 scene Scene10",
			Play("CarScript", "Action\nAction Jump\n" + Frames(14) + "Action\n" + Frames(15) + "Action\n" + Frames(30)));
	}

	[Fact]
	public void CarScript_view_turns_by_the_clamped_sums()
	{
		Play("CarScript", Frames(20, "Horizontal=1 Vertical=-1") + "Horizontal=-1\n");
		Assert.Equal("(50, 47, 0)", Find("CarScript").localEulerAngles.ToString());
	}

	[Fact]
	public void CollectFoodScript_takes_each_pickup_once_and_the_third_brings_the_kitten()
	{
		string eat(string time, int n) => $"{time} hide foodGO|{time} emit 100|{time} hide foodIcons[{n}]|{time} show fullFoodIcons[{n}]|";
		// The Enemy at 0.0 and the repeated food1 entry at 0.2 print nothing. Only the first
		// Player entry at each food counts.
		Assert.Equal($"{eat("0.1", 0)}0.1 sound sfx_eat|{eat("0.3", 1)}0.3 sound sfx_eat|{eat("0.4", 2)}0.4 show kittenIcon|0.4 show nextSceneTrigger|0.4 sound sfx_eat",
			Play("CollectFoodScript", "enter:Enemy@food1\nenter:Player@food1\nenter:Player@food1\nenter:Player@food2\nenter:Player@food3\n"));
		Assert.True(CollectFoodScript.kittenAvailable);
	}

	[Fact]
	public void CollectFoodScriptTRAP_loads_Scene8_for_the_Player()
	{
		Assert.Equal("0.1 scene Scene8", Play("CollectFoodScriptTRAP", "enter:Enemy\nenter:Player\n"));
	}

	[Fact]
	public void ColourCycle_goes_round_the_colours()
	{
		// Thirty-one frames span 0.0 to 3.0, and the colour changes every five frames. The colour
		// prefix is stripped so only the times and values remain.
		Assert.Equal("0.0 (1, 0, 0, 1)|0.5 (0, 1, 0, 1)|1.0 (0, 0, 1, 1)|1.5 (0, 1, 1, 1)|2.0 (1, 1, 0, 1)|2.5 (1, 0, 1, 1)|3.0 (1, 0, 0, 1)",
			Play("ColourCycle", Frames(31)).Replace("colour ColourCycle ", ""));
	}

	[Fact]
	public void CutsceneScript_steps_through_the_texts_then_loads_nextScene()
	{
		Assert.Equal("0.0 show texts[0]|0.0 sound sfx_blip|0.0 hide texts[0]|0.0 show texts[1]|0.1 sound sfx_blip|0.1 hide texts[1]|0.1 show texts[2]|0.2 sound sfx_blip|0.2 hide texts[2]|0.3 sound sfx_blip|0.3 scene Scene7",
			Play("CutsceneScript", "Action\nJump\nAction\nAction\n"));
	}

	[Fact]
	public void DyingKitten_slows_the_cat_until_it_dies_and_takes_no_input()
	{
		var log = Play("DyingKitten", Frames(10, "Vertical=1") + Frames(15, "Vertical=1 Action"));
		// Twenty-five frames reach 2.4, yet the log ends at 1.9, so nothing is printed once the
		// end shows, even with Action held.
		Assert.Contains("0.8 speed run 0.55|0.9 speed run 0.5|1.0 sound sfx_meow", log);
		Assert.EndsWith("1.8 speed run 0.05|1.9 show TheEndText|1.9 show ftb|1.9 hide foodText|1.9 play sleep", log);
	}

	[Fact]
	public void GoToSceneTrigger_loads_targetScene_for_the_Player()
	{
		Assert.Equal("0.1 scene Scene6", Play("GoToSceneTrigger", "enter:Enemy\nenter:Player\n"));
	}

	[Fact]
	public void HideMouse_survives_the_load_and_Escape_on_TitleScene_does_nothing()
	{
		// Both Escape frames together print only one scene line.
		Assert.Equal("0.0 scene TitleScene", Play("HideMouse", "Escape\nEscape\n"));
		Assert.NotNull(GameObject.Find("HideMouse"));
		Assert.False(Cursor.visible);
	}

	[Fact]
	public void PenultimateScript_Activate_loads_Scene11()
	{
		Assert.Equal("0.0 scene Scene11", Play("PenultimateScript", "send:Activate\n"));
	}

	[Fact]
	public void SuckleScript_takes_four_different_kittens_then_meows_and_loads_nextScene_two_seconds_later()
	{
		string pick(string time, int text, int kitten) => $"{time} hide selectionTexts[{text}]|{time} show sucklingKittens[{text}]|{time} hide selectableKittens[{kitten}]|";
		Play("SuckleScript", Frames(11) + "Alpha1\nAlpha1\nAlpha3 Action\nAlpha2\nAlpha6\nAlpha4\n\n");
		var jaw = Find("jaw");
		// Precision 3 compares after rounding both values to three decimals.
		Assert.Equal(-0.6f, jaw.localEulerAngles.x, 3);
		// Run continues the same scene for frames 11 to 28, and its result also holds the lines
		// from the first eighteen frames of this Play.
		Assert.Equal($"1.0 show selection|1.0 show kittenCursors[0]|{pick("1.1", 0, 0)}1.1 sound sfx_suckle|1.1 show kittenCursors[1]|{pick("1.3", 2, 1)}1.3 sound sfx_meep|1.3 sound sfx_suckle|1.3 show kittenCursors[2]|"
			+ $"{pick("1.4", 1, 2)}1.4 sound sfx_suckle|1.4 show kittenCursors[3]|{pick("1.5", 5, 3)}1.5 sound sfx_meow|1.5 hide selection|3.5 scene Scene5", Run(Frames(18)));
		Assert.Equal(0, jaw.localEulerAngles.x);
	}

	[Fact]
	public void ThirdPersonController_falls_runs_meows_turns_and_jumps_only_from_the_ground()
	{
		Assert.Equal("0.0 play jump|0.0 speed run 0|0.5 sound sfx_meow|0.5 play run|0.5 speed run 1|0.6 sound sfx_meow|0.6 sound sfx_jump|0.6 play jump|0.6 speed run 0",
			Play("ThirdPersonController", "Jump\n" + Frames(4) + "Vertical=1 Action\nHorizontal=1 Jump Action\n"));
		var jaw = Find("jaw");
		Assert.Equal(0, jaw.localEulerAngles.x);
		// Play used seven frames, 0.0 to 0.6, so this eighth frame runs at 0.7, while the cat is
		// still off the ground.
		Assert.DoesNotContain("0.7 sound sfx_jump", Run("Jump\n"));
		Assert.Equal(-0.3f, jaw.localEulerAngles.x, 3);
		Assert.Equal("at (0, 0.39, 0.1) rot (0, 5.73, 0)", $"at {Find("ThirdPersonController").position} rot {Find("ThirdPersonController").localEulerAngles}");
	}

	[Fact]
	public void ThirdPersonController_pushes_only_a_loose_body_sideways()
	{
		var log = Play("ThirdPersonController", "hit:box\nhit:crate\n");
		Assert.Equal("0.0 velocity box (0, 0, 1)|0.0 play jump|0.0 speed run 0", log);
		Find("ThirdPersonController").localEulerAngles = new Vector3(90, 0, 0);
		// Output accumulates, so equality with the earlier log means the second hit, with the cat
		// pitched 90 degrees, printed no new velocity line.
		Assert.Equal(log, Run("hit:box\n"));
	}
}
