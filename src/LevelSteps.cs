/*
 * Level steps that check their condition in Update, then set Accomplished and advance the active
 * level with NextStep. The conditions are a camera view switch, leaving the carrier fast and far
 * enough, and a timed wait.
 */
using UnityEngine;

public class LevelStep_SwitchView : LevelStep {
	int viewTarget = 1;

	public LevelStep_SwitchView(TextMessageEntity me, string _target = null, int _viewTarget = 1) {
		TargetName = _target;
		Message = me;
		viewTarget = _viewTarget;
	}

	public override void Init() {
		base.Init();
		// Cleared on each Init, so Update waits until Displayed becomes true again.
		Displayed = false;
	}

    public override void Update() {
		base.Update ();
		if (Displayed && Level.ActiveLevel.CameraView == viewTarget) {
			Accomplished = true;
			Level.ActiveLevel.GUIMessage.Stop ();
			StopEvidence ();
			Level.ActiveLevel.NextStep ();
		}
    }
}

public class LevelStep_TakeOffCarrier2 : LevelStep {

	public LevelStep_TakeOffCarrier2() {
		
	}
	
	public override void Update() {
		if (Level.ActiveLevel.ActiveAircraft.Stato == 0 && Level.ActiveLevel.ActiveAircraft.Velocita > 10f) {
            
            Vector3 diff = Level.ActiveLevel.ActiveAircraft.transform.position - Level.ActiveLevel.ActiveCarrier.transform.position;
            // Straight-line distance, e.g. a diff of (30,0,40) gives 50.
            if (diff.magnitude > Distance)
            {
                Accomplished = true;
                Level.ActiveLevel.NextStep();
            }
		}
	}
}

public class LevelStep_Wait : LevelStep {
	float timeLeft;
	public LevelStep_Wait() {
		
	}

	public override void Init() {
		base.Init();
		// The countdown starts from the message duration, so Message must be set before Init.
		timeLeft = Message.duration;
	}
	
	public override void Update() {
		if (timeLeft <= 0) {
			Accomplished = true;
			Level.ActiveLevel.NextStep();
		} else {
			timeLeft -= Time.deltaTime;
		}
	}
}
