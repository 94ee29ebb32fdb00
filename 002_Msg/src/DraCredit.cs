using System.Collections.Generic;

/// <summary>
/// The credits, opened from the help menu: the cast, then the staff.
/// </summary>
public class DraCredit : DraHelpPage
{
    protected override List<string> Keys()
    {
        return new List<string> { "caster", "staff" };
    }

    protected override string Text(string key)
    {
        return key == "caster" ? CreditCommonTextManager.Instance.getCaster() : CreditCommonTextManager.Instance.getStaff();
    }
}
