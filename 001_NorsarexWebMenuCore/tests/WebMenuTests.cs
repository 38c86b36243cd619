/*
 * xUnit checks of WebMenu, built in code or loaded from XML. They cover rendering for a modern
 * browser and for other agents, the document.write forms, the separate Generate methods, XML and
 * binary state round trips, lookups and Reset, the about text, notice items, setter and loader
 * validation, truncated state, and user-agent detection. BuildMenu produces one fixed menu and
 * AssertIsBuiltMenu checks that shape, so each round-trip test only compares against it. Xml and
 * FromXml pass a menu through XmlTextWriter and XmlTextReader in memory.
 */
using System;
using System.IO;
using System.Xml;
using Xunit;

namespace Norsarex.WebMenu.Core.Tests
{
    public class WebMenuTests
    {
        /// <summary>
        /// A recent desktop user agent; the tests expect it to select ModernDHTML output.
        /// </summary>
        const string Browser = "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36";
        /// <summary>
        /// A non-browser agent, expected to fall back to BasicHTML table markup.
        /// </summary>
        const string OtherAgent = "curl/8.0";
        // Only the shared client script declares the list that every menu registers with.
        const string SharedScript = "iswmXK=[]";

        // File (Open, Save) and Edit (Find, which opens the nested group Next, Previous).
        static WebMenu BuildMenu()
        {
            WebMenu menu = new WebMenu();
            Group file = menu.Groups.Add();
            file.Caption = "File";
            file.Items.Add().Caption = "Open";
            Item save = file.Items.Add();
            save.Caption = "Save";
            save.ID = "SaveItem";
            save.URL = "#save";
            Group edit = menu.Groups.Add();
            edit.Caption = "Edit";
            edit.ID = "EditGroup";
            Item find = edit.Items.Add();
            find.Caption = "Find";
            Group findGroup = find.AddGroup();
            findGroup.ID = "FindGroup";
            Item next = findGroup.Items.Add();
            next.Caption = "Next";
            next.ID = "NextItem";
            findGroup.Items.Add().Caption = "Previous";
            menu.MenuBar.BackgroundColor = "#c0c0ff";
            menu.MenuBar.ShowOnMouseOver = true;
            menu.ItemFont.Family = "Verdana";
            menu.ButtonFont.Size = "13px";
            menu.ButtonFont.PaddingLeft = 8;
            return menu;
        }

        static void AssertIsBuiltMenu(WebMenu menu)
        {
            Assert.Equal(2, menu.Groups.Count);
            // After BuildMenu and after each round trip the counter reads 2, one per root group,
            // although only the first group uses a generated ID.
            Assert.Equal(2, menu.GroupsCounter);
            Group file = menu.Groups[0];
            // The first group was never given an ID, so it carries the generated one, Root_0.
            Assert.Equal(new[] { "File", "Root_0" }, new[] { file.Caption, file.ID });
            Assert.Equal(2, file.Items.Count);
            Assert.Equal("Open", file.Items[0].Caption);
            Assert.Equal(new[] { "Save", "SaveItem", "#save" }, new[] { file.Items[1].Caption, file.Items[1].ID, file.Items[1].URL });
            Group edit = menu.Groups[1];
            Assert.Equal(new[] { "Edit", "EditGroup" }, new[] { edit.Caption, edit.ID });
            Assert.Equal(1, edit.Items.Count);
            Group findGroup = edit.Items[0].Group;
            Assert.Equal("FindGroup", findGroup.ID);
            Assert.Equal(new[] { "Next", "NextItem", "Previous" }, new[] { findGroup.Items[0].Caption, findGroup.Items[0].ID, findGroup.Items[1].Caption });
            Assert.Equal(2, findGroup.Items.Count);
            Assert.Equal("#c0c0ff", menu.MenuBar.BackgroundColor);
            Assert.True(menu.MenuBar.ShowOnMouseOver);
            Assert.Equal("Verdana", menu.ItemFont.Family);
            Assert.Equal("13px", menu.ButtonFont.Size);
            Assert.Equal(8, menu.ButtonFont.PaddingLeft);
        }

