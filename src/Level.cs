/*
 * Drives the tutorial: on each unpaused frame it either shows the first due help from
 * runtimeBriefing and pauses the game, or updates the current step. Awake publishes the instance
 * through ActiveLevel for the steps to use. Start records the mission start time and initialises
 * step 0, so Steps must not be empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level : MonoBehaviour {
	public static Level ActiveLevel;
	public LevelStep[] Steps;
	public int CurrentStep;
	public int CameraView;
	public MenuMessage GUIMessage;
	public MenuViewBriefingHelp BriefingView;
	public Aircraft ActiveAircraft;
	public GameObject ActiveCarrier;
	public float StarMissionTime;
	public List<BriefingHelp> runtimeBriefing = new List<BriefingHelp>();
	public Dictionary<string, UIWidget> SingleControls = new Dictionary<string, UIWidget>();

	void Awake() {
		ActiveLevel = this;
	}

	void Start() {
		StarMissionTime = Time.time;
		Steps[0].Init();
	}

	void Update() {
		if (Master.Paused) return;
		// A queued help whose time has come pauses the mission while it shows.
		var help = runtimeBriefing.Find(h => Time.time - StarMissionTime >= h.time);
		if (help != null) {
			runtimeBriefing.Remove(help);
			Master.Paused = true;
			BriefingView.Show(help);
		} else if (CurrentStep < Steps.Length) {
			Steps[CurrentStep].Update();
		}
	}

	public void NextStep() {
		CurrentStep++;
		if (CurrentStep < Steps.Length) Steps[CurrentStep].Init();
	}

	public void EndBriefingHelp() {
		Master.Paused = false;
		NextStep();
	}
}
