/*
 * Holds the control mode, which Awake publishes through ActiveStateManager, and the global
 * Master.Paused flag.
 */
using UnityEngine;

public class StateManager : MonoBehaviour {
	public static StateManager ActiveStateManager;
	public int ControlMode;

	void Awake() {
		ActiveStateManager = this;
	}
}

public class Master {
	public static bool Paused;
}
