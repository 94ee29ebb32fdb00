/// <summary>
/// A modal type that adds no members, relying entirely on Modal.
/// </summary>
public class DraGoldMonoMachine : Modal
{
}
