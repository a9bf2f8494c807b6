using System.Collections.Generic;
using System.IO;
using Elrivik.Model;
using Xunit;

namespace Elrivik.Tests
{
    public class TimetableTests
    {
        [Fact]
        public void RelativeFilePathFollowsFilePathAndIsAnnounced()
        {
            var file = new TTFile();
            var raised = new List<string>();
            file.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            file.FilePath = Path.Combine("Unterricht", "Woche1", "Plan.pdf");

            Assert.Equal("Plan.pdf", file.RelativeFilePath);
            Assert.Contains("RelativeFilePath", raised);
        }
    }
}
