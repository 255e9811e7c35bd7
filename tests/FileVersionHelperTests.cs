/*
 * Exercises CFileVersionHelper, which parses module patterns of the form file[name,min-max] and
 * decides whether a concrete module or running process fits them. It also covers CreateList, which
 * splits a semicolon-separated list into parsed entries.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using P6LibDLL;
using Xunit;

namespace P6LibDLL.Tests
{
    public class FileVersionHelperTests
    {
        /// <summary>
        /// The first argument is the pattern and the second the concrete version, and Compare is
        /// called on the pattern.
        /// </summary>
        private static bool Matches(string pattern, string actual)
        {
            return new CFileVersionHelper(pattern).Compare(new CFileVersionHelper(actual));
        }

        [Fact]
        public void RunningProcessIsMatchedAgainstModuleList()
        {
            Process self = Process.GetCurrentProcess();
            string name = Path.GetFileName(self.MainModule.FileName);
            Assert.True(CFileVersionHelper.Compare("other.exe;" + name, self));
            Assert.False(CFileVersionHelper.Compare("other.exe;another.exe", self));
            Process exited = Process.Start("true");
            exited.WaitForExit();
            Assert.False(CFileVersionHelper.Compare(name, exited));
        }

        [Fact]
        public void VersionBoundsAndNames()
        {
            string winproj = "winproj.exe[winproj,12.0.*.*-12.0.*.*]";
            // File and name match regardless of case, and each * accepts any value in that
            // component.
            Assert.True(Matches(winproj, "WinProj.EXE[WINPROJ,12.0.4518.1014]"));
            Assert.False(Matches(winproj, "winproj.exe[winproj,14.0.4518.1014]"));
            Assert.False(Matches(winproj, "winproj.exe[other,12.0.4518.1014]"));
            Assert.False(Matches(winproj, "other.exe[winproj,12.0.4518.1014]"));
            Assert.False(Matches("x.exe[1.2-3]", "x.exe[1.1]"));
            // Without a maximum the minimum is the upper bound too.
            Assert.True(Matches("x.exe[1.2]", "x.exe[1.2.7.1]"));
            Assert.False(Matches("x.exe[1.2]", "x.exe[1.3]"));
            // A component the actual version lacks fails a numeric bound.
            Assert.False(Matches("x.exe[1.2.3]", "x.exe[1.2]"));
        }

        [Fact]
        public void ListKeepsEntriesThatParse()
        {
            CFileVersionHelper[] list = CFileVersionHelper.CreateList(
                "winproj.exe[winproj,12.0.*.*-12.0.*.*];;Project;x.exe[,1.2-];x.exe[1.2-3];[winproj,12];bad.exe[1.2;");
            // Traced: the empty entry and the unterminated bad.exe[1.2 are dropped. x.exe[,1.2-]
            // comes back as x.exe[1.2], losing its empty name and dangling dash. ToString
            // reproduces the other entries unchanged.
            Assert.Equal(new[] { "winproj.exe[winproj,12.0.*.*-12.0.*.*]", "Project", "x.exe[1.2]", "x.exe[1.2-3]", "[winproj,12]" },
                list.Select(entry => entry.ToString()));
        }
    }
}
