/*
 * Schedules a briefing help entry on the active level, stamped relative to mission start plus an
 * optional delay, or skips to the next step.
 */
using UnityEngine;

public class LevelStep_BriefingHelp :LevelStep
{
	private BriefingHelp briefingHelp;
	private float delay;


    public LevelStep_BriefingHelp(BriefingHelp _briefingHelp)
    {
		briefingHelp = _briefingHelp;
	}


    public LevelStep_BriefingHelp(BriefingHelp _briefingHelp, float _delay)
    {
		briefingHelp = _briefingHelp;
		delay = _delay;
	}


    public override void Init()
    {
        base.Init();

        if (PlayerPrefs.GetInt("TutorialEnabled", 1) == 0 || (StateManager.ActiveStateManager.ControlMode != 2 && briefingHelp.control == "Flaps"))
        {
			Level.ActiveLevel.NextStep();
			return;
		}
		
		// With Time.time 100, mission start 60 and delay 5, the stored time is 45.
		briefingHelp.time = Time.time - Level.ActiveLevel.StarMissionTime + delay;
		Level.ActiveLevel.runtimeBriefing.Add(briefingHelp);
	}
}
