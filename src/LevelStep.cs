/*
 * Base tutorial step: derived steps override the virtual Init and Update. On its first call only,
 * the base Update shows the step's message and highlights its target control, and StopEvidence
 * later puts the saved colour back.
 */
using UnityEngine;

public class LevelStep {
	public string TargetName;
	public TextMessageEntity Message;
	public float Distance;
	public bool Displayed;
	public bool Accomplished;
	private Color evidenceColor;

	public virtual void Init() {
	}

	public virtual void Update() {
		if (Displayed) return;
		// The first update shows the message and puts the target control in evidence in red.
		Displayed = true;
		if (Message != null) Level.ActiveLevel.GUIMessage.DisplayMessage(Message.text, Message.duration);
		if (TargetName != null) {
			// Saved so that StopEvidence can restore it.
			evidenceColor = Level.ActiveLevel.SingleControls[TargetName].color;
			Level.ActiveLevel.SingleControls[TargetName].color = Color.red;
		}
	}

	public void StopEvidence() {
		if (TargetName != null) Level.ActiveLevel.SingleControls[TargetName].color = evidenceColor;
	}
}

public class TextMessageEntity {
	public string text;
	public float duration;
}