        /// <summary>
        /// Serialises through SaveXml into a string. Flush makes sure buffered XML reaches the
        /// StringWriter before it is read.
        /// </summary>
        static string Xml(WebMenu menu)
        {
            StringWriter text = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(text);
            menu.SaveXml(writer);
            writer.Flush();
            return text.ToString();
        }

        /// <summary>
        /// The inverse of Xml: a fresh menu read from an XmlTextReader over the string.
        /// </summary>
        static WebMenu FromXml(string xml)
        {
            WebMenu menu = new WebMenu();
            menu.LoadXml(new XmlTextReader(new StringReader(xml)));
            return menu;
        }

        [Fact]
        public void RenderControl_WritesStylesMarkupAndScriptForABrowser_PlainMarkupForOtherAgents()
        {
            WebMenu menu = BuildMenu();
            menu.UserAgent = Browser;
            // A handler containing single quotes, to check that they are escaped inside the
            // rendered attribute.
            menu.Groups[0].Items[0].OnClick = "show('open')";
            string html = menu.RenderControl().ToString();

            Assert.Contains("<style type=\"text/css\">", html);
            // The unnamed first item of Root_0 gets the ID Root_0_0, and each quote in the handler
            // appears preceded by a backslash.
            Assert.Contains("'Root_0_0','show(\\'open\\')');\"", html);
            Assert.Contains(".cswmMenuBar{background-color:#c0c0ff;", html);
            Assert.Contains("font-size:13px", html);
            Assert.Contains("font-family:Verdana", html);
            // Bar buttons, then the popup of the first group with its two items in order.
            Assert.Contains("id=\"cswmXCRoot_0\"", html);
            Assert.Contains("id=\"cswmXCEditGroup\"", html);
            Assert.Contains("<div class=\"cswmPopup\" id=\"cswmNRRoot_0\">", html);
            // Open must come before Save in the output, which shows that items render in
            // collection order. Both indexes must be found.
            int open = html.IndexOf("id=\"cswmYTRoot_0_0\"");
            int save = html.IndexOf("id=\"cswmYTSaveItem\"");
            Assert.True(open > 0 && save > open);
            Assert.Contains(">Open</div>", html);
            Assert.Contains(">Save</div>", html);
            // Find opens popup 1, the nested group, which holds Next.
            Assert.Contains("id=\"cswmYTEditGroup_0\" onmouseover=\"iswmFA(cswmNX,this,1,1,", html);
            Assert.Contains("<div class=\"cswmPopup\" id=\"cswmNR1\">", html);
            Assert.True(html.IndexOf("id=\"cswmYTNextItem\"") > html.IndexOf("id=\"cswmNR1\""));
            // The per-menu script, without the shared one.
            Assert.Contains("var cswmDetectedBrowser=\"ModernDHTML\"", html);
            Assert.Contains("iswmXK.push(cswmNX);", html);
            // The shared list declaration is absent, so a page has to supply the shared script
            // separately.
            Assert.DoesNotContain(SharedScript, html);

            // The same menu re-rendered with a non-browser agent: the styles stay, but the popups
            // give way to a table with font tags.
            menu.UserAgent = OtherAgent;
            string plain = menu.RenderControl().ToString();
            Assert.Contains(".cswmMenuBar{background-color:#c0c0ff;", plain);
            Assert.Contains("<table", plain);
            Assert.Contains(">File</font>", plain);
            Assert.Contains(">Edit</font>", plain);
            Assert.DoesNotContain("cswmPopup\" id=", plain);
            Assert.Contains("var cswmDetectedBrowser=\"BasicHTML\"", plain);
        }

