/*
 * Declares P/Invoke entry points of the native Dangan3Win module and delegate types that mirror
 * their signatures.
 */
using System;
using System.Runtime.InteropServices;


public static class Dangan3Win
{
    private const string Module = "Dangan3Win";

    [DllImport(Module, EntryPoint = "DllTest")]
    public static extern int DllTest(byte[] buf, int bufLen

        // CallBack
        , IntPtr sendCallback
        , IntPtr spriteListMem

); // buf.ptrが直接参照ポインタになる

    [DllImport(Module, EntryPoint = "OnApplicationPause")]
    public static extern void OnApplicationPause(bool pause);

    public static void ReleaseDll()
    {
    }

    /// <summary>
    /// DllReloader.Invoke resolves exports by the delegate type's Name, so each nested delegate
    /// must be named exactly like its native export.
    /// </summary>
    public class Delegates
    {
        public delegate int UnicomSendCallback(int bufLen);
        public delegate void OnApplicationPause(bool pause);
        public delegate int DllTest(byte[] buf, int bufLen, IntPtr sendCallback, IntPtr spriteMemBlockPtr);
    }




}
