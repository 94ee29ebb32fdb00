/*
 * Carries one slot's display data; WakuId defaults to -1 and items start unlocked.
 */
using static DraIkuseiEnums;

namespace DraVending
{
    public class UiData
    {
        public string uId;
        public RewardType Rarity;
        public int WakuId = -1;
        public bool isUnlock = true;
    }
}
