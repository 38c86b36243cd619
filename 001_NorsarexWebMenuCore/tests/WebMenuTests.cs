using Xunit;

namespace Norsarex.WebMenu.Core.Tests
{
    public class WebMenuTests
    {
        [Fact]
        public void RenderControl_ForModernBrowser_WritesStylesAndGroupMarkup()
        {
            WebMenu menu = new WebMenu();
            menu.UserAgent = "Mozilla/5.0 (Windows NT 10.0; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0.0.0 Safari/537.36";
            Group group = menu.Groups.Add();
            group.Caption = "File";
            group.Items.Add().Caption = "Open";
            group.Items.Add().Caption = "Save";

            string html = menu.RenderControl().ToString();

            Assert.Contains("<style type=\"text/css\">", html);
            Assert.Contains(".cswmPopup{", html);
            // Menu bar button and popup of the group, then its two items in order.
            Assert.Contains("id=\"cswmXCRoot_0\"", html);
            Assert.Contains("<div class=\"cswmPopup\" id=\"cswmNRRoot_0\">", html);
            int open = html.IndexOf("id=\"cswmYTRoot_0_0\"");
            int save = html.IndexOf("id=\"cswmYTRoot_0_1\"");
            Assert.True(open > 0 && save > open);
            Assert.Contains(">File</div>", html);
            Assert.Contains(">Open</div>", html);
            Assert.Contains(">Save</div>", html);
        }
    }
}
