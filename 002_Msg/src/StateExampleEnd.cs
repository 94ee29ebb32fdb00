/// <summary>
/// StateExample's last state: the chain from StateA ends here.
/// </summary>
public class StateExampleEnd : State
{
}
