/*
 * Holds plain data fields for a MasuList entry: an ID, a MasuType, a MinValue/MaxValue pair,
 * several magnifications and flags. It has no methods.
 */
using static DraIkuseiEnums;

public class IkuseiMasuList
{
    public class MasuList
    {
        public int m_ID;
        public MasuType masuType;
        public int MinValue;
        public int MaxValue;
        public float FragmentMagnification;
        public float NormalEventMagnification;
        public float FriendEventMagnification;
        public bool AllowFriendReactionMagnification;
        public int PreportyDownValues;
        public int PreportyDownAmount;
        public bool AllowSpecialEvent;
        public int SpecialEventMagnification;
    }
}
