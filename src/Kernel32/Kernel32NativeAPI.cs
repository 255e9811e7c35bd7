/*
 * Declares platform-invoke entry points into kernel32.dll and User32.dll for loading modules,
 * finding exported functions, finding windows and formatting dates. It also declares a SystemTime
 * class laid out like the Win32 SYSTEMTIME structure. The CharSet on each declaration sets how the
 * runtime converts the string arguments. ANSI is used for GetProcAddress, whose export names are
 * ANSI, and for LoadLibraryA, and UTF-16 for the W functions.
 */
namespace P6LibDLL.Kernel32
{
	public class Kernel32NativeAPI
	{
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.ForwardRef)]
		public extern static System.IntPtr GetProcAddress(System.IntPtr InModule, string InProcName);
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.ForwardRef)]
		public extern static System.IntPtr GetModuleHandleW(string ModuleName);
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.ForwardRef)]
		public extern static System.IntPtr LoadLibraryA(string InPath);
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.ForwardRef)]
		public extern static System.IntPtr LoadLibraryW(string InPath);
		/// <summary>
		/// cchDate counts characters, not bytes, and should not exceed lpDateStr's capacity. The
		/// call returns the characters written, including the terminating null, or 0 on failure,
		/// and passing 0 returns the size needed.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.ForwardRef)]
		public extern static int GetDateFormatW(uint Locale, uint dwFlags, Kernel32NativeAPI.SystemTime Date, 
		                                               string Format, System.Text.StringBuilder lpDateStr, int cchDate);
		/// <summary>
		/// A null className or windowName matches any window, and IntPtr.Zero as the parent
		/// searches the desktop's children.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("User32.dll", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.ForwardRef)]
		public extern static System.IntPtr FindWindowExW(System.IntPtr hwndParent, System.IntPtr hwndChildAfter, string className, string windowName);
		/// <summary>
		/// Being a class, it is passed as a pointer to these eight ushort fields in declared order,
		/// so the order and types must stay as they are.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
		public class SystemTime
		{
			public ushort wYear;
			public ushort wMonth;
			public ushort wDayOfWeek;
			public ushort wDay;
			public ushort wHour;
			public ushort wMinute;
			public ushort wSecond;
			public ushort wMilliseconds;
		}
	}
}
