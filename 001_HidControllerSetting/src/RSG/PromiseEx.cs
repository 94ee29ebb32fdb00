/*
 * Bridges RSG promises and Unity coroutines in both directions. AsPromise runs a routine, a yield
 * instruction or a tween on Worker.Instance and resolves when it ends. AsCoroutine polls a promise
 * every frame until it settles. Delay and StartWWW are built from these.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace RSG
{
    /// <summary>
    /// Promises and coroutines in terms of each other. The coroutines run on the Worker.
    /// </summary>
    public static class PromiseEx
    {
        public static IPromise Resolved()
        {
            return Promise.Resolved();
        }

        public static IPromise<T> Resolved<T>(T value)
        {
            return Promise<T>.Resolved(value);
        }

        public static IPromise AsPromise(this IEnumerator routine)
        {
            var promise = new Promise();
            // The coroutine belongs to Worker, not to the caller, so it keeps running if the
            // caller is destroyed. run has no reject path, so an exception in the routine leaves
            // the promise pending.
            Worker.Instance.StartCoroutine(run(routine, promise));
            return promise;
        }

        public static IPromise AsPromise(this YieldInstruction instruction)
        {
            return AsPromise(wait(instruction));
        }

        public static IPromise AsPromise(this Tween tween)
        {
            return AsPromise(tween.WaitForCompletion());
        }

        static IEnumerator run(IEnumerator routine, Promise promise)
        {
            yield return routine;
            promise.Resolve();
        }

        static IEnumerator wait(object instruction)
        {
            yield return instruction;
        }

        /// <summary>
        /// Yielded in a coroutine: waits until the promise is settled, resolved or rejected.
        /// </summary>
        public static IEnumerator AsCoroutine(this IPromise promise)
        {
            var settled = false;
            // A rejection also ends the wait, and its error is dropped here, so the caller must
            // inspect the promise itself.
            promise.Then(() => settled = true, e => settled = true);
            while (!settled)
            {
                yield return null;
            }
        }

        public static IEnumerator AsCoroutine<T>(this IPromise<T> promise)
        {
            var settled = false;
            promise.Then(_ => settled = true, e => settled = true);
            while (!settled)
            {
                yield return null;
            }
        }

        public static IPromise Delay(float seconds)
        {
            return AsPromise(new WaitForSeconds(seconds));
        }

        public static IPromise Delay(this IPromise promise, float seconds)
        {
            return promise.Then(() => Delay(seconds));
        }

        public static IPromise<T> Delay<T>(this IPromise<T> promise, float seconds)
        {
            // The value is carried through the wait: Delay resolves with nothing, so v is resolved
            // again afterwards.
            return promise.Then(v => Delay(seconds).Then(() => Resolved(v)));
        }

        /// <summary>
        /// Resolves with the finished request, its error included.
        /// </summary>
        public static IPromise<WWW> StartWWW(string url)
        {
            var promise = new Promise<WWW>();
            var www = new WWW(url);
            // WWW is a CustomYieldInstruction and therefore an IEnumerator, so this takes the
            // routine overload. It resolves once the request ends, whether it failed or not.
            AsPromise(www).Done(() => promise.Resolve(www));
            return promise;
        }
    }
}
