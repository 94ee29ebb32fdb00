/// <summary>
/// The help menu the main menu opens by name: its buttons open the help pages and the credits.
/// </summary>
public class HelpCredit : DraHelp
{
}
