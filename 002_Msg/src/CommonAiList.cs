/*
 * Data shapes for AI: an entry has an id, a status and actions, each paired with an integer
 * probability.
 */
using System.Collections.Generic;

public class CommonAiList
{
    public struct AiActionInfo
    {
        public CommonAiActions Action;
        public int ActionProbability;
    }

    public struct CommonAiData
    {
        public int Id;
        public CommonAiStatus AiStatus;
        public List<AiActionInfo> Actions;
    }
}
