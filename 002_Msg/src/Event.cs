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
}
