/*
 * Checks the builder's validation and failure paths. String overloads must reject unknown or
 * differently cased names, and setters must reject out-of-range values with one generic message.
 * Some older agent strings must still get the modern script. The binary read helpers must return
 * false on a short stream without touching their ref outputs. Loading must report a bad state
 * file, skip malformed XML attributes, and throw on missing keys. Sample, Xml and the agent
 * constant are reused from the builder tests through a static using.
 */
using System;
using System.IO;
using System.Xml;
using Norsarex.WebMenu.Mvc;
using Xunit;
using static NorsarexWebMenuMvc.Tests.WebMenuBuilderTests;

namespace NorsarexWebMenuMvc.Tests
{
    public class WebMenuRulesTests
    {
        [Fact]
        public void StringOverloads_ThrowOnUnknownOrMiscasedNames()
        {
            var menu = new WebMenuBuilder();

            Assert.Throws<ArgumentException>(() => menu.Effect("Blink"));
            // Name matching is case-sensitive: "Horizontal" is accepted elsewhere, but "vertical"
            // throws here.
            Assert.Throws<ArgumentException>(() => menu.PopupMode("vertical"));
            Assert.Throws<ArgumentException>(() => menu.AccessorModifier("Meta"));
            // A null name gets ArgumentNullException, which is distinct from the exception for an
            // unknown name.
            Assert.Throws<ArgumentNullException>(() => menu.Effect(null));
            menu.Groups(groups => groups.Add().Items(items => Assert.Throws<ArgumentException>(() => items.Add().Style("Line"))));
            menu.MenuBar(bar =>
            {
                Assert.Throws<ArgumentException>(() => bar.DisplayMode("Diagonal"));
                Assert.Throws<ArgumentException>(() => bar.AbsoluteDockState("Left"));
                Assert.Throws<ArgumentException>(() => bar.DisplayStyle("Tabs"));
            });
        }

        [Fact]
        public void PropertySetters_RefuseOutOfRangeValues()
        {
            var menu = new WebMenuBuilder();
            // Casts such as (EffectConstants)5 create enum values outside the defined members.
            // String values are also checked for format and emptiness.
            Action[] setters =
            {
                () => menu.BorderSize(3), () => menu.MaxTextLength(-1), () => menu.ShadowStrength(101),
                () => menu.GeneratedPrefix("my menu"), () => menu.Name(""), () => menu.MouseCursor(""),
                () => menu.Effect((EffectConstants)5), () => menu.PopupMode((PopupModeConstants)2),
                () => menu.AccessorModifier((AccessorModifierConstants)8),
                () => menu.MenuBar(bar => bar.BorderSize(-1)), () => menu.MenuBar(bar => bar.DisplayMode((DisplayModeConstants)3)),
                () => menu.MenuBar(bar => bar.AbsoluteDockState((AbsoluteDockStateConstants)3)), () => menu.MenuBar(bar => bar.DisplayStyle("2")),
                () => menu.Groups(groups => groups.Add().ID("my group")),
                () => menu.Groups(groups => groups.Add().Items(items => items.Add().Style((StyleConstants)2))),
            };
            // Assert.Throws<Exception> requires that exact type, so a subclass such as
            // ArgumentException would fail these checks.
            foreach (Action set in setters)
                Assert.Equal("Invalid property value", Assert.Throws<Exception>(set).Message);
        }

        // Each older agent string is caught by its own test in DetectBrowser.
        [Theory]
        [InlineData("Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1)")]
        [InlineData("Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)")]
        [InlineData("Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1)")]
        [InlineData("Mozilla/5.0 (compatible; MSIE 10.0; Windows NT 6.2)")]
        [InlineData("Opera/9.80 (Windows NT 6.1) Presto/2.12.388 Version/12.16")]
        public void RenderControl_OlderIeAndPrestoAgents_GetTheModernScript(string agent)
        {
            // An empty builder is enough here, because agent detection alone decides the script
            // variable.
            string html = new WebMenuBuilder().UserAgent(agent).GeneratedPrefix("Tm").RenderControl().ToHtmlString();

            Assert.Contains("var TmDetectedBrowser=\"ModernDHTML\";", html);
        }

