// The start: does the engine's part, building the scene and running its frames while a pilot flies the mission.
using System;
using UnityEngine;

MenuUtils.StartActivityIndicator();
// Both BriefingHelp steps below name the key flaps, and Localization.Get gives back the key itself
// when the table has no entry for it.
Localization.table["flaps"] = "Flaps give lift at low speed";
var level = Scene.Build(
	new LevelStep_SwitchView(new TextMessageEntity { text = "Switch to the cockpit view" }, "View"),
	new LevelStep_Wait { Message = new TextMessageEntity { duration = 1 } },
	new LevelStep_BriefingHelp(new BriefingHelp("Flaps", "flaps"), 0.5f),
	new LevelStep_FlapsDown(new TextMessageEntity { text = "Lower the flaps" }, "Flaps"),
	new LevelStep_BriefingHelp(new BriefingHelp("Flaps", "flaps")),
	new LevelStep_TakeOffCarrier2 { Distance = 50 });
MenuUtils.StopActivityIndicator();
var plane = level.ActiveAircraft;
// Index 0 is the mission message label and index 1 is the briefing label that the UILabelWriter
// types into.
var labels = new[] { level.GUIMessage.Label, level.BriefingView.genericLabel.GetComponent<UILabel>() };
var shown = new string[2];
for (int done = 0; done < level.Steps.Length; ) {
	var step = level.Steps[level.CurrentStep];
	// The pilot acts only once the whole step text is on the message label.
	bool read = step.Message != null && labels[0].text == step.Message.text;
	if (read && step is LevelStep_SwitchView) level.CameraView = 1;
	if (read && step is LevelStep_FlapsDown) plane.Flaps += 10;
	// Each frame on this step adds 10 to Velocita and puts the aircraft at a z equal to it: 10,
	// 20, 30 and so on.
	if (step is LevelStep_TakeOffCarrier2) plane.transform.position = new Vector3(0, 0, plane.Velocita += 10);
	// Matching the whole upper-cased text makes the pilot wait until typing has finished.
	if (Master.Paused && labels[1].text == "FLAPS GIVE LIFT AT LOW SPEED") {
		Console.WriteLine("mission paused; the pilot turns tutorials off");
		level.BriefingView.DisableTutorial();
	}
	Engine.Frame(0.25f);
	for (int i = 0; i < 2; i++) {
		if (labels[i].text != shown[i] && labels[i].text != "") Console.WriteLine("typed: " + labels[i].text);
		shown[i] = labels[i].text;
	}
	// Bringing done up to CurrentStep before the loop test ends the loop once CurrentStep reaches
	// Steps.Length, so Steps is never indexed past its end.
	for (; done < level.CurrentStep; done++) Console.WriteLine(level.Steps[done] + (level.Steps[done].Accomplished ? " accomplished" : " passed"));
}
