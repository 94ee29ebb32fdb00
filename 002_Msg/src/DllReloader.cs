using System;
using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// Loads the game's native library once by path and calls its exports by name through delegates.
/// </summary>
public static class DllReloader
{
    private static IntPtr nativeLibraryPtr_ = IntPtr.Zero;
    /// <summary>
    /// Reading Library loads the DLL on first access, so it either returns a valid handle or
    /// throws.
    /// </summary>
    public static IntPtr Library
    {
        get
        {
            LoadDll();
            return nativeLibraryPtr_;
        }
    }
    /// <summary>
    /// Does nothing once a handle is held; ReleaseDll resets it so the next call loads again.
    /// </summary>
    public static void LoadDll()
    {
        if (nativeLibraryPtr_ == IntPtr.Zero)
        {
            // Relative path resolved against the working directory, which in the editor is the
            // project root.
            nativeLibraryPtr_ = LoadLibrary("Assets/Plugins/DrsDll/Win64/Dangan3Win");
            Debug.Log("DLL load size =" + nativeLibraryPtr_.ToString());

            if (nativeLibraryPtr_ == IntPtr.Zero)
            {
                throw new Exception("Error loading Dangan3Win.dll");
            }
        }
    }

    /// <summary>
    /// Frees the handle and clears it so a later LoadDll reloads the library.
    /// </summary>
    public static void ReleaseDll()
    {
        try
        {
            if (nativeLibraryPtr_ != IntPtr.Zero)
            {
                Debug.Log("FreeLibrary handle：" + nativeLibraryPtr_.ToString());
                int result = FreeLibrary(nativeLibraryPtr_);
                // The error code is read straight after FreeLibrary so no other call can overwrite
                // it first.
                uint errorCode = GetLastError();
                Debug.Log(string.Format("FreeLibrary Result:{0}, ErrorCode: {1}", result, errorCode));
                // Cleared even if FreeLibrary reported failure, so the next load always makes a
                // new LoadLibrary call.
                nativeLibraryPtr_ = IntPtr.Zero;
            }
        }
        catch
        {
            throw new Exception("Error Free Dangan3Win.dll");
        }

    }

    /// <summary>
    /// The export is looked up by the delegate type's name, so T2 must be named exactly like the
    /// native function; T is the cast return type.
    /// </summary>
    public static T Invoke<T, T2>(IntPtr library, params System.Object[] pars)
    {
        var functionAddress = GetProcAddress(library, typeof(T2).Name);
        if (functionAddress == IntPtr.Zero)
        {
            Debug.LogWarning("Could not gain reference to method address.");
            // A missing export only logs a warning and yields default(T), so callers cannot tell
            // it apart from a real zero or null result.
            return default(T);
        }
        // DynamicInvoke marshals arguments by runtime type; their count and types must match T2's
        // signature or it throws.
        return (T)Marshal.GetDelegateForFunctionPointer(functionAddress, typeof(T2)).DynamicInvoke(pars);
    }

    /// <summary>
    /// Void variant: T is both the delegate type and the export name.
    /// </summary>
    public static void Invoke<T>(IntPtr library, params System.Object[] pars)
    {
        var functionAddress = GetProcAddress(library, typeof(T).Name);
        if (functionAddress == IntPtr.Zero)
        {
            Debug.LogWarning("Could not gain reference to method address.");
            return;
        }
        Marshal.GetDelegateForFunctionPointer(functionAddress, typeof(T)).DynamicInvoke(pars);
    }

    /// <summary>
    /// LoadLibraryEx flag values; LoadLibrary here takes no flags.
    /// </summary>
    public enum LoadLibraryFlags : uint
    {
        /// <summary>Cannot be used with LoadLibraryFlags.LoadLibraryAsImageResource.</summary>
        DONT_RESOLVE_DLL_REFERENCES = 0x00000001,

        /// <summary>When specifed, the system does not perform the automatic security authorization check, 
        /// but instead trusts that the code signing policy has been applied correctly.</summary>
        LOAD_IGNORE_CODE_AUTHZ_LEVEL = 0x00000010,

        /// <summary>Cannot be used with LoadLibraryFlags.LoadWithAlteredSearchPath.</summary>
        LOAD_LIBRARY_AS_DATAFILE = 0x00000002,

        /// <summary>Cannot be used with LoadLibraryFlags.DontResolveDllReferences or 
        /// LoadLibraryFlags.LoadWithAlteredSearchPath.</summary>
        LOAD_LIBRARY_AS_DATAFILE_EXCLUSIVE = 0x00000040,

        /// <summary>Cannot be used with LoadLibraryFlags.DontResolveDllReferences or 
        /// LoadLibraryFlags.LoadWithAlteredSearchPath.</summary>
        LOAD_LIBRARY_AS_IMAGE_RESOURCE = 0x00000020,

        /// <summary>When specifed, Windows Vista and earlier: The directory containing the executable is 
        /// searched first for the DLL. The operating system then searches for the DLL in the same directories as if 
        /// LoadLibraryFlags.SearchDefaultDirs was specified.
        /// Windows 7 and later: If the executable is running from the directory pointed to by LoadLibrary, then 
        /// Windows searches that directory, then the system directory. Other directors are not searched.
        /// For more information, see best practices for securing an application.</summary>
        LOAD_LIBRARY_SEARCH_APPLICATION_DIR = 0x00000200,

