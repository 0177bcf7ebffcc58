/*
 * Wraps Windows API calls for shell execution and memory-mapped files through P/Invoke, with the
 * flag, show-command and access enums and the SHELLEXECUTEINFO struct these calls take. File
 * mapping goes in this order: CreateFile, or an invalid handle for a mapping without a file; then
 * CreateFileMapping, or OpenFileMapping by name; MapViewOfFile to get an address; FlushViewOfFile
 * to write changes; and finally UnmapViewOfFile and CloseHandle on each handle. The wrapper class
 * is internal, while the enums and the struct are public.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ZalraRia.eForm.Base.MMF
{
    /// <summary>
    /// windows api wrapper class
    /// </summary>
    internal static class Win32API
    {
        /// <summary>
        /// ShellExecuteEx reads the struct by ref and can write results such as hProcess back into
        /// it. cbSize must hold the struct size before the call.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern bool ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);

        /// <summary>
        /// With CharSet.Auto this binds to CreateFileW on Unicode Windows. A failed open returns
        /// INVALID_HANDLE_VALUE rather than zero, and SetLastError lets Marshal.GetLastWin32Error
        /// report the cause.
        /// </summary>
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern IntPtr CreateFile(
             string lpFileName, // file name     
             int dwDesiredAccess, // access mode     
             int dwShareMode, // share mode     
             IntPtr lpSecurityAttributes, // SD     
             int dwCreationDisposition, // how to create     
             int dwFlagsAndAttributes, // file attributes     
             IntPtr hTemplateFile // handle to template file 
         );  

        /// <summary>
        /// Returns IntPtr.Zero on failure. If a mapping with that name already exists, its handle
        /// is returned and the last error is ERROR_ALREADY_EXISTS.
        /// </summary>
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern IntPtr CreateFileMapping(
            IntPtr hFile, // handle to file     
            IntPtr lpAttributes, // optional security attributes     
            Int32 flProtect, // protection for mapping object     
            Int32 dwMaximumSizeLow, // high-order 32 bits of object size     
            Int32 dwMaximumSizeHigh, // low-order 32 bits of object size     
            string lpName  // name of file-mapping object 
        );

        /// <summary>
        /// Passing zero bytes flushes from the base address to the end of the view.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        public static extern bool FlushViewOfFile(IntPtr lpBaseAddress, int dwNumBytesToFlush);

        /// <summary>
        /// File offsets must be multiples of the system allocation granularity. A byte count of
        /// zero maps from the offset to the end of the mapping, and failure returns IntPtr.Zero.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        public static extern IntPtr MapViewOfFile(
            IntPtr hFileMappingObject,
            int dwDesiredAccess,
            int dwFileOffsetHigh,
            int dwFileOffsetLow,
            IntPtr dwNumBytesToMap
        );

        /// <summary>
        /// Opens an existing named mapping and returns IntPtr.Zero if no mapping has that name.
        /// </summary>
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern IntPtr OpenFileMapping(
            int dwDesiredAccess, // access mode     
            bool bInheritHandle, // inherit flag     
            string lpName // object name 
        );

        /// <summary>
        /// Must be given the exact base address that MapViewOfFile returned.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        public static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);

        /// <summary>
        /// Each handle from CreateFile, CreateFileMapping or OpenFileMapping needs its own
        /// CloseHandle. The mapping object stays alive while any view or handle to it remains.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr handle);
    }

    /// <summary>
    /// These are bit masks ORed into SHELLEXECUTEINFO.fMask. That field is a plain uint, so a cast
    /// is needed when assigning.
    /// </summary>
    [Flags]
    public enum ShellExecuteMaskFlags : uint
    {
        SEE_MASK_DEFAULT = 0x00000000,
        SEE_MASK_CLASSNAME = 0x00000001,
        SEE_MASK_CLASSKEY = 0x00000003,
        SEE_MASK_IDLIST = 0x00000004,
        SEE_MASK_INVOKEIDLIST = 0x0000000C,
        SEE_MASK_HOTKEY = 0x00000020,
        SEE_MASK_NOCLOSEPROCESS = 0x00000040,
        SEE_MASK_CONNECTNETDRV = 0x00000080,
        SEE_MASK_NOASYNC = 0x00000100,
        /// <summary>
        /// This shares 0x100 with SEE_MASK_NOASYNC, so both names set the same bit.
        /// </summary>
        SEE_MASK_FLAG_DDEWAIT = 0x00000100,
        SEE_MASK_DOENVSUBST = 0x00000200,
        SEE_MASK_FLAG_NO_UI = 0x00000400,
        SEE_MASK_UNICODE = 0x00004000,
        SEE_MASK_NO_CONSOLE = 0x00008000,
        SEE_MASK_ASYNCOK = 0x00100000,
        SEE_MASK_HMONITOR = 0x00200000,
        SEE_MASK_NOZONECHECKS = 0x00800000,
        SEE_MASK_NOQUERYCLASSSTORE = 0x01000000,
        SEE_MASK_WAITFORINPUTIDLE = 0x02000000,
        SEE_MASK_FLAG_LOG_USAGE = 0x04000000,
    }

    /// <summary>
    /// These values go into SHELLEXECUTEINFO.nShow. Several names share a value; for example,
    /// SW_NORMAL and SW_SHOWNORMAL are both 1.
    /// </summary>
    public enum ShowCommands : int
    {
        SW_HIDE = 0,
        SW_SHOWNORMAL = 1,
        SW_NORMAL = 1,
        SW_SHOWMINIMIZED = 2,
        SW_SHOWMAXIMIZED = 3,
        SW_MAXIMIZE = 3,
        SW_SHOWNOACTIVATE = 4,
        SW_SHOW = 5,
        SW_MINIMIZE = 6,
        SW_SHOWMINNOACTIVE = 7,
        SW_SHOWNA = 8,
        SW_RESTORE = 9,
        SW_SHOWDEFAULT = 10,
        SW_FORCEMINIMIZE = 11,
        SW_MAX = 11
    }

    /// <summary>
    /// Field order must match the native struct. CharSet.Auto makes the strings marshal as wide
    /// characters on Unicode Windows, which matches the ShellExecuteEx import.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SHELLEXECUTEINFO
    {
        /// <summary>
        /// Set this to Marshal.SizeOf of this struct before calling ShellExecuteEx.
        /// </summary>
        public int cbSize;
        public uint fMask;
        public IntPtr hwnd;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpVerb;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpFile;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpParameters;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpDirectory;
        public int nShow;
        public IntPtr hInstApp;
        public IntPtr lpIDList;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpClass;
        public IntPtr hkeyClass;
        public uint dwHotKey;
        public IntPtr hIcon;
        public IntPtr hProcess;
    }

    /// <summary>
    /// Protection values for CreateFileMapping's flProtect. Because of [Flags], a page value can be
    /// ORed with the Sec values.
    /// </summary>
    [Flags]
    public enum MapProtection : int
    {
        PageNone = 0x0,
        PageReadOnly = 0x02,
        PageReadWrite = 0x04,
        PageWriteCopy = 0x08,
        SecImage = 0x1000000,
        SecReserve = 0x4000000,
        SecCommit = 0x8000000,
        SecNoCache = 0x10000000,
    }

    /// <summary>
    /// Access rights for the dwDesiredAccess argument of MapViewOfFile and OpenFileMapping.
    /// </summary>
    public enum MapAccess : int
    {
        FileMapCopy = 0x1,
        FileMapWrite = 0x2, //Write access to a memory-mapped object          
        FileMapRead = 0x4, //Read access to a memory-mapped file          
        /// <summary>
        /// 0x1f includes 0x1, 0x2 and 0x4 from the members above, plus the 0x8 and 0x10 bits.
        /// </summary>
        FileMapAllAccess = 0x1f, //Read and write access to a memory-mapped file        
    }
}
