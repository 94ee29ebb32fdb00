/*
 * Wraps user32 calls that find a top-level window by its title and then rename, move or resize it.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class NativeWindow
{
    [DllImport("user32.dll")]
    private static extern bool SetWindowPos(IntPtr hwnd, int hWndInsertAfter, int x, int Y, int cx, int cy, int wFlags);
    [DllImport("user32.dll")]
    public static extern IntPtr FindWindow(string className, string windowName);
    [DllImport("user32.dll")]
    public static extern bool SetWindowText(IntPtr hwnd, String lpString);

    public static void SetTitle(string oldTitle, string newTitle)
    {
        var windowPtr = FindWindow(null, oldTitle);
        SetWindowText(windowPtr, newTitle);
    }

    public static void SetPosition(string windowName, int x, int y, int resX = 0, int resY = 0)
    {
        var windowPtr = NativeWindow.FindWindow(null, windowName);
        // An hWndInsertAfter of 0 is HWND_TOP. Flag 1 is SWP_NOSIZE, so when either resolution is
        // zero only the window's position changes.
        NativeWindow.SetWindowPos(windowPtr, 0, x, y, resX, resY, ((resX * resY) == 0) ? 1 : 0);
    }
}
