/*
 * Creates a Scene root with one child object for each part of the tutorial, attaches the game's
 * components to them and wires them into the returned Level. Each AddComponent runs Awake at once,
 * so Level.ActiveLevel and StateManager.ActiveStateManager point at the latest build.
 */
using UnityEngine;

// Builds the scene from the game's classes, as the engine loads it; the tests use it too.
public static class Scene {
	public static Level Build(params LevelStep[] steps) {
		var root = new GameObject("Scene");
		var level = Child(root, "Level").AddComponent<Level>();
		level.Steps = steps;
		Child(root, "StateManager").AddComponent<StateManager>().ControlMode = 2;
		var message = level.GUIMessage = Child(root, "Message").AddComponent<MenuMessage>();
		message.gameObject.AddComponent<AudioSource>();
		message.Label = message.gameObject.AddComponent<UILabel>();
		var view = level.BriefingView = Child(root, "BriefingHelp").AddComponent<MenuViewBriefingHelp>();
		view.briefings = new[] { Child(view.gameObject, "generic") };
		view.briefings[0].AddComponent<UILabel>();
		// It sits on the same object as the UILabel, so genericLabel.GetComponent<UILabel>() finds
		// the label it writes.
		view.genericLabel = view.briefings[0].AddComponent<UILabelWriter>();
		view.ControlContainer = Child(view.gameObject, "Container");
		view.gameObject.SetActive(false);
		level.ActiveAircraft = Child(root, "Aircraft").AddComponent<Aircraft>();
		level.ActiveCarrier = Child(root, "Carrier");
		// These keys must match each step's TargetName, because LevelStep reads SingleControls by
		// indexer.
		foreach (var name in new[] { "View", "Flaps" }) level.SingleControls[name] = Child(root, name).AddComponent<UISprite>();
		return level;
	}

	static GameObject Child(GameObject parent, string name) {
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
