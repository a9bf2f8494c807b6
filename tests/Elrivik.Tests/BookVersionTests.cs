using Elrivik.Model;
using Xunit;

namespace Elrivik.Tests
{
    public class BookVersionTests
    {
        [Fact]
        public void ProgramVersionTurnsOnHeaderDecryption()
        {
            // Books written by this program carry its version; from 2500 on their header is encrypted.
            string version = typeof(Globals).Assembly.GetName().Version.ToString();

            Assert.True(Globals.BookVersion(version) >= 2500);
        }

        [Fact]
        public void UnreadableVersionCountsAsZero()
        {
            Assert.Equal(0, Globals.BookVersion("2.x"));
            Assert.Equal(0, Globals.BookVersion(null));
        }
    }
}
