// Stands in for RSG's Promise<T>: settles once, and runs its callbacks at once, in order, when it does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RSG
{
	public class Promise<T> : IPromise<T>
	{
		enum State { Pending, Resolved, Rejected }

		State state_;
		T value_;
		Exception error_;
		List<Action> waiting_ = new List<Action>();

		bool Pending { get { return state_ == State.Pending; } }

		public Promise()
		{
		}

		/// The resolver runs at once; an exception it throws rejects the promise.
		public Promise(Action<Action<T>, Action<Exception>> resolver)
		{
			try
			{
				resolver(Resolve, Reject);
			}
			catch (Exception ex)
			{
				if (Pending) Reject(ex);
				else Promise.ReportUnhandled(ex);
			}
		}

		public void Resolve(T value) { Settle(State.Resolved, value, null); }

		public void Reject(Exception ex) { Settle(State.Rejected, default(T), ex); }

		void Settle(State state, T value, Exception error)
		{
			if (!Pending) throw new InvalidOperationException("The promise is already " + state_ + ".");
			state_ = state;
			value_ = value;
			error_ = error;
			var waiting = waiting_;
			waiting_ = null;
			foreach (var run in waiting) run();
		}

		void Listen(Action<T> onResolved, Action<Exception> onRejected)
		{
			Action run = () => { if (state_ == State.Resolved) onResolved(value_); else onRejected(error_); };
			if (Pending) waiting_.Add(run);
			else run();
		}

		public IPromise Then(Action<T> onResolved, Action<Exception> onRejected = null)
		{
			var next = new Promise();
			Listen(
				v => Promise.Attempt(() => onResolved(v), next.Reject, next.Resolve),
				ex =>
				{
					if (onRejected == null) next.Reject(ex);
					else Promise.Attempt(() => onRejected(ex), next.Reject, next.Resolve);
				});
			return next;
		}

		public IPromise Then(Func<T, IPromise> onResolved)
		{
			var next = new Promise();
			Listen(v => Promise.Attempt(() => onResolved(v).Then(next.Resolve, next.Reject), next.Reject, null), next.Reject);
			return next;
		}

		public IPromise<U> Then<U>(Func<T, IPromise<U>> onResolved)
		{
			var next = new Promise<U>();
			Listen(v => Promise.Attempt(() => onResolved(v).Then(next.Resolve, next.Reject), next.Reject, null), next.Reject);
			return next;
		}

		public IPromise<U> Then<U>(Func<T, U> transform)
		{
			return Then<U>(v => Promise<U>.Resolved(transform(v)));
		}

		/// A handled rejection resolves the returned promise with default(T).
		public IPromise<T> Catch(Action<Exception> onRejected)
		{
			var next = new Promise<T>();
			Listen(next.Resolve, ex => Promise.Attempt(() => onRejected(ex), next.Reject, () => next.Resolve(default(T))));
			return next;
		}

		/// Runs on either outcome and passes that outcome on, unless the callback throws.
		public IPromise<T> Finally(Action onComplete)
		{
			var next = new Promise<T>();
			Listen(
				v => Promise.Attempt(onComplete, next.Reject, () => next.Resolve(v)),
				ex => Promise.Attempt(onComplete, next.Reject, () => next.Reject(ex)));
			return next;
		}

		/// Ends a chain: a rejection, or an exception from the callback, goes to Promise.UnhandledException.
		public void Done(Action<T> onResolved)
		{
			Listen(v => Promise.Attempt(() => onResolved(v), Promise.ReportUnhandled, null), Promise.ReportUnhandled);
		}

		public void Done() { Listen(v => { }, Promise.ReportUnhandled); }

		public static IPromise<T> Resolved(T value)
		{
			var p = new Promise<T>();
			p.Resolve(value);
			return p;
		}

		public static IPromise<T> Rejected(Exception ex)
		{
			var p = new Promise<T>();
			p.Reject(ex);
			return p;
		}

		/// Resolves with every value, in the order given, once all resolve; rejects with the first rejection.
		public static IPromise<IEnumerable<T>> All(IEnumerable<IPromise<T>> promises)
		{
			var list = promises.ToList();
			var values = new T[list.Count];
			var left = list.Count;
			var all = new Promise<IEnumerable<T>>();
			if (left == 0) all.Resolve(values);
			for (int i = 0; i < list.Count; i++)
			{
				int at = i;
				list[i].Then(
					v => { values[at] = v; if (--left == 0) all.Resolve(values); },
					ex => { if (all.Pending) all.Reject(ex); });
			}
			return all;
		}

		/// Settles as the first of the promises to settle.
		public static IPromise<T> Race(IEnumerable<IPromise<T>> promises)
		{
			var list = promises.ToList();
			if (list.Count == 0) throw new ArgumentException("Race needs at least one promise.", nameof(promises));
			var first = new Promise<T>();
			foreach (var p in list)
			{
				p.Then(
					v => { if (first.Pending) first.Resolve(v); },
					ex => { if (first.Pending) first.Reject(ex); });
			}
			return first;
		}
	}
}
