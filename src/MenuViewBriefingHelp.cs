/*
 * Shows a tutorial briefing overlay. Show turns on the panels named in a BriefingHelp and fills
 * the generic label. It can also clone one of the level's controls into a container, strip the
 * clone down to its widgets and let Update pulse them towards red. Resume destroys the clones,
 * hides the overlay and tells the level the briefing ended. DisableTutorial saves a preference
 * before resuming.
 */
using System.Collections.Generic;
using UnityEngine;

public class MenuViewBriefingHelp : MonoBehaviour {
	public GameObject[] briefings;
	public UILabelWriter genericLabel;
	public GameObject ControlContainer;
	private UIWidget[] controlsEvidence;
	private Color[] colorReference;

	public void DisableTutorial() {
		PlayerPrefs.SetInt("TutorialEnabled", 0);
        Resume();
	}

	public void Show(BriefingHelp help) {
		foreach (var item in briefings) item.SetActive(false);

		// The name can list several panels, so "generic+X" turns on both the generic panel and the
		// one named X.
		var panelNames = help.name.Split('+');
		foreach (var panelName in panelNames) {
			Debug.Log("BRIEF:" + panelName);
			foreach (var item in briefings) {
				if (item.name.Equals(panelName))
					item.SetActive(true);
			}
			if (panelName.Equals("generic")) {
				genericLabel.setText(Localization.Get(help.parameter).ToUpper(), true);
			}
		}

		controlsEvidence = null;
		// The control is copied only if it is named and found in the active level's
		// SingleControls.
		if (!string.IsNullOrEmpty(help.control) && Level.ActiveLevel.SingleControls.ContainsKey(help.control)) {
			var control = Level.ActiveLevel.SingleControls[help.control];
			var go = GameObject.Instantiate(control.gameObject) as GameObject;
			// Parenting to the original's parent first puts the copy in the same space before it
			// moves into the container.
			go.transform.parent = control.gameObject.transform.parent;
			go.transform.position = control.gameObject.transform.position;
			go.transform.localScale = control.gameObject.transform.localScale;
			go.transform.parent = ControlContainer.transform;

			var components = new List<Component>();
			foreach (var component in go.GetComponentsInChildren<Component>()) {
				// Everything but Transforms and UIWidgets is removed, so the copy only displays
				// and does not behave like the real control.
				if (component as Transform == null && component as UIWidget == null) components.Add(component);
			}
			for (int i = 0; i < components.Count; i++) {
				GameObject.Destroy(components[i]);
			}

			var widgets = go.GetComponentsInChildren<UIWidget>();
			controlsEvidence = new UIWidget[widgets.Length];
			// The original colors are kept in a parallel array, so each pulse starts from the
			// widget's own color.
			colorReference = new Color[widgets.Length];

			int j = 0;
			foreach (var w in widgets) {
				controlsEvidence[j] = w;
				colorReference[j] = w.color;
				j++;
			}
		}

		gameObject.SetActive(true);
	}

	public void Resume() {
		var destroy = new List<GameObject>();
		// Children are collected before destroying them, not destroyed while iterating the
		// transform.
		foreach (Transform child in ControlContainer.transform) {
			destroy.Add(child.gameObject);
		}
		for (int i = 0; i < destroy.Count; i++) {
			GameObject.Destroy(destroy[i]);
		}
		gameObject.SetActive(false);
		Level.ActiveLevel.EndBriefingHelp();
	}

	void Update() {
		if (controlsEvidence != null) {
			// f rises from 0 to 1 over each real second, then snaps back, giving a repeating fade
			// to red.
			var f = Mathf.Repeat(Time.realtimeSinceStartup, 1f);
			int i = 0;
			foreach (var w in controlsEvidence) {
				w.color = Color.Lerp(colorReference[i], Color.red, f);
				i++;
			}
		}
	}
}

[System.Serializable]
public class BriefingHelp {
	public float time;
	public string name;
	public string parameter;
	public string control;
	public bool hideControl;
	public bool hideGameView;

	public BriefingHelp() { }

	/// <summary>
	/// Builds a help that shows the generic panel with the parameter's localized text and
	/// highlights the given control.
	/// </summary>
	public BriefingHelp(string _control, string _parameter) {
		name = "generic";
		control = _control;
		parameter = _parameter;
	}

	public override string ToString() {
		return string.Format("[BriefingHelp time:{0} type:{1} param:{2}]", time, name, parameter);
	}
}
