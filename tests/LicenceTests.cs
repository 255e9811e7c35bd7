/*
 * Checks that the licence classes fail quietly when no key can be reached, returning false, empty
 * data or an error code instead of throwing.
 */
using P6LibDLL;
using Xunit;

namespace P6LibDLL.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void CheckFailsWithNoKeyAttached()
        {
            using (COpus opus = new COpus("", ""))
            {
                Assert.False(opus.Check(10));
                Assert.Equal("", opus.OpenAndRead(10));
                // Close runs here before the using block disposes the object, and the test expects
                // that sequence to finish without error.
                opus.Close();
            }
            using (COpus opus = new COpus("127.0.0.1", ""))
            {
                Assert.False(opus.Check(10));
            }
        }

        [Fact]
        public void NetworkKeyCannotBeReachedWithoutItsControl()
        {
            CTiny tiny = new CTiny("127.0.0.1");
            Assert.False(tiny.Open());
            Assert.Equal(-1, tiny.errCode);
            Assert.Equal("", tiny.ReadData());
        }
    }
}
