// Stands in for RSG's IPromise: a promise without a value, as the game chains it.
using System;

namespace RSG
{
	public interface IPromise
	{
		IPromise Then(Action onResolved, Action<Exception> onRejected = null);
		IPromise Then(Func<IPromise> onResolved);
		IPromise<U> Then<U>(Func<IPromise<U>> onResolved);
		IPromise Catch(Action<Exception> onRejected);
		IPromise Finally(Action onComplete);
		void Done(Action onResolved);
		void Done();
	}
}
