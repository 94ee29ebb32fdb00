/// <summary>
/// Base for events: a string id, engine and save ids, and a category kind.
/// </summary>
public abstract class Event {
    public enum Kinds {
        None,
        Individual,
        Story,
        Friend,
        Sr,
        Ur,
        Season,
        Happen,
        Tutorial,
        Test,
    }

    public string Id { get; protected set; }
    public int EngineId { get; protected set; }
    public int SaveId { get; protected set; }
    public Kinds Kind { get; protected set; }

    /// <summary>
    /// The save id of an event id (FNV-1a): the same in every process, unlike string.GetHashCode.
    /// </summary>
    protected static int StableHash(string id) {
        unchecked {
            int hash = (int)2166136261;
            foreach (char c in id) {
                hash = (hash ^ c) * 16777619;
            }
            return hash;
        }
    }
}
