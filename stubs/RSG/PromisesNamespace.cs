// Stands in for RSG's RSG.Promises namespace, which the game imports (DraOption.cs) but takes nothing from.
namespace RSG.Promises
{
	internal static class PromisesNamespace
	{
	}
}
