/*
 * Exercises the menu builder end to end through a fixed sample menu. Sample builds one group with
 * an item and a nested group, Full adds non-default settings on top of it, and each test either
 * renders HTML or saves and reloads the menu. Xml turns any builder into its saved XML text, so
 * round-trip tests compare two builders by plain string equality. WithTempFiles hands out
 * temporary files and deletes them even when an assertion fails. Count is used where a fragment
 * must appear an exact number of times.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.Mvc;
using System.Xml;
using Norsarex.WebMenu.Mvc;
using Xunit;

namespace NorsarexWebMenuMvc.Tests
{
    public class WebMenuBuilderTests
    {
        /// <summary>
        /// The builder classifies this agent string as a modern browser, which leads to the
        /// ModernDHTML script branch. The sample site test sends the same string.
        /// </summary>
        internal const string Chrome = "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36";

        // A menu as a view builds it: one group with two items, the second opening a nested group.
        internal static WebMenuBuilder Sample() => ((HtmlHelper)null).Norsarex_WebMenu().GeneratedPrefix("Tm")
            .Groups(groups => groups.Add().ID("File").Caption("File").Items(items =>
            {
                items.Add().ID("Open").Caption("Open").URL("open.html");
                // Group() on an item attaches a nested group. Its ID RecentFiles is what FindGroup
                // looks up, and Report is the deepest item in the menu.
                items.Add().ID("Recent").Caption("Recent").Group(nested => nested.Add().ID("RecentFiles")
                    .Items(sub => sub.Add().ID("Report").Caption("Report.txt").URL("report.html")));
            }));

        // Sample plus non-default values on the menu, a group, a divider item, the menu bar and both fonts.
        static WebMenuBuilder Full() => Sample()
            .Effect("Pixelate").PopupMode(PopupModeConstants.Horizontal).ZIndex(50).ShadowEnabled(true)
            .MenuBar(bar => bar.DisplayMode(DisplayModeConstants.Vertical).AbsoluteDockState("Top").HoverColor("#778899"))
            .ItemFont(font => font.Family("Verdana").PaddingTop(5))
            .ButtonFont(font => font.Weight("bold").PaddingLeft(9))
            .Groups(groups => groups.Get("File").BackgroundColor("#eeeeee").Items(items => items.Add(1).Style("Divider").DividerHeight(3)));

        /// <summary>
        /// Regex.Escape makes the part match literally, so characters such as '(' or '.' in HTML
        /// count as plain text. Matches do not overlap, so Count("aaa", "aa") is 1.
        /// </summary>
        internal static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

        internal static string Xml(WebMenuBuilder menu)
        {
            var text = new StringWriter();
            // The whole text is compared in the round-trip tests, so SaveXml must produce the same
            // attribute order and formatting for equal menus.
            menu.SaveXml(new XmlTextWriter(text));
            return text.ToString();
        }

        static void WithTempFiles(int count, Action<string[]> use)
        {
            var files = new string[count];
            // Path.GetTempFileName creates each file empty, so the callback can open it by path.
            // The finally block deletes every file even when use throws.
            for (int i = 0; i < count; i++) files[i] = Path.GetTempFileName();
            try { use(files); }
            finally { foreach (string file in files) File.Delete(file); }
        }

        [Fact]
        public void RenderControl_BrowserAgent_WritesStyleAndMarkupForGroupsAndItems_AsConfigured()
        {
            // Settings made here show up twice: as CSS in the style block, and as encoded key and
            // value pairs in the script arguments checked below.
            string html = Sample().UserAgent(Chrome)
                .BackgroundColor("#112233").HideTimer(500).ShowTimer(200)
                .ShadowEnabled(true).ShadowStrength(50).ShadowXOffset(6).ShadowYOffset(6)
                .Effect(EffectConstants.Fade).PopupMode("Horizontal")
                .MenuBar(bar => bar.DisplayMode("Vertical").DisplayStyle(DisplayStyleConstants.TabStrip).HoverColor("#778899"))
                .ItemFont(font => font.Family("Verdana").Size("13px"))
                .ButtonFont(font => font.Weight("bold").PaddingLeft(9))
                .FindItem(find => find.Find("Open").OnClick("show('open')"))
                .RenderControl().ToHtmlString();

            // The expected box-shadow is what the builder writes for offsets 6 and 6 with strength
            // 50.
            Assert.Contains(".TmPopup{background-color:#112233;background-image:none;box-shadow:6px 6px 6px -3px #000000;", html);
            Assert.Contains("font-family:Verdana;font-size:13px;", html);
            Assert.Contains("font-weight:bold;", html);
            Assert.Contains("<div class=\"TmButtonBorder\" id=\"TmXCFile\"", html);
            Assert.Contains("<div class=\"TmItemBorder\" id=\"TmYTRecent\" onmouseover=\"iswmFA(TmNX,this,1,1,", html);
            Assert.Contains("<div class=\"TmPopup\" id=\"TmNR1\">", html);
            Assert.Contains("onclick=\"iswmGX(TmNX,'Report','report.html');\"><div class=\"TmEnabledItem\">Report.txt</div>", html);
            // The OnClick script set through FindItem is quoted into the handler with its single
            // quotes backslash-escaped.
            Assert.Contains("onclick=\"iswmTL(TmNX,'Open','show(\\'open\\')');\"", html);
            // Each pair is matched after a comma in its HTML-escaped form. Only the presence of
            // each pair is checked, not its order.
            foreach (string setting in new[] { "II&quot;:8", "FF&quot;:1", "ZX&quot;:500", "EK&quot;:2", "JJ&quot;:1",
                "OZ&quot;:&quot;#778899&quot;", "VG&quot;:0", "FL&quot;:200", "EA&quot;:&quot;#112233&quot;" })
                Assert.Contains(",&quot;iswm" + setting, html);
            // The detected-browser and prefix variables open the instance script, which shows that
            // the agent took the modern branch.
            Assert.Contains("<script type=\"text/javascript\">var TmDetectedBrowser=\"ModernDHTML\";var TmNX=\"Tm\";", html);
            Assert.Contains("function TmMenuBarInit(){iswmAC(TmNX,arguments);}", html);
        }

        [Fact]
        public void RenderControl_NeitherAgent_WritesPlainStyleAndBarWithoutModernScript()
        {
            // An agent that matches no known browser takes the plain branch. Groups become links
            // to their DownLevelURL and no popup divs are written.
            string html = Sample().UserAgent("curl/8.0")
                .Groups(groups => groups.Get("File").DownLevelURL("file.html"))
                .RenderControl().ToHtmlString();

            Assert.StartsWith("\r\n<style type=\"text/css\">", html);
            Assert.Contains(".TmPopup{", html);
            Assert.Contains("<a href=\"file.html\"><font color=\"#000000\" face=\"arial,helvetica,sans-serif\">File</font></a>", html);
            Assert.Contains("var TmDetectedBrowser=\"BasicHTML\";function TmShow(", html);
            Assert.DoesNotContain("ModernDHTML", html);
            // The absence of TmNR ids means no popup div was rendered.
            Assert.DoesNotContain("TmNR", html);
        }

        [Fact]
        public void IncludeAndInstanceScript_WriteEscapedDocumentWrites_SharedScriptOnlyWithInclude()
        {
            // Both flags wrap the output in document.write calls. Only IncludeScript also emits
            // the shared script, which is checked at the end.
            string include = Sample().UserAgent(Chrome).IncludeScript(true).RenderControl().ToHtmlString();
            string instance = Sample().UserAgent(Chrome).InstanceScript(true).RenderControl().ToHtmlString();

            foreach (string script in new[] { include, instance })
            {
                Assert.StartsWith("document.write(\"<style type=\\\"text/css\\\">\\r\\n", script);
                Assert.Contains("<div class=\\\"TmItemBorder\\\" id=\\\"TmYTOpen\\\"", script);
                Assert.Contains("onclick=\\\"iswmGX(TmNX,\\'Open\\',\\'open.html\\');\\\"", script);
                // There must be exactly two calls. Each one ends in \");\r because the output uses
                // CRLF line endings but is split on \n alone.
                Assert.Equal(2, Count(script, "document.write(\""));
                foreach (string line in script.Split('\n'))
                    if (line.StartsWith("document.write(")) Assert.EndsWith("\");\r", line);
            }
            Assert.Contains("\r\nvar iswmVL=0,", include);
            Assert.DoesNotContain("iswmVL=", instance);
        }

        [Fact]
        public void FindGroupAndFindItem_EditTheLiveMenu_InsideANestedGroup()
        {
            // FindGroup and FindItem reach into the nested group by ID. The edits apply before
            // rendering, so the HTML reflects them.
            string html = Sample().UserAgent(Chrome)
                .FindGroup(find => find.Find("RecentFiles").HtmlAboveItems("<b>Files</b>"))
                .FindItem(find => find.Find("Report").Caption("Summary.txt").URL("summary.html"))
                .FindItem(find => find.Find("Open").Enabled(false))
                .RenderControl().ToHtmlString();

            // HtmlAboveItems lands inside the group's div, just ahead of its first item.
            Assert.Contains("<b>Files</b></div><div class=\"TmItemBorder\" id=\"TmYTReport\"", html);
            Assert.Contains("iswmGX(TmNX,'Report','summary.html');\"><div class=\"TmEnabledItem\">Summary.txt</div>", html);
            Assert.DoesNotContain("Report.txt", html);
            // Enabled(false) changes the item's inner class to TmDisabledItem.
            Assert.Contains("<div class=\"TmDisabledItem\">Open</div>", html);
        }

        [Fact]
        public void SaveXmlThenLoadXml_FileAndWriterReader_GiveBackTheSameMenu()
        {
            string xml = Xml(Full());
            // The parts cover menu-level attributes, MenuBar- and font-prefixed attributes, group
            // and item attributes, and nesting. Within each element the attributes appear sorted
            // by name.
            foreach (string part in new[] { "Effect=\"Pixelate\"", "PopupMode=\"Horizontal\"", "MenuBar-AbsoluteDockState=\"Top\"",
                "MenuBar-DisplayMode=\"Vertical\"", "ButtonFont-PaddingLeft=\"9\"", "ItemFont-Family=\"Verdana\"",
                "<Group BackgroundColor=\"#eeeeee\" Caption=\"File\" ID=\"File\">", "<Item DividerHeight=\"3\" Style=\"Divider\" />",
                "<Group ID=\"RecentFiles\">", "<Item Caption=\"Report.txt\" ID=\"Report\" URL=\"report.html\" />" })
                Assert.Contains(part, xml);

            // Loading into a fresh builder and saving again must give identical text, both from a
            // reader and from a file path.
            Assert.Equal(xml, Xml(new WebMenuBuilder().LoadXml(new XmlTextReader(new StringReader(xml)))));
            WithTempFiles(1, files =>
            {
                Full().SaveXml(files[0]);
                Assert.Equal(xml, Xml(new WebMenuBuilder().LoadXml(files[0])));
            });
        }

        [Fact]
        public void SaveStateThenLoadState_FileAndStream_GiveBackTheSameMenu_ResetRestoresDefaults()
        {
            // The XML of Full is the reference, because binary state has no readable form to
            // compare directly.
            string xml = Xml(Full());
            var stream = new MemoryStream();
            Full().SaveState(stream);
            // SaveState leaves the stream position at the end, so it must be rewound before
            // LoadState reads from the start.
            stream.Position = 0;
            Assert.Equal(xml, Xml(new WebMenuBuilder().LoadState(stream)));
            WithTempFiles(1, files =>
            {
                Full().SaveState(files[0]);
                Assert.Equal(xml, Xml(new WebMenuBuilder().LoadState(files[0])));
            });

            // Reset brings the builder back to a fresh builder's state, as the equal XML shows.
            Assert.Equal(Xml(new WebMenuBuilder()), Xml(Full().Reset()));
        }

        [Fact]
        public void Persister_XmlToStateAndBack_KeepsTheMenu()
        {
            // Three files hold the XML source, the binary state made from it, and the XML made
            // back from that state. The first and last must have equal text.
            WithTempFiles(3, files =>
            {
                Full().SaveXml(files[0]);
                var persister = new Persister();
                persister.LoadXml(files[0]);
                persister.SaveState(files[1]);
                // A new Persister guarantees that the second XML comes from the state file alone.
                persister = new Persister();
                persister.LoadState(files[1]);
                persister.SaveXml(files[2]);
                Assert.Equal(File.ReadAllText(files[0]), File.ReadAllText(files[2]));
            });
        }

        [Fact]
        public void RenderAbout_WritesProductVersionAndBuildAsHtmlLines()
        {
            string about = Sample().RenderAbout().ToHtmlString();

            Assert.StartsWith("Norsarex WebMenu for ASP.NET MVC<br />Version 7.0 - Build 130 (", about);
            Assert.Contains(")<br />Designed for ASP.NET MVC 3 (", about);
            // The about text has three <br /> separators and no newline characters, so it forms a
            // single HTML line.
            Assert.Equal(3, Count(about, "<br />"));
            Assert.DoesNotContain("\n", about);
        }

        [Fact]
        public void Trial_AppendsNoticeItemsOnceAndNeverSavesThem_AKeyInUserDataDoesNotLicense()
        {
            var menu = Sample().UserAgent(Chrome).UserData("User:Company:1234567890");
            string first = menu.RenderControl().ToHtmlString();
            string second = menu.RenderControl().ToHtmlString();

            // Three own items (two in File, one nested) plus two notices appended to the top group.
            Assert.Equal(5, Count(first, "class=\"TmItemBorder\""));
            // Both extra items get ids that start with the top group's ID File.
            Assert.Equal(2, Count(first, "id=\"TmYTFile_"));
            // Rendering twice gives the same output, so the extra items are not added again on
            // each render.
            Assert.Equal(first, second);
            // The saved XML still holds only the three own items, despite the UserData value.
            Assert.Equal(3, Count(Xml(menu), "<Item "));
        }
    }
}