        [Fact]
        public void IncludeAndInstanceScript_WriteEscapedDocumentWrites_SharedScriptOnlyWithInclude()
        {
            WebMenu menu = BuildMenu();
            menu.UserAgent = Browser;
            // IncludeScript wraps the whole output, shared script included, in document.write
            // calls with escaped quotes.
            menu.IncludeScript = true;
            string include = menu.RenderControl().ToString();
            Assert.StartsWith("document.write(\"<style type=\\\"text/css\\\">", include);
            Assert.Contains("<div class=\\\"cswmPopup\\\" id=\\\"cswmNRRoot_0\\\">", include);
            Assert.Contains(SharedScript, include);

            // InstanceScript wins over IncludeScript: two document.write lines and nothing else.
            menu.InstanceScript = true;
            string instance = menu.RenderControl().ToString();
            // Splitting on CRLF and dropping empty pieces leaves only the written lines, and
            // exactly two must remain.
            string[] lines = instance.Split("\r\n", StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, lines.Length);
            // Each line must be one document.write of a double-quoted string. Every inner
            // character must be either neither quote nor backslash, or a backslash followed by any
            // character, so no quote can end the string early.
            Assert.All(lines, line => Assert.Matches("^document\\.write\\(\"([^\"\\\\]|\\\\.)*\"\\);$", line));
            Assert.Contains("<div class=\\\"cswmPopup\\\" id=\\\"cswmNRRoot_0\\\">", instance);
            Assert.DoesNotContain(SharedScript, instance);
        }

        [Fact]
        public void GenerateMethods_WriteEachPart_AndRefuseAnUnknownType()
        {
            WebMenu menu = BuildMenu();
            string css = menu.GenerateStyleSheet();
            Assert.Contains(".cswmPopup{", css);
            Assert.DoesNotContain("<style", css);
            // Without a user agent the type argument decides.
            string script = menu.GenerateJavaScript(GenerateConstants.ModernDHTML);
            Assert.Contains(SharedScript, script);
            Assert.DoesNotContain("</script", script, StringComparison.OrdinalIgnoreCase);
            // For BasicHTML the script is empty apart from whitespace.
            Assert.Equal("", menu.GenerateJavaScript(GenerateConstants.BasicHTML).Trim());
            Assert.Contains("<div class=\"cswmPopup\" id=\"cswmNRRoot_0\">", menu.GenerateWebMenu(GenerateConstants.ModernDHTML));
            // GenerateWebMenu returns the markup alone, without the style element that
            // RenderControl adds.
            Assert.DoesNotContain("<style", menu.GenerateWebMenu(GenerateConstants.ModernDHTML));
            Assert.Contains("<table", menu.GenerateWebMenu(GenerateConstants.BasicHTML));
            string include = menu.GenerateIncludeScript(GenerateConstants.ModernDHTML);
            string instance = menu.GenerateInstanceScript(GenerateConstants.ModernDHTML);
            Assert.StartsWith("document.write(", include);
            Assert.Contains(SharedScript, include);
            Assert.StartsWith("document.write(", instance);
            Assert.DoesNotContain(SharedScript, instance);
            // The prefix is put in front of the generated function names, so Top yields
            // TopMenuBarInit() and TopRefresh().
            menu.GeneratedPrefix = "Top";
            Assert.Equal("TopMenuBarInit()", menu.GenerateOnLoadEvent());
            Assert.Equal("TopRefresh()", menu.GenerateOnResizeEvent());
            // A user agent overrides the type argument.
            menu.UserAgent = OtherAgent;
            // Once a user agent is set it overrides the argument: ModernDHTML is requested, but
            // table markup comes back.
            Assert.Contains("<table", menu.GenerateWebMenu(GenerateConstants.ModernDHTML));

            // 2 is one past the last GenerateConstants member and -1 one before the first; each
            // Generate method must throw for them.
            GenerateConstants unknown = (GenerateConstants)2;
            Assert.Equal("Invalid parameter value", Assert.Throws<Exception>(() => menu.GenerateWebMenu(unknown)).Message);
            Assert.Throws<Exception>(() => menu.GenerateJavaScript(unknown));
            Assert.Throws<Exception>(() => menu.GenerateIncludeScript(unknown));
            Assert.Throws<Exception>(() => menu.GenerateInstanceScript((GenerateConstants)(-1)));
        }

