using Norsarex.WebMenu.Mvc;
using Xunit;

namespace NorsarexWebMenuMvc.Tests
{
    public class WebMenuBuilderTests
    {
        [Fact]
        public void RenderControl_WritesStyleAndMarkupForGroupsAndItems()
        {
            string html = new WebMenuBuilder()
                .GeneratedPrefix("TestMenu")
                .Groups(groups => groups.Add().ID("File").Caption("File").Items(items =>
                {
                    items.Add().Caption("Open").URL("open.html");
                    items.Add().Caption("Close").URL("close.html");
                }))
                .RenderControl().ToHtmlString();

            Assert.Contains("<style type=\"text/css\">", html);
            Assert.Contains(".TestMenu", html);
            Assert.Contains("Open", html);
            Assert.Contains("Close", html);
            Assert.Contains("open.html", html);
        }
    }
}
