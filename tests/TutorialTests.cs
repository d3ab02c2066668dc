/*
 * xUnit tests build a scene with Scene.Build, move it forward with Engine.Frame, and check the
 * steps, the message, the briefing view and the activity indicator. Run plays one quarter-second
 * frame after building, so Start and the first step's Update have already run. Dispose clears the
 * scene, the pause flag and the tutorial preference. Time is never reset, so the checks rely on
 * relative frame lengths.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the tests share the engine's static state, so they run one at a time.
public class TutorialTests : System.IDisposable {
	Level level;

	void Run(params LevelStep[] steps) {
		level = Scene.Build(steps);
		Engine.Frame(0.25f);
	}

	public void Dispose() {
		// The level's parent is the Scene root, so destroying it takes the whole scene out of
		// Engine.roots and later frames stop updating it.
		if (level != null) GameObject.Destroy(level.transform.parent.gameObject);
		Master.Paused = false;
		PlayerPrefs.SetInt("TutorialEnabled", 1);
	}

	[Fact]
	public void SwitchViewWaitsForTheView() {
		var step = new LevelStep_SwitchView(new TextMessageEntity { text = "Switch", duration = 10 }, "View");
		Run(step);
		Engine.Frame(0.25f);
		Assert.Equal("Switch", level.GUIMessage.Label.text);
		Assert.Equal(Color.red, level.SingleControls["View"].color);
		Assert.False(step.Accomplished);
		level.CameraView = 1;
		Engine.Frame(0.25f);
		Assert.True(step.Accomplished && level.CurrentStep == 1);
		Assert.False(level.GUIMessage.gameObject.activeSelf);
		// Green back at 1 shows that the saved white was restored, since red has green 0.
		Assert.Equal(1, level.SingleControls["View"].color.g);
	}

	[Fact]
	public void TakeOffNeedsStato0SpeedAndDistance() {
		var step = new LevelStep_TakeOffCarrier2 { Distance = 100 };
		Run(step);
		var plane = level.ActiveAircraft;
		plane.Velocita = 11;
		// Each of the next three frames fails one condition: position 0 against Distance 100, then
		// Stato 1, then speed 10, which is not above 10.
		Engine.Frame(1);
		plane.transform.position = new Vector3(0, 0, 101);
		plane.Stato = 1;
		Engine.Frame(1);
		plane.Stato = 0;
		plane.Velocita = 10;
		Engine.Frame(1);
		Assert.False(step.Accomplished);
		plane.Velocita = 11;
		Engine.Frame(1);
		Assert.True(step.Accomplished);
	}

	[Fact]
	public void WaitCountsItsDurationDown() {
		var step = new LevelStep_Wait { Message = new TextMessageEntity { duration = 1 } };
		Run(step);
		// Together with Run's frame this makes 1 second, which is still short; the next quarter
		// second completes the wait.
		Engine.Frame(0.75f);
		Assert.False(step.Accomplished);
		Engine.Frame(0.25f);
		Assert.True(step.Accomplished);
	}

	[Fact]
	public void FlapsDownNeedsFlapsAbove35() {
		var step = new LevelStep_FlapsDown(new TextMessageEntity { text = "Flaps", duration = 10 }, "Flaps");
		Run(step);
		// 35 is the boundary: exactly 35 fails and 36 passes.
		level.ActiveAircraft.Flaps = 35;
		Engine.Frame(0.25f);
		Assert.False(step.Accomplished);
		level.ActiveAircraft.Flaps = 36;
		Engine.Frame(0.25f);
		Assert.True(step.Accomplished);
	}

	[Fact]
	public void BriefingHelpShowsWhenDueAndResumes() {
		Localization.table["help"] = "Flaps help";
		Run(new LevelStep_BriefingHelp(new BriefingHelp("Flaps", "help") { name = "generic+b" }, 0.5f), new LevelStep_TakeOffCarrier2());
		var view = level.BriefingView;
		var label = view.genericLabel.GetComponent<UILabel>();
		// New objects start active, so the false expected for a shows that the view turned it off.
		view.briefings = new[] { view.briefings[0], new GameObject("a"), new GameObject("b") };
		Engine.Frame(0.125f);
		Assert.False(view.gameObject.activeSelf);
		// Run's frame set the start time, so 0.125 s alone is short of the 0.5 s help, while 0.125
		// plus 0.375 reaches it.
		Engine.Frame(0.375f);
		Assert.True(Master.Paused);
		Assert.Equal(new[] { true, true, false, true }, view.briefings.Select(b => b.activeSelf).Prepend(view.gameObject.activeSelf));
		Engine.Frame(0.125f);
		// 0.125 s at UILabelWriter's default of 40 characters per second reveals 5 characters.
		Assert.Equal("FLAPS", label.text);
		// This lands the real clock half a second past a whole second, between 0.5 and 1.5 s
		// later. For example, 3.75 plus 0.75 gives 4.5, so the colour check does not depend on
		// where earlier tests left the clock.
		Engine.Frame(1.5f - Mathf.Repeat(Time.realtimeSinceStartup, 1));
		Assert.Equal("FLAPS HELP", label.text);
		Assert.Equal(new Color(1, 0.5f, 0.5f, 1), view.ControlContainer.GetComponentsInChildren<UISprite>().Single().color);
		Assert.Equal(1, level.SingleControls["Flaps"].color.g);
		view.Resume();
		Assert.Empty(view.ControlContainer.GetComponentsInChildren<UISprite>());
		Assert.False(view.gameObject.activeSelf || Master.Paused);
		Assert.Equal(1, level.CurrentStep);
	}

	[Fact]
	public void HelpsAreSkippedForFlapsOutsideMode2AndWithTutorialsOff() {
		// The scene is built without Run so that ControlMode can change before the first frame.
		level = Scene.Build(new LevelStep_BriefingHelp(new BriefingHelp("Flaps", "a")), new LevelStep_BriefingHelp(new BriefingHelp("View", "b")), new LevelStep_BriefingHelp(new BriefingHelp("View", "c")));
		StateManager.ActiveStateManager.ControlMode = 1;
		Engine.Frame(0.25f);
		Assert.True(Master.Paused && level.CurrentStep == 1);
		level.BriefingView.DisableTutorial();
		Assert.Equal(0, PlayerPrefs.GetInt("TutorialEnabled", 1));
		Assert.Equal(3, level.CurrentStep);
		Assert.Empty(level.runtimeBriefing);
	}

	[Fact]
	public void MessageTypesAfterItsDelayWithSoundAndHides() {
		Run(new LevelStep_Wait { Message = new TextMessageEntity { duration = 9 } });
		var message = level.GUIMessage;
		var sound = message.GetComponent<AudioSource>();
		// The 0.5 s delay keeps the label empty at 0.25 s, and by 0.625 s the first five
		// characters are in.
		message.DisplayMessage("Hello pilot", 1, 0.5f);
		Engine.Frame(0.25f);
		Assert.Equal("", message.Label.text);
		Engine.Frame(0.375f);
		Assert.Equal("Hello", message.Label.text);
		Assert.True(sound.isPlaying);
		Master.Paused = true;
		Engine.Frame(0.125f);
		Assert.False(sound.isPlaying);
		Master.Paused = false;
		Engine.Frame(1);
		Assert.False(message.gameObject.activeSelf);
		message.DisplayMessage("Hello again", 0);
		Engine.Frame(0.125f);
		message.Stop();
		Assert.False(sound.isPlaying || message.gameObject.activeSelf || message.Label.text != "");
	}

	[Fact]
	public void ActivityIndicatorStartsLargeAndStops() {
		var output = new System.IO.StringWriter();
		System.Console.SetOut(output);
		MenuUtils.StartActivityIndicator();
		MenuUtils.StopActivityIndicator();
		Assert.Equal("activity indicator started (Large)\nactivity indicator stopped\n", output.ToString());
	}
}
