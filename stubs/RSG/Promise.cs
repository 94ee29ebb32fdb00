// Stands in for RSG's Promise: a promise without a value (a Promise<object> inside), with the static helpers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RSG
{
	public class Promise : IPromise
	{
		readonly Promise<object> inner_;

		public Promise() { inner_ = new Promise<object>(); }

		/// The resolver runs at once; an exception it throws rejects the promise.
		public Promise(Action<Action, Action<Exception>> resolver)
		{
			inner_ = new Promise<object>((resolve, reject) => resolver(() => resolve(null), reject));
		}

		/// Gets each rejection that a Done ends on; with no handler it is written to standard error.
		public static event Action<Exception> UnhandledException;

		public void Resolve() { inner_.Resolve(null); }

		public void Reject(Exception ex) { inner_.Reject(ex); }

		public IPromise Then(Action onResolved, Action<Exception> onRejected = null) { return inner_.Then(_ => onResolved(), onRejected); }

		public IPromise Then(Func<IPromise> onResolved) { return inner_.Then(_ => onResolved()); }

		public IPromise<U> Then<U>(Func<IPromise<U>> onResolved) { return inner_.Then<U>(_ => onResolved()); }

		public IPromise Catch(Action<Exception> onRejected) { return inner_.Catch(onRejected).Then(_ => { }); }

		public IPromise Finally(Action onComplete) { return inner_.Finally(onComplete).Then(_ => { }); }

		public void Done(Action onResolved) { inner_.Done(_ => onResolved()); }

		public void Done() { inner_.Done(); }

		public static IPromise Resolved()
		{
			var p = new Promise();
			p.Resolve();
			return p;
		}

		public static IPromise Rejected(Exception ex)
		{
			var p = new Promise();
			p.Reject(ex);
			return p;
		}

		/// Resolves once all the promises resolve; rejects with the first rejection.
		public static IPromise All(IEnumerable<IPromise> promises) { return Promise<object>.All(promises.Select(Boxed)).Then(_ => { }); }

		/// Settles as the first of the promises to settle.
		public static IPromise Race(IEnumerable<IPromise> promises) { return Promise<object>.Race(promises.Select(Boxed)).Then(_ => { }); }

		/// Starts each step when the one before it resolves; rejects with the first rejection, skipping the rest.
		public static IPromise Sequence(IEnumerable<Func<IPromise>> steps) { return steps.Aggregate(Resolved(), (chain, step) => chain.Then(step)); }

		static IPromise<object> Boxed(IPromise p) { return p.Then(() => Promise<object>.Resolved(null)); }

		internal static void Attempt(Action action, Action<Exception> onError, Action then)
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				onError(ex);
				return;
			}
			if (then != null) then();
		}

		internal static void ReportUnhandled(Exception ex)
		{
			var handler = UnhandledException;
			if (handler != null) handler(ex);
			else Console.Error.WriteLine("Unhandled promise rejection: " + ex);
		}
	}
}