        [Fact]
        public void BinaryReaders_FailOnAShortStream_AndLeaveTheirOutputs()
        {
            // Each output starts at a known value, so the test can show that a failed read leaves
            // it unchanged.
            int number = 7;
            short small = 7;
            bool flag = true;
            string text = "kept";
            uint signature = 1;
            ushort major = 1, minor = 1, build = 1;

            // Each stream is one byte short of the width being read. For example, 3 bytes are
            // given for a 32-bit value, and 9 bytes for a header made of a uint and three ushorts
            // (10 bytes).
            Assert.False(Util.ReadInt32(new MemoryStream(new byte[3]), ref number));
            Assert.False(Util.ReadInt16(new MemoryStream(new byte[1]), ref small));
            Assert.False(Util.ReadBool16(new MemoryStream(new byte[1]), ref flag));
            Assert.False(Util.ReadBool32(new MemoryStream(new byte[3]), ref flag));
            Assert.False(Util.ReadHeader(new MemoryStream(new byte[9]), ref signature, ref major, ref minor, ref build));
            // These are two byte sequences that ReadString must reject, with text staying "kept"
            // each time.
            Assert.False(Util.ReadString(new MemoryStream(new byte[] { 3, 0, 0, 0, 0xFC, 0xFF, 0xFF, 0xFF, 0x61 }), ref text));
            Assert.False(Util.ReadString(new MemoryStream(new byte[] { 3, 0, 0, 0, 3, 0, 0, 0, 0x61, 0x62, 0 }), ref text));
            Assert.Equal(7, number);
            Assert.Equal(7, small);
            Assert.True(flag);
            Assert.Equal("kept", text);
            // The header outputs are compared together to show that none was partly set.
            Assert.Equal(new uint[] { 1, 1, 1, 1 }, new uint[] { signature, major, minor, build });
        }

        [Fact]
        public void LoadState_RejectsAFileThatIsNotStateAndATruncatedStream()
        {
            string file = Path.GetTempFileName();
            try
            {
                // A file holding XML is not state, so LoadState fails with the file message.
                Sample().SaveXml(file);
                Assert.Equal("File I/O error occurred", Assert.Throws<Exception>(() => new WebMenuBuilder().LoadState(file)).Message);
            }
            finally
            {
                File.Delete(file);
            }
            var stream = new MemoryStream();
            Sample().SaveState(stream);
            // Dropping the last byte of valid state makes the stream read fail with the stream
            // message.
            var truncated = new MemoryStream(stream.ToArray(), 0, (int)stream.Length - 1);
            Assert.Equal("Stream I/O error occurred", Assert.Throws<Exception>(() => new WebMenuBuilder().LoadState(truncated)).Message);
        }

        [Fact]
        public void LoadXml_SkipsUnparsableAttributesAndKeepsTheRest()
        {
            // ZIndex=high, MenuBar-BorderSize=x, IconWidth=wide and Style=Line do not parse and
            // are dropped. BorderSize=9 is also absent from the saved element. Every other
            // attribute loads.
            string xml = "<WebMenu BorderSize=\"9\" ServerEvents=\"Disabled\" ZIndex=\"high\" HideTimer=\"400\" MenuBar-BorderSize=\"x\" MenuBar-HoverColor=\"#123456\">"
                + "<Group ID=\"A\" IconWidth=\"wide\" Caption=\"A\"><Item Caption=\"One\" Style=\"Line\" DividerHeight=\"2\" /></Group></WebMenu>";
            string saved = Xml(new WebMenuBuilder().LoadXml(new XmlTextReader(new StringReader(xml))));

            Assert.Contains("<WebMenu HideTimer=\"400\" ServerEvents=\"Disabled\" MenuBar-HoverColor=\"#123456\">", saved);
            Assert.Contains("<Group Caption=\"A\" ID=\"A\">", saved);
            Assert.Contains("<Item Caption=\"One\" DividerHeight=\"2\" />", saved);
        }

        [Fact]
        public void Lookups_ThrowOnAMissingKey()
        {
            var menu = Sample();

            Assert.Equal("Group not found", Assert.Throws<Exception>(() => menu.FindGroup(find => find.Find("Missing"))).Message);
            Assert.Equal("Item not found", Assert.Throws<Exception>(() => menu.FindItem(find => find.Find("Missing"))).Message);
            Assert.Equal("Element not found", Assert.Throws<Exception>(() => menu.Groups(groups => groups.Get("Missing"))).Message);
            // The first group holds two items, at indexes 0 and 1, so Remove(2) is past the end.
            Assert.Equal("Index out of bounds", Assert.Throws<Exception>(() => menu.Groups(groups => groups.Get(0).Items(items => items.Remove(2)))).Message);
        }
    }
}
