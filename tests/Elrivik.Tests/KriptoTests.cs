using System;
using System.Xml.Linq;
using Elrivik.Model;
using MbmApi;
using Xunit;

namespace Elrivik.Tests
{
    public class KriptoTests
    {
        [Fact]
        public void BookHeaderValueSurvivesCryptAndIsXmlSafe()
        {
            string value = "Grüße aus Köln – Übungsbuch";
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

        [Fact]
        public void HeaderIsEncryptedFromVersion25On()
        {
            // Books from 2.5 on have encrypted headers; the reader compares the version with 2500.
            Assert.True(Globals.BookVersion("2.6") >= 2500);
            Assert.True(Globals.BookVersion("1.0.2.42") < 2500);
        }
    }
}