        [Fact]
        public void SaveXml_ThenLoadXml_GivesBackTheMenu_ThroughAFileAndThroughXmlTextWriterAndReader()
        {
            WebMenu menu = BuildMenu();
            // GetTempFileName creates an empty file, and the finally block deletes it whether or
            // not an assertion fails.
            string file = Path.GetTempFileName();
            try
            {
                menu.SaveXml(file);
                WebMenu fromFile = new WebMenu();
                fromFile.LoadXml(file);
                AssertIsBuiltMenu(fromFile);

                // A file that fails to parse is closed again, so it can be opened for writing.
                File.WriteAllText(file, "<WebMenu><Group></WebMenu>");
                // The Group element is never closed, so parsing fails with XmlException.
                Assert.Throws<XmlException>(() => new WebMenu().LoadXml(file));
                // Opening with FileShare.None succeeds only if LoadXml left no handle open on the
                // file.
                new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            }
            finally
            {
                File.Delete(file);
            }
            // A second round trip, in memory through XmlTextWriter and XmlTextReader.
            AssertIsBuiltMenu(FromXml(Xml(menu)));
        }

        [Fact]
        public void SaveState_ThenLoadState_GivesBackTheMenu_ThroughAFileAndAStream_AndRefusesOtherFiles()
        {
            WebMenu menu = BuildMenu();
            string file = Path.GetTempFileName();
            try
            {
                menu.SaveState(file);
                WebMenu fromFile = new WebMenu();
                fromFile.LoadState(file);
                AssertIsBuiltMenu(fromFile);

                // Overwriting the state file with XML makes LoadState reject it with a fixed
                // message.
                menu.SaveXml(file);
                Exception error = Assert.Throws<Exception>(() => new WebMenu().LoadState(file));
                Assert.Equal("File I/O error occurred", error.Message);
            }
            finally
            {
                File.Delete(file);
            }
            // State saved to a stream must be rewound before LoadState can read it from the start.
            MemoryStream stream = new MemoryStream();
            menu.SaveState(stream);
            stream.Position = 0;
            WebMenu fromStream = new WebMenu();
            fromStream.LoadState(stream);
            AssertIsBuiltMenu(fromStream);
        }

        [Fact]
        public void FindGroupAndFindItem_FindByIdentifierInNestedGroups_ResetRestoresDefaults()
        {
            WebMenu menu = BuildMenu();
            Assert.Same(menu.Groups[1], menu.FindGroup("EditGroup"));
            // FindGroup also searches nested groups, not only the root collection.
            Assert.Same(menu.Groups[1].Items[0].Group, menu.FindGroup("FindGroup"));
            Assert.Same(menu.Groups[0].Items[1], menu.FindItem("SaveItem"));
            Assert.Same(menu.Groups[1].Items[0].Group.Items[0], menu.FindItem("NextItem"));
            // Lookups match identifiers only. Save and Next are captions, so both throw, and a
            // null identifier has its own message.
            Assert.Equal("Group not found", Assert.Throws<Exception>(() => menu.FindGroup("Save")).Message);
            Assert.Equal("Item not found", Assert.Throws<Exception>(() => menu.FindItem("Next")).Message);
            Assert.Equal("Identifier is null", Assert.Throws<Exception>(() => menu.FindItem(null)).Message);

            menu.UserAgent = Browser;
            menu.ZIndex = 5;
            // Reset clears the groups and the user agent and returns every other property to its
            // default, shown by matching the XML of a new menu.
            menu.Reset();
            Assert.Equal(0, menu.Groups.Count);
            Assert.Null(menu.UserAgent);
            Assert.Equal(Xml(new WebMenu()), Xml(menu));
        }

        [Fact]
        public void RenderAbout_WritesTheAboutLinesWithHtmlBreaks()
        {
            string about = new WebMenu().RenderAbout().ToString();
            // Four pieces means three <br /> separators, and no newline characters remain.
            Assert.Equal(4, about.Split("<br />").Length);
            Assert.DoesNotContain("\n", about);
            Assert.Contains("Build 130", about);
        }

