/*
 * Smoke-tests the Kernel32NativeAPI declarations by formatting a date, then loading a library and
 * resolving exports from it.
 */
using System;
using System.IO;
using System.Text;
using P6LibDLL.Kernel32;
using Xunit;

namespace P6LibDLL.Tests
{
    public class Kernel32NativeAPITests
    {
        [Fact]
        public void DeclarationsReachTheLibrary()
        {
            Kernel32NativeAPI.SystemTime date = new Kernel32NativeAPI.SystemTime { wYear = 2026, wMonth = 3, wDay = 7 };
            StringBuilder text = new StringBuilder(32);
            // The return value counts the terminating null, so the ten-character result gives 11.
            Assert.Equal(11, Kernel32NativeAPI.GetDateFormatW(0, 0, date, "yyyy-MM-dd", text, text.Capacity));
            Assert.Equal("2026-03-07", text.ToString());

            IntPtr library = Kernel32NativeAPI.LoadLibraryW(Path.Combine(AppContext.BaseDirectory, "kernel32.dll"));
            Assert.NotEqual(IntPtr.Zero, library);
            Assert.NotEqual(IntPtr.Zero, Kernel32NativeAPI.GetProcAddress(library, "GetDateFormatW"));
            // GetProcAddress yields IntPtr.Zero for a name the library does not export.
            Assert.Equal(IntPtr.Zero, Kernel32NativeAPI.GetProcAddress(library, "NoSuchExport"));
        }
    }
}
