/*
 * Start square: it registers itself as the map loader's start square from both Awake and DoAwake.
 * When its action runs, it may play a one-off story event followed by a battle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartMasu : Masu
{

	public void Awake()
    {        
        DRAGameMaster.Instance.mapLoader.StartMasu = this;
    }

    public override void DoAwake()
    {
        DRAGameMaster.Instance.mapLoader.StartMasu = this;
    }

    public override IEnumerator BlockAction()
    {
        // Runs only in final bug-world mode, with exactly two bug secret items collected and
        // ikusei_mission_sunahama not yet finished.
        if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode &&
            DRAGameMaster.Instance.isGotBugSecretItem.Count == 2 &&
            !MonoSingleton<DRAUserData>.Instance.IkuseiData.IsFinishedMission("ikusei_mission_sunahama"))
        {
            var ev = MonoSingleton<EventManager>.Instance.GetStoryEvent(StoryEvent.Titles.MemoriesOfMonokumas);
            yield return MonoSingleton<EventManager>.Instance.PlayEvent(ev);

            yield return MonoSingleton<DRAUserData>.Instance.TutorialBattle(
                            ev.Id,
                            res =>
                            {
                                // The battle callback resumes the drama view and records the
                                // result. A win finishes the mission and refreshes the mission
                                // text, while a loss requests the event end; LeaveEvent runs in
                                // both cases.
                                DraEventDramaView.Resume();
                                MonoSingleton<EventManager>.Instance.VsMonokumaVictory = res;

                                if (res)
                                {
                                    MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission("ikusei_mission_sunahama");
                                    TalentPlanGame.Instance?.SetMissionMessage();
                                }
                                else
                                {
                                    DraEventDramaView.EndEventRequest();
                                }
                            },
                            false
                        );

            yield return DraEventDramaView.LeaveEvent();
        }

        yield return null;
    }
}