        [Fact]
        public void UnlicensedMenu_GetsNoticeItemsOnce_WhichAreNeverSaved_AndAKeyInUserDataDoesNotLicenseIt()
        {
            WebMenu menu = BuildMenu();
            // A key-like string in UserData must not license the menu.
            menu.UserData = "Name:Code:0";
            menu.UserAgent = Browser;
            menu.RenderControl();
            // Rendering appends notice items after the two built ones, and their number is taken
            // from the difference.
            int notices = menu.Groups[0].Items.Count - 2;
            Assert.True(notices > 0);
            menu.RenderControl();
            menu.GenerateWebMenu(GenerateConstants.ModernDHTML);
            // Later renders and GenerateWebMenu add no further notices. Each root group holds them
            // once, and the nested group stays at its two items.
            Assert.Equal(2 + notices, menu.Groups[0].Items.Count);
            Assert.Equal(1 + notices, menu.Groups[1].Items.Count);
            Assert.Equal(2, menu.Groups[1].Items[0].Group.Items.Count);

            MemoryStream state = new MemoryStream();
            menu.SaveState(state);
            state.Position = 0;
            WebMenu fromState = new WebMenu();
            fromState.LoadState(state);
            // Neither the XML output nor the state output contains the notice items.
            foreach (WebMenu saved in new[] { FromXml(Xml(menu)), fromState })
            {
                Assert.Equal(2, saved.Groups[0].Items.Count);
                Assert.Equal(1, saved.Groups[1].Items.Count);
            }
        }

        [Fact]
        public void ItemsAndGroups_LookUpByCaptionThenIdThenPosition()
        {
            WebMenu menu = new WebMenu();
            Items items = menu.Groups.Add().Items;
            Item zero = items.Add();
            zero.Caption = "Zero";
            zero.ID = "2";
            Item one = items.Add();
            one.Caption = "2";
            Item two = items.Add();
            two.Caption = "Two";
            two.ID = "Last";
            // items["2"] returns the item captioned 2 even though Zero has the ID 2, because
            // captions are searched first. "0" matches no caption or ID and falls back to position
            // 0.
            Assert.Same(one, items["2"]);
            Assert.Same(two, items["Last"]);
            Assert.Same(zero, items["0"]);
            // "3" matches nothing and position 3 does not exist. The int indexer fails on 3 as
            // well, and Add(4) is beyond Count 3.
            Assert.Equal("Element not found", Assert.Throws<Exception>(() => items["3"]).Message);
            Assert.Equal("Index out of bounds", Assert.Throws<Exception>(() => items[3]).Message);
            Assert.Throws<Exception>(() => items.Add(4));
            items.Remove("2");
            // Removing by "2" took the captioned item at index 1, which moved Two down.
            Assert.Same(two, items[1]);

            Groups groups = menu.Groups;
            Group second = groups.Add();
            Group third = groups.Add();
            // The third group gets the generated ID Root_2, but its caption is set to the second
            // group's ID, Root_1.
            third.Caption = "Root_1";
            // Caption search runs before ID search, so Root_1 finds the third group, not the
            // second. Root_2 finds the third by ID, and "1" finds the second by position.
            Assert.Same(third, groups["Root_1"]);
            Assert.Same(third, groups["Root_2"]);
            Assert.Same(second, groups["1"]);
            Assert.Equal("Element not found", Assert.Throws<Exception>(() => groups["3"]).Message);
            Assert.Equal("Index out of bounds", Assert.Throws<Exception>(() => groups[-1]).Message);
            // This removes the third group, the caption match, leaving the second at index 1.
            groups.Remove("Root_1");
            Assert.Same(second, groups[1]);
        }

        [Fact]
        public void Setters_RefuseOutOfRangeValues_AndKeepTheOldOnes()
        {
            WebMenu menu = new WebMenu();
            Group group = menu.Groups.Add();
            Item item = group.Items.Add();
            // Each lambda sets one refused value: a border that is too large, enum values just
            // outside their members, zero strength, a negative length, an empty prefix or cursor,
            // or a name or ID containing a space.
            Action[] refused =
            {
                () => menu.BorderSize = 3,
                () => menu.Effect = (EffectConstants)5,
                () => menu.ShadowStrength = 0,
                () => menu.MaxTextLength = -1,
                () => menu.DocType = (DocTypeConstants)(-1),
                () => menu.AccessorModifier = (AccessorModifierConstants)8,
                () => menu.PopupMode = (PopupModeConstants)2,
                () => menu.GeneratedPrefix = "",
                () => menu.Name = "Web Menu",
                () => menu.MouseCursor = "",
                () => menu.MenuBar.BorderSize = 3,
                () => menu.MenuBar.DisplayMode = (DisplayModeConstants)3,
                () => menu.MenuBar.AbsoluteDockState = (AbsoluteDockStateConstants)(-1),
                () => menu.MenuBar.DisplayStyle = (DisplayStyleConstants)2,
                () => group.ID = "Root 0",
                () => item.Style = (StyleConstants)2,
            };
            foreach (Action set in refused)
            {
                Assert.Equal("Invalid property value", Assert.Throws<Exception>(set).Message);
            }
            // A menu with one default group and item must serialise the same, which proves no
            // refused value was stored.
            WebMenu untouched = new WebMenu();
            untouched.Groups.Add().Items.Add();
            Assert.Equal(Xml(untouched), Xml(menu));
        }

