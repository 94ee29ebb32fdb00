/*
 * Patterns where None is -1, so One is 0 and Three is 1, not the numbers in their names.
 */
namespace DraVending
{
    public enum UnifiedPattern
	{
		None = -1,
		One,
		Three,
		Five,
		Three_Onetime
	}
}
