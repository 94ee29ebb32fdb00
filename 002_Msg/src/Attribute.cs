/// <summary>
/// The base of AttTemplate: a value attribute named by an id, remembering its concrete type.
/// </summary>
public class Attribute {
  public readonly string ID;
  public System.Type Type;

  public Attribute(string iID) {
    ID = iID;
  }
}
