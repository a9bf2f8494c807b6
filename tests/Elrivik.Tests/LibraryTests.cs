/*
 * Checks that MyBook.Contains matches text against the name or the description, regardless of
 * case.
 */
using Elrivik.Model;
using Xunit;

namespace Elrivik.Tests
{
    public class LibraryTests
    {
        [Theory]
        [InlineData("harry", true)]
        [InlineData("ZAUBER", true)]
        [InlineData("Physik", false)]
        public void SearchMatchesNameOrDescriptionIgnoringCase(string text, bool found)
        {
            // "ZAUBER" matches only the description, and only when case is ignored.
            var book = new MyBook { BookName = "Harry Potter", Description = "Ein Zauberbuch" };

            Assert.Equal(found, book.Contains(text));
        }

        [Fact]
        public void BookWithoutNameOrDescriptionIsNeverFound()
        {
            // Empty text still finds nothing when both fields are unset.
            Assert.False(new MyBook().Contains(string.Empty));
        }
    }
}
