namespace App
{
	/// <summary>
	/// Unity layer numbers the managers put their objects on.
	/// </summary>
	public enum Layer
	{
		UI = 5,
	}
}
