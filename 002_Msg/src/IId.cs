/// <summary>
/// Anything carrying an int Id that can be both read and set.
/// </summary>
public interface IId
{
    int Id { get; set; }
}
