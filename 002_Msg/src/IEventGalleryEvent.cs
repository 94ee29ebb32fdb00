/// <summary>
/// An event the gallery can replay: its script id and its shown name.
/// </summary>
public interface IEventGalleryEvent
{
    string GetEventId();

    string GetEventName();
}