        /// <summary>If this value is used, you should consider using the AddDllDirectory function 
        /// instead of the SetDllDirectory function.
        /// 
        /// Cannot use with LoadLibraryFlags.LoadWithAlteredSearchPath and depends on 
        /// SetDefaultDllDirectory(uint) being called prior to invocation.
        /// 
        /// Use LoadLibraryFlags.SearchUserDirs and LoadLibraryFlags.SearchSystem32.
        /// 
        /// Windows 7, Windows Server 2008 R2, Windows Vista and Windows Server 2008: Use of an application's 
        /// current working directory is disabled.
        /// 
        /// If this value is not specified, Windows Vista and earlier: The directory that contains the DLL is 
        /// temporarily added to the beginning of the list of directories that are searched for the DLL's 
        /// dependencies. Directories in the standard search path are not searched.
        /// 
        /// Windows 7, Windows Server 2008 R2, Windows Vista and Windows Server 2008: The application's 
        /// current working directory is searched.
        /// 
        /// For more information, see Dynamic-Link Library Search Order.</summary>
        LOAD_LIBRARY_SEARCH_DEFAULT_DIRS = 0x00001000,

        /// <summary>When specified, Windows Vista and earlier: The directory that contains the DLL is searched 
        /// first for the DLL and its dependencies. Directories in the standard search path are not searched.
        /// Windows 7 and later: This value requires that the corresponding DLL has been signed with an appropriate 
        /// certificate which will allow Windows to trust it. If this value is not specified, Windows Vista and 
        /// earlier: The directory that contains the DLL is temporarily added to the beginning of the list of 
        /// directories that are searched for the DLL and its dependencies.  Directories in the standard search path 
        /// are not searched.
        /// Windows 7 and later: This value is the same as passing LoadLibraryFlags.SearchUseDirs and 
        /// LoadLibraryFlags.SearchSystem32 when calling SetDefaultDllDirectoryApi.</summary>
        LOAD_LIBRARY_SEARCH_DLL_LOAD_DIR = 0x00000100,

        /// <summary>When specified, Windows Vista and earlier: If this value is used and lpFileName specifies an 
        /// absolute path, Windows uses the alternate file search strategy where a directory is searched for the dll 
        /// and its dependencies. That directory is searched for implicit dependencies as if it were loaded from 
        /// c:\windows\system32.
        /// Windows 7 and later: This value directs Windows to look for dlls in c:\windows\system32 when loading a 
        /// DLL with an implicit dependency.  For example, this value is used when depends.exe loads DLLs.
        /// 
        /// If this value is not specified, Windows Vista and earlier: The directory that contains the DLL is temporarily added to the beginning of the list of directories that are searched for the DLL's dependencies. Directories in the standard search path are not searched.
        /// Windows 7 and later: This behavior is implied by this value being omitted.
        /// 
        /// For more information, see Dynamic-Link Library Search Order.</summary>
        LOAD_LIBRARY_SEARCH_SYSTEM32 = 0x00000800,

        /// <summary>When specified, Windows Vista and earlier: The directory that contains the DLL is searched for the DLL and its dependencies if the DLL has implicit dependencies.
        /// 
        /// Windows 7 and later: directories that have been specified by AddDllDirectory are searched whether this flag is specified or not.  If the calling application is a Windows Store application, the directories that have been specified by AddDllDirectory are searched whether this flag is specified or not.
        /// 
        /// If this value is not specified, Windows Vista and earlier: The directory that contains the DLL is searched for the DLL and its dependencies if the DLL has implicit dependencies.
        /// 
        /// Windows 7 and later:If the calling application is a Windows Store application, the directories that have been specified by AddDllDirectory are searched whether this flag is specified or not.
        /// 
        /// Windows 8, Windows Server 2012, Windows 7, Windows Server 2008 R2, Windows Vista and Windows Server 2008:  There is no shared user directory
        /// 
        /// For more information, see Dynamic-Link Library Search Order.</summary>
        LOAD_LIBRARY_SEARCH_USER_DIRS = 0x00000400,

        /// <summary>Cannot be used with LoadLibraryFlags.LoadLibraryAsDataFile or 
        /// LoadLibraryFlags.LoadLibraryAsDataFileExclusive.</summary>
        LOAD_WITH_ALTERED_SEARCH_PATH = 0x00000008
    }

    /// <summary>
    /// CharSet.Unicode binds to LoadLibraryW, so the path is passed as UTF-16.
    /// </summary>
    [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Unicode)]
    public static extern IntPtr LoadLibrary(string lpFileName);

    [DllImport("Kernel32", SetLastError = true)]
    private static extern int FreeLibrary(IntPtr handle);

    /// <summary>
    /// No CharSet is given, so the procedure name is marshalled as ANSI, which is what
    /// GetProcAddress expects.
    /// </summary>
    [DllImport("Kernel32", SetLastError = true)]
    public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

    [DllImport("kernel32.dll")]
    private static extern uint GetLastError();

}
