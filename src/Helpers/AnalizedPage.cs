namespace Elrivik.Helpers
{
    /// <summary>
    /// One row of the book analysis: the number, name and type of one page.
    /// </summary>
    public class AnalizedPage
    {
        public int PageNumber { get; set; }
        public string PageName { get; set; }
        public string PageType { get; set; }
    }
}
