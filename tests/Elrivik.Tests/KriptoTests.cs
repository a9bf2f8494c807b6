using System;
using System.Xml.Linq;
using MbmApi;
using Xunit;

namespace Elrivik.Tests
{
    public class KriptoTests
    {
        [Theory]
        [InlineData("Grüße aus Köln – Übungsbuch")]
        [InlineData("True")]
        [InlineData("False")]
        [InlineData("3f2504e0-4f89-11d3-9a0c-0305e82c3301")]
        [InlineData("13.12.2026 10:15:00")]
        public void BookHeaderValueSurvivesCryptAndIsXmlSafe(string value)
        {
            string stored = Kripto.Crypt(value);

            Assert.NotEqual(value, stored);
            // The book writes the value as element text; it must read back unchanged.
            string reread = XElement.Parse(new XElement("BookName", stored).ToString()).Value;
            Assert.Equal(value, Kripto.Decrypt(reread));
        }

        [Fact]
        public void EmptyValuesStayEmpty()
        {
            Assert.Equal(string.Empty, Kripto.Crypt(string.Empty));
            Assert.Equal(string.Empty, Kripto.Crypt(null));
            Assert.Equal(string.Empty, Kripto.Decrypt(string.Empty));
            Assert.Equal(string.Empty, Kripto.Decrypt(null));
        }
    }
}
