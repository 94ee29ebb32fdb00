/*
 * Result page whose only action fades back to the menu, clearing history.
 */
using UnityEngine;

public class TalentPlanResult : Page
{
    public void BackToTrainingTitle()
    {
        Browser.GoTo("DraMenu", new PageOption { Fade = true, ClearHistory = true });
    }
}