        [Fact]
        public void LoadState_FailsOnEveryTruncatedStream()
        {
            MemoryStream full = new MemoryStream();
            BuildMenu().SaveState(full);
            byte[] bytes = full.ToArray();
            // Every prefix of the saved bytes, from empty up to one byte short, must fail with the
            // stream error message and no other exception.
            for (int length = 0; length < bytes.Length; length++)
            {
                Exception error = Assert.Throws<Exception>(() => new WebMenu().LoadState(new MemoryStream(bytes, 0, length)));
                Assert.Equal("Stream I/O error occurred", error.Message);
            }
        }

        [Fact]
        public void LoadXml_SkipsAttributesItCannotApply_AndReadsTheRest()
        {
            // Refused values here: BorderSize 9, a non-numeric MenuBar-BorderSize and IconWidth, a
            // group ID with a space, and an unknown Style.
            WebMenu menu = FromXml("<WebMenu BorderSize=\"9\" ServerEvents=\"Disabled\" ZIndex=\"12\" MenuBar-BorderSize=\"x\" ItemFont-Family=\"Tahoma\">"
                + "<Group ID=\"Bad ID\" Caption=\"A\"><Item Style=\"Bogus\" Caption=\"B\"><Group IconWidth=\"x\" ID=\"Inner\" /></Item></Group></WebMenu>");
            // Refused attributes leave the defaults, so both border sizes stay 2. ZIndex 12 is
            // applied, and the counter stays 0 after this load.
            Assert.Equal(new[] { 2, 12, 2, 0 }, new[] { menu.BorderSize, menu.ZIndex, menu.MenuBar.BorderSize, menu.GroupsCounter });
            Assert.Equal("Tahoma", menu.ItemFont.Family);
            // The ServerEvents value is kept and written back out.
            Assert.Contains(" ServerEvents=\"Disabled\"", Xml(menu));
            // The refused ID leaves the generated Root_0, while the caption in the same element is
            // still read.
            Assert.Equal(new[] { "Root_0", "A" }, new[] { menu.Groups[0].ID, menu.Groups[0].Caption });
            Item item = menu.Groups[0].Items[0];
            Assert.Equal(StyleConstants.Normal, item.Style);
            Assert.Equal("B", item.Caption);
            Assert.Equal("Inner", item.Group.ID);
        }

        [Fact]
        public void DetectedBrowser_FollowsTheUserAgent()
        {
            WebMenu menu = new WebMenu();
            // With no user agent the detected value is -1, which is neither enum member.
            Assert.Equal((GenerateConstants)(-1), menu.DetectedBrowser);
            string[] modern = { "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)", "Mozilla/5.0 (compatible; MSIE 10.0)", "Opera/9.80 Presto/2.12" };
            // MSIE 6.0 and a bare MSIE token count as basic; MSIE 8.0, MSIE 10.0 and Opera Presto
            // count as modern.
            string[] basic = { "Mozilla/4.0 (compatible; MSIE 6.0)", "MSIE" };
            foreach (string agent in modern)
            {
                menu.UserAgent = agent;
                Assert.Equal(GenerateConstants.ModernDHTML, menu.DetectedBrowser);
            }
            foreach (string agent in basic)
            {
                menu.UserAgent = agent;
                Assert.Equal(GenerateConstants.BasicHTML, menu.DetectedBrowser);
            }
        }
    }
}
