using System;
using UnityEngine;

public class UILabelWriter : MonoBehaviour {
	public float CharsPerSecond = 40f;
	private string text;
	private float startTime;

	public void setText(string _text, bool _typed) {
		text = _text;
		// Typed text is revealed in real time, so it runs while the game is paused.
		startTime = _typed ? Time.realtimeSinceStartup : float.NegativeInfinity;
		Update();
	}

	void Update() {
		if (text != null) GetComponent<UILabel>().text = text.Substring(0, (int)Math.Min(text.Length, (Time.realtimeSinceStartup - startTime) * CharsPerSecond));
	}
}
