/*
 * Types a message into the label a few characters at a time and plays a sound while characters are
 * still appearing. DisplayMessage resets the clock and activates the object. Update then advances
 * the clock each frame, waits out the delay, shows a growing prefix of the text, and clears the
 * label and deactivates once the duration has passed. Stop ends this at once.
 */
using UnityEngine;

public class MenuMessage : MonoBehaviour {
	public UILabel Label;
	public UISprite Background;
	private string messageText;
	private float timeElapsed;
	private float delay;
	private float duration;
	private float lastTime;
	public float CharsPerSecond = 40f;

	void Update() {
		// Real time is used, so typing goes on even when the game's time scale is zero.
		float time = Time.realtimeSinceStartup - lastTime;
		lastTime = Time.realtimeSinceStartup;
		timeElapsed += time;
		if (timeElapsed >= delay) {
			if (timeElapsed < duration) {
				int chars = messageText.Length;
				// For example, 0.5 s past the delay at 40 chars per second gives 20 characters,
				// shown only while fewer than the full length.
				if (Mathf.FloorToInt((timeElapsed - delay) * CharsPerSecond) < chars) {
					chars = Mathf.FloorToInt((timeElapsed - delay) * CharsPerSecond);
					if (!Master.Paused) {
						if (!transform.GetComponent<AudioSource>().isPlaying) {
							transform.GetComponent<AudioSource>().Play();
						}
					} else if (transform.GetComponent<AudioSource>().isPlaying) {
						transform.GetComponent<AudioSource>().Stop();
					}
				} else {
					if (transform.GetComponent<AudioSource>().isPlaying) {
						transform.GetComponent<AudioSource>().Stop();
					}
				}
				// While the count is still zero, the label keeps the empty text set by
				// DisplayMessage.
				if (chars > 0) {
					Label.text = messageText.Substring(0, chars);
				}
			} else {
				Label.text = string.Empty;
				gameObject.SetActive(false);
			}
		}
	}

	public void Stop() {
		transform.GetComponent<AudioSource>().Stop();
		Label.text = string.Empty;
		gameObject.SetActive(false);
	}

	public void DisplayMessage (string messageText, float duration) {
		gameObject.SetActive(true);
		lastTime = Time.realtimeSinceStartup;
		timeElapsed = 0;
		delay = 0;
		this.messageText = messageText;
		// A non-positive duration falls back to 2000 seconds.
		this.duration = duration > 0 ? duration : 2000f;
		Label.text = string.Empty;
	}

	public void DisplayMessage (string messageText, float duration, float delay) {
		gameObject.SetActive(true);
		lastTime = Time.realtimeSinceStartup;
		timeElapsed = 0;
		this.delay = delay;
		this.messageText = messageText;
		// Duration counts from the end of the delay, so a duration of 3 with a delay of 1 hides
		// the message 4 s after the call.
		this.duration = duration > 0 ? duration + delay : 2000f;
		Label.text = string.Empty;
	}
}
