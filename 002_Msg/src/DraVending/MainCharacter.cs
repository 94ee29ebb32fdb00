/*
 * Character ids with explicit, non-contiguous values; MainCharacterCounter is 4, the number of ids
 * listed before it.
 */
namespace DraVending
{
	public enum MainCharacter : int
	{
		AKAMATSU = 16,
		NAEGI = 18,
		HINATA = 35,
		KOMARU = 54,
		MainCharacterCounter = 4
	}
}
