/*
 * Holds the latest received message and renders it on the next Update. ResvMessage only stores a
 * reference, and is ignored while Enabled is false; Update calls doRender once for each new
 * message.
 */
using Google.ProtocolBuffers;
using UnityEngine;
using RSG;

// messageを受け側は、messageを受け取ったらレンダリングを行う。
public abstract class RenderManager<T1, T2> : SerializedMonoSingleton<T1>
    where T1 : SerializedMonoSingleton<T1>
    where T2 : Message
{
    T2 message = default(T2);
    T2 prevMessage = default(T2);

    public static bool Enabled = true;

    protected abstract void doRender(T2 mes);

    protected new void Update()
    {
        // The check compares references, so resending the same instance does not render again.
        if (object.ReferenceEquals(message, prevMessage) == false) {
            prevMessage = message;
            doRender(message);
        }
    }

    /// <summary>
    /// messageを受け取る。
    /// </summary>
    /// <param name="mes">message</param>
    public void ResvMessage(T2 mes)
    {
        if(Enabled == false) {
            return;
        }
        message = mes;
    }
}
