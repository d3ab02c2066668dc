/*
 * Completes once the step is displayed and the active aircraft's flaps exceed 35, then stops the
 * message and evidence and advances the level.
 */
using UnityEngine;

public class LevelStep_FlapsDown : LevelStep 
{

	public LevelStep_FlapsDown()
	{
	}

	public LevelStep_FlapsDown(TextMessageEntity me, string _target = null)
	{
		TargetName = _target;
		Message = me;
	}

    public override void Update()
    {
        base.Update();
        if (Displayed && Level.ActiveLevel.ActiveAircraft.Flaps > 35.0f)
        {
			Accomplished = true;
			Level.ActiveLevel.GUIMessage.Stop();
			StopEvidence();
            Level.ActiveLevel.NextStep();
        }
    }

}
