namespace Game
{
	/// <summary>
	/// File = 0, Packed = 1, Stream = 2, Block = 3.
	/// </summary>
	public enum FileType
	{
		File,
		Packed,
		Stream,
		Block
	}
}
