using System.Collections.Generic;
using System.Linq;
using Elrivik.Model;
using Xunit;

namespace Elrivik.Tests
{
    public class MultimediaTests
    {
        [Fact]
        public void ActionsAreListedByIdAndTheFirstIsTheDefault()
        {
            var control = new MMControl();

            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, control.ActionTypes.Select(a => a.ActionId));
            Assert.All(control.ActionTypes, a => Assert.False(string.IsNullOrEmpty(a.Name)));
            Assert.Same(control.ActionTypes[0], control.SelectedAction);
        }

        [Fact]
        public void ChangingAnActionAnnouncesItsOwnProperty()
        {
            var action = new MMControl().ActionTypes[2];
            var raised = new List<string>();
            action.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            action.ActionId = 7;
            action.Name = "Webseite";

            Assert.Equal(new[] { "ActionId", "Name" }, raised);
        }

        [Fact]
        public void SelectingAnActionIsAnnounced()
        {
            var control = new MMControl();
            var raised = new List<string>();
            control.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            control.SelectedAction = control.ActionTypes[4];

            Assert.Equal(new[] { "SelectedAction" }, raised);
        }
    }
}
