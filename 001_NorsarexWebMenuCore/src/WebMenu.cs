/*
 * Holds the full configuration of a popup menu control and turns it into HTML, CSS and JavaScript
 * text. State comes in through typed properties, through a versioned binary stream (LoadState and
 * SaveState, built on ReadState and WriteState) or through an XML document (LoadXml and SaveXml,
 * built on ReadXml and WriteXml). The XML path sends each attribute to SetProperty or to the font
 * and menu bar objects. Each Generate method and RenderControl first calls ApplyLicenseNotices,
 * which may add or replace top-level items based on the licence fields set by the constructor and
 * the UserData setter through CheckLicense. DetectBrowser then lets UserAgent override the
 * requested output type before MenuRenderer writes into a CodeWriter. Items added as notices are
 * marked with DisableClientSerialization, and every save path drops a trailing run of such items
 * from each group.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using Microsoft.AspNetCore.Html;
namespace Norsarex.WebMenu.Core
{
public class WebMenu
{
/// <summary>
/// Arbitrary caller value; assigning it through UserData reruns CheckLicense and CheckBranding, and
/// it is passed to Util.IsLicensed as the licence data. It is not written by WriteState or
/// WriteXml.
/// </summary>
private object userData;
/// <summary>
/// Top-level groups; nested groups hang off Item.Group. Reset replaces this instance, so a
/// reference taken earlier from the Groups property is detached afterwards.
/// </summary>
private Groups groups;
private ItemFont itemFont;
private bool hideOnMouseOut;
private EffectConstants effect;
private int zIndex;
private int maxTextLength;
private int borderSize;
private int hideTimer;
private string outerHighlightColor;
private string outerShadowColor;
private string innerHighlightColor;
private string innerShadowColor;
private string backgroundColor;
private string clearPixelImage;
private string selectedColor;
private string selectedTextColor;
private string popupIcon;
private string selectedPopupIcon;
/// <summary>
/// Only read by DetectBrowser; when set and non-empty it decides the output type regardless of what
/// callers pass in. Not saved in either format.
/// </summary>
private string userAgent;
private string backgroundImage;
private string disabledTextColor;
private bool hideSelectBoxes;
private bool shadowEnabled;
private int shadowStrength;
private int shadowXOffset;
private int shadowYOffset;
private string shadowColor;
private string onShow;
private string onHide;
private BehaviorConstants behaviorFlags;
private int showTimer;
private bool overlayIEObjects;
private ButtonFont buttonFont;
private MenuBar menuBar;
/// <summary>
/// Passed to every CodeWriter this class creates; its setter rejects empty values and values
/// containing whitespace.
/// </summary>
private string generatedPrefix;
private bool scrollEnabled;
private string scrollUpEnabledImage;
private string scrollUpActiveImage;
private string scrollDownEnabledImage;
private string scrollDownActiveImage;
private DocTypeConstants docType;
private string selectedHighlightColor;
private string selectedShadowColor;
private string selectedBackgroundImage;
private int accessorKeyCode;
private AccessorModifierConstants accessorModifier;
private bool insertHandlers;
private string mouseCursor;
private PopupModeConstants popupMode;
private string groupSelected;
private string name;
private bool includeScript;
private bool instanceScript;
private ServerEventsConstants serverEvents;
private string dataSourceID;
private string localImagePath;
private string serverImagePath;
private string localURLPath;
private string localCompilePath;
private string serverIncludePath;
private string loaderFile;
private string snippetsFile;
private string basicHTMLFile;
private string modernDHTMLFile;
private string coreLibraryFile;
/// <summary>
/// Set to true only by CheckLicense; ApplyLicenseNotices sets it back to false when Util.Edition is
/// 0.
/// </summary>
private bool licensed;
/// <summary>
/// Read by ApplyLicenseNotices and About. The values used are 0 (licensed), -1, 30 (the
/// constructor's value) and 60 or above; values from 1 to 29 match no notice branch.
/// </summary>
private int licenseState;
/// <summary>
/// Set to true only by CheckBranding. Neither Reset nor anything else shown sets it back to false
/// after construction.
/// </summary>
private bool brandingHidden;

/// <summary>
/// Reads the body that follows the outer signature consumed by LoadState. Fields are assigned as
/// they are read, so a false return leaves everything read so far already applied (groups cleared
/// and partly refilled) with no rollback. The build number from the header decides which fields
/// exist: fields newer than the build get fixed defaults, and fields that older builds stored but
/// this class no longer keeps are read into throwaway locals so the stream stays aligned.
/// </summary>
private bool ReadState(Stream stream)
{
uint signature = 0;
ushort majorVersion = 0;
ushort minorVersion = 0;
ushort build = 0;
// Reads the inner header; its signature, versions and build all come from the stream. Only build
// is used below, and only signature is checked.
if (!Util.ReadHeader(stream, ref signature, ref majorVersion, ref minorVersion, ref build))
{
return(false);
}
// Accepts exactly these five inner signatures, so a stream written by WriteState (which writes
// 315853902) passes. Any other value fails before any field is changed.
switch (signature)
{
case 315395148:
case 315853902:
case 316574798:
case 316968014:
case 317361230:
break;
default:
return(false);
}
// The item font is loaded first and into the existing ItemFont instance, before any version
// gating, because it sits at the same position for every build.
if (!itemFont.Load(stream))
{
return(false);
}
// Builds before 65 stored one extra 16-bit boolean here, and builds before 64 stored two more
// after it. For example, build 63 skips three booleans and build 64 skips one.
if (build < 65)
{
bool skippedFlag = false;
if (!Util.ReadBool16(stream, ref skippedFlag))
{
return(false);
}
}
if (build < 64)
{
bool skippedFlag = false;
if (!Util.ReadBool16(stream, ref skippedFlag))
{
return(false);
}
bool skippedFlag2 = false;
if (!Util.ReadBool16(stream, ref skippedFlag2))
{
return(false);
}
}
// Enums are stored as raw 32-bit integers and cast without range checks, so an out-of-range number
// is kept as is here, unlike the property setters, which would throw.
int value = 0;
if (!Util.ReadInt32(stream, ref value))
{
return(false);
}
this.effect = (EffectConstants)value;
if (!Util.ReadInt32(stream, ref this.zIndex))
{
return(false);
}
if (!Util.ReadInt32(stream, ref this.maxTextLength))
{
return(false);
}
if (!Util.ReadInt32(stream, ref this.borderSize))
{
return(false);
}
if (!Util.ReadInt32(stream, ref this.hideTimer))
{
return(false);
}
if (!Util.ReadString(stream, ref this.outerHighlightColor))
{
return(false);
}
if (!Util.ReadString(stream, ref this.outerShadowColor))
{
return(false);
}
if (!Util.ReadString(stream, ref this.innerHighlightColor))
{
return(false);
}
if (!Util.ReadString(stream, ref this.innerShadowColor))
{
return(false);
}
if (!Util.ReadString(stream, ref this.backgroundColor))
{
return(false);
}
if (!Util.ReadString(stream, ref this.clearPixelImage))
{
return(false);
}
if (!Util.ReadString(stream, ref this.selectedColor))
{
return(false);
}
if (!Util.ReadString(stream, ref this.selectedTextColor))
{
return(false);
}
if (!Util.ReadString(stream, ref this.popupIcon))
{
return(false);
}
if (!Util.ReadString(stream, ref this.selectedPopupIcon))
{
return(false);
}
// The group count prefixes the groups. Each group is followed by its own item count and items, so
// a stream with a negative count just reads no groups.
int groupCount = 0;
if (!Util.ReadInt32(stream, ref groupCount))
{
return(false);
}
// Existing groups are discarded before loading, so the load replaces rather than appends. ReadXml,
// by contrast, appends.
this.groups.Clear();
for (int i = 0; i < groupCount; i++)
{
Group group = this.groups.Add();
if (group == null)
{
return(false);
}
// Items is taken before group.Read runs, so the collection filled below is the one that
// belonged to the group when it was added.
Items items = group.Items;
if (!group.Read(stream))
{
return(false);
}
int itemCount = 0;
if (!Util.ReadInt32(stream, ref itemCount))
{
return(false);
}
for (int j = 0; j < itemCount; j++)
{
// Items are read with Item.ReadFromStream, which presumably reads nested groups itself, because
// this loop only walks top-level items.
Item item = items.Add();
if (item == null)
{
return(false);
}
if (!item.ReadFromStream(stream))
{
return(false);
}
}
}
// From here each block checks the build: below the threshold the field gets the same default Reset
// uses, at or above it the value is read. The order of the blocks is the stream layout and must
// not be rearranged.
if (build < 43)
{
this.backgroundImage = null;
this.disabledTextColor = "#808080";
}
else
{
if (!Util.ReadString(stream, ref this.backgroundImage))
{
return(false);
}
if (!Util.ReadString(stream, ref this.disabledTextColor))
{
return(false);
}
}
if (build < 50)
{
this.hideSelectBoxes = false;
this.shadowEnabled = false;
this.shadowStrength = 6;
this.shadowXOffset = 4;
this.shadowYOffset = 4;
this.shadowColor = "#000000";
this.onShow = null;
this.onHide = null;
}
else
{
if (!Util.ReadBool16(stream, ref this.hideSelectBoxes))
{
return(false);
}
if (!Util.ReadBool16(stream, ref this.shadowEnabled))
{
return(false);
}
if (!Util.ReadInt32(stream, ref this.shadowStrength))
{
return(false);
}
if (!Util.ReadInt32(stream, ref this.shadowXOffset))
{
return(false);
}
if (!Util.ReadInt32(stream, ref this.shadowYOffset))
{
return(false);
}
if (!Util.ReadString(stream, ref this.shadowColor))
{
return(false);
}
if (!Util.ReadString(stream, ref this.onShow))
{
return(false);
}
if (!Util.ReadString(stream, ref this.onHide))
{
return(false);
}
}
// Paths and file names arrived at build 52. Older streams get null paths and the default loader
// and snippets file names.
if (build < 52)
{
this.localImagePath = null;
this.serverImagePath = null;
this.localCompilePath = null;
this.serverIncludePath = null;
this.loaderFile = "loader.js";
this.snippetsFile = "snippets.txt";
}
else
{
if (!Util.ReadString(stream, ref this.localImagePath))
{
return(false);
}
if (!Util.ReadString(stream, ref this.serverImagePath))
{
return(false);
}
if (!Util.ReadString(stream, ref this.localCompilePath))
{
return(false);
}
if (!Util.ReadString(stream, ref this.serverIncludePath))
{
return(false);
}
if (!Util.ReadString(stream, ref this.loaderFile))
{
return(false);
}
if (!Util.ReadString(stream, ref this.snippetsFile))
{
return(false);
}
// These discarded strings sit inside the build 52 block, in exactly this order: below 83, below
// 97, below 101, two below 98, below 106. For example, build 90 skips three strings here (the <97,
// <101 and <98 blocks) and build 100 skips four (the <101 and <98 blocks and the <106 block).
if (build < 83)
{
string skipped = "";
if (!Util.ReadString(stream, ref skipped))
{
return(false);
}
}
if (build < 97)
{
string skipped = "";
if (!Util.ReadString(stream, ref skipped))
{
return(false);
}
}
if (build < 101)
{
string skipped = "";
if (!Util.ReadString(stream, ref skipped))
{
return(false);
}
}
if (build < 98)
{
string skipped = "";
if (!Util.ReadString(stream, ref skipped))
{
return(false);
}
string skipped2 = "";
if (!Util.ReadString(stream, ref skipped2))
{
return(false);
}
}
if (build < 106)
{
string skipped = "";
if (!Util.ReadString(stream, ref skipped))
{
return(false);
}
}
}
// Builds before 55 have no behaviour flags or show timer, so these two fall back to None and 350.
if (build < 55)
{
this.behaviorFlags = BehaviorConstants.None;
this.showTimer = 350;
}
else
{
int flags = 0;
if (!Util.ReadInt32(stream, ref flags))
{
return(false);
}
this.behaviorFlags = (BehaviorConstants)flags;
if (!Util.ReadInt32(stream, ref this.showTimer))
{
return(false);
}
}
// A string that existed only from build 58 up to 105 and is now dropped. Both bounds matter for
// alignment.
if (build >= 58 && build < 106)
{
string skipped = "";
if (!Util.ReadString(stream, ref skipped))
{
return(false);
}
}
// Before build 64 the button font and menu bar were not stored at all, so new default instances
// replace the current ones. From build 64 on they are loaded into the existing instances.
if (build < 64)
{
this.includeScript = false;
this.serverEvents = ServerEventsConstants.Automatic;
this.overlayIEObjects = true;
this.buttonFont = new ButtonFont();
this.menuBar = new MenuBar();
// Old streams have no menu bar data, so the fresh menu bar is given a display mode of None after
// construction.
this.menuBar.DisplayMode = DisplayModeConstants.None;
}
else
{
if (!Util.ReadBool16(stream, ref this.includeScript))
{
return(false);
}
if (build < 85)
{
bool skippedFlag = false;
if (!Util.ReadBool16(stream, ref skippedFlag))
{
return(false);
}
}
value = 0;
if (!Util.ReadInt32(stream, ref value))
{
return(false);
}
this.serverEvents = (ServerEventsConstants)value;
if (!Util.ReadBool16(stream, ref this.overlayIEObjects))
{
return(false);
}
if (!this.buttonFont.Load(stream))
{
return(false);
}
if (!this.menuBar.LoadMenuBarStream(stream))
{
return(false);
}
}
if (build < 65)
{
this.generatedPrefix = "cswm";
this.hideOnMouseOut = true;
// Old streams carry no group counter, so it restarts at 0 even though groups were just loaded.
this.groups.Counter = 0;
}
else
{
if (!Util.ReadString(stream, ref this.generatedPrefix))
{
return(false);
}
if (!Util.ReadBool16(stream, ref this.hideOnMouseOut))
{
return(false);
}
int counter = 0;
if (!Util.ReadInt32(stream, ref counter))
{
return(false);
}
// The stored counter is applied after the groups were added above, so any change the Add calls
// made to Counter is overwritten by the saved value.
this.groups.Counter = counter;
}
if (build < 70)
{
this.scrollEnabled = false;
this.scrollUpEnabledImage = null;
this.scrollUpActiveImage = null;
this.scrollDownEnabledImage = null;
this.scrollDownActiveImage = null;
this.localURLPath = null;
}
else
{
if (!Util.ReadBool16(stream, ref this.scrollEnabled))
{
return(false);
}
if (!Util.ReadString(stream, ref this.scrollUpEnabledImage))
{
return(false);
}
if (!Util.ReadString(stream, ref this.scrollUpActiveImage))
{
return(false);
}
if (!Util.ReadString(stream, ref this.scrollDownEnabledImage))
{
return(false);
}
if (!Util.ReadString(stream, ref this.scrollDownActiveImage))
{
return(false);
}
if (!Util.ReadString(stream, ref this.localURLPath))
{
return(false);
}
// Another string dropped at build 106, stored after the scroll settings in builds 70 to 105.
if (build < 106)
{
string skipped = "";
if (!Util.ReadString(stream, ref skipped))
{
return(false);
}
}
}
// Streams before build 78 get DocType None, while Reset gives HTML5. An old stream therefore loads
// with a different doc type than a fresh control.
if (build < 78)
{
this.docType = DocTypeConstants.None;
}
else
{
value = 0;
if (!Util.ReadInt32(stream, ref value))
{
return(false);
}
this.docType = (DocTypeConstants)value;
}
if (build < 79)
{
this.selectedHighlightColor = null;
this.selectedShadowColor = null;
this.selectedBackgroundImage = null;
}
else
{
if (!Util.ReadString(stream, ref this.selectedHighlightColor))
{
return(false);
}
if (!Util.ReadString(stream, ref this.selectedShadowColor))
{
return(false);
}
if (!Util.ReadString(stream, ref this.selectedBackgroundImage))
{
return(false);
}
}
// Dropped string present from build 83 up to 105; placed after the selected colours and before the
// accessor key.
if (build >= 83 && build < 106)
{
string skipped = "";
if (!Util.ReadString(stream, ref skipped))
{
return(false);
}
}
if (build < 84)
{
this.accessorKeyCode = 0;
this.accessorModifier = AccessorModifierConstants.None;
}
else
{
if (!Util.ReadInt32(stream, ref this.accessorKeyCode))
{
return(false);
}
value = 0;
if (!Util.ReadInt32(stream, ref value))
{
return(false);
}
this.accessorModifier = (AccessorModifierConstants)value;
}
// DataSourceID is read straight into the field, like SetProperty does. A stream before build 87
// sets it to the empty string, not null.
if (build < 87)
{
this.dataSourceID = "";
}
else if (!Util.ReadString(stream, ref this.dataSourceID))
{
return(false);
}
// Two dropped strings present from build 91 up to 105.
if (build >= 91 && build < 106)
{
string skipped = "";
if (!Util.ReadString(stream, ref skipped))
{
return(false);
}
string skipped2 = "";
if (!Util.ReadString(stream, ref skipped2))
{
return(false);
}
}
if (build < 94)
{
this.mouseCursor = "default";
}
else
{
if (!Util.ReadString(stream, ref this.mouseCursor))
{
return(false);
}
if (build < 106)
{
string skipped = "";
if (!Util.ReadString(stream, ref skipped))
{
return(false);
}
}
}
// Builds before 97 default to the vertical popup mode and no selected group.
if (build < 97)
{
this.popupMode = PopupModeConstants.Vertical;
this.groupSelected = "";
}
else
{
value = 0;
if (!Util.ReadInt32(stream, ref value))
{
return(false);
}
this.popupMode = (PopupModeConstants)value;
if (!Util.ReadString(stream, ref this.groupSelected))
{
return(false);
}
if (build < 106)
{
string skipped = "";
if (!Util.ReadString(stream, ref skipped))
{
return(false);
}
}
}
// Streams before build 100 get the fixed control name WebMenu1, which matches Reset.
if (build < 100)
{
this.name = "WebMenu1";
}
else
{
if (!Util.ReadString(stream, ref this.name))
{
return(false);
}
if (build < 106)
{
string skipped = "";
if (!Util.ReadString(stream, ref skipped))
{
return(false);
}
}
}
// A dropped string present only in builds 101 to 105.
if (build >= 101 && build < 106)
{
string skipped = "";
if (!Util.ReadString(stream, ref skipped))
{
return(false);
}
}
// The three script file names and the instance script flag were added at build 106, the last gate,
// so they are the final fields of the layout.
if (build < 106)
{
this.basicHTMLFile = "basic.js";
this.modernDHTMLFile = "modern.js";
this.coreLibraryFile = "webmenu.js";
this.instanceScript = false;
}
else
{
if (!Util.ReadString(stream, ref this.basicHTMLFile))
{
return(false);
}
if (!Util.ReadString(stream, ref this.modernDHTMLFile))
{
return(false);
}
if (!Util.ReadString(stream, ref this.coreLibraryFile))
{
return(false);
}
if (!Util.ReadBool16(stream, ref this.instanceScript))
{
return(false);
}
}
return(true);
}

/// <summary>
/// Writes every field unconditionally in the order ReadState takes when build is 106 or higher,
/// with none of the discarded strings. The inner signature is one of the five ReadState accepts.
/// UserData, UserAgent, InsertHandlers and the licence fields are not written. Like ReadState, it
/// stops at the first failed write and reports false.
/// </summary>
private bool WriteState(Stream stream)
{
if (!Util.WriteHeader(stream, 315853902, Util.FormatMajorVersion, Util.FormatMinorVersion))
{
return(false);
}
if (!itemFont.Save(stream))
{
return(false);
}
if (!Util.WriteInt32(stream, (int)this.effect))
{
return(false);
}
if (!Util.WriteInt32(stream, this.zIndex))
{
return(false);
}
if (!Util.WriteInt32(stream, this.maxTextLength))
{
return(false);
}
if (!Util.WriteInt32(stream, this.borderSize))
{
return(false);
}
if (!Util.WriteInt32(stream, this.hideTimer))
{
return(false);
}
if (!Util.WriteString(stream, this.outerHighlightColor))
{
return(false);
}
if (!Util.WriteString(stream, this.outerShadowColor))
{
return(false);
}
if (!Util.WriteString(stream, this.innerHighlightColor))
{
return(false);
}
if (!Util.WriteString(stream, this.innerShadowColor))
{
return(false);
}
if (!Util.WriteString(stream, this.backgroundColor))
{
return(false);
}
if (!Util.WriteString(stream, this.clearPixelImage))
{
return(false);
}
if (!Util.WriteString(stream, this.selectedColor))
{
return(false);
}
if (!Util.WriteString(stream, this.selectedTextColor))
{
return(false);
}
if (!Util.WriteString(stream, this.popupIcon))
{
return(false);
}
if (!Util.WriteString(stream, this.selectedPopupIcon))
{
return(false);
}
// The written group count equals the groups that follow. The item count per group, however, can be
// lower than Items.Count because of the trimming below.
int groupCount = this.groups.Count;
if (!Util.WriteInt32(stream, groupCount))
{
return(false);
}
for (int i = 0; i < groupCount; i++)
{
Group group = this.groups[i];
if (!group.Write(stream))
{
return(false);
}
Items items = group.Items;
int itemCount = items.Count;
// Counts down from the end while the last item is a notice marked by DisableClientSerialization.
// For example, items [A, B, notice, link] with the last two marked give itemCount 2, so only A and
// B are saved. A marked item followed by an unmarked one is still written.
for (; itemCount > 0 && items[itemCount - 1].IsClientSerializationDisabled(); itemCount--)
{
}
if (!Util.WriteInt32(stream, itemCount))
{
return(false);
}
for (int j = 0; j < itemCount; j++)
{
if (!items[j].WriteToStream(stream))
{
return(false);
}
}
}
if (!Util.WriteString(stream, this.backgroundImage))
{
return(false);
}
if (!Util.WriteString(stream, this.disabledTextColor))
{
return(false);
}
if (!Util.WriteBool16(stream, this.hideSelectBoxes))
{
return(false);
}
if (!Util.WriteBool16(stream, this.shadowEnabled))
{
return(false);
}
if (!Util.WriteInt32(stream, this.shadowStrength))
{
return(false);
}
if (!Util.WriteInt32(stream, this.shadowXOffset))
{
return(false);
}
if (!Util.WriteInt32(stream, this.shadowYOffset))
{
return(false);
}
if (!Util.WriteString(stream, this.shadowColor))
{
return(false);
}
if (!Util.WriteString(stream, this.onShow))
{
return(false);
}
if (!Util.WriteString(stream, this.onHide))
{
return(false);
}
if (!Util.WriteString(stream, this.localImagePath))
{
return(false);
}
if (!Util.WriteString(stream, this.serverImagePath))
{
return(false);
}
if (!Util.WriteString(stream, this.localCompilePath))
{
return(false);
}
if (!Util.WriteString(stream, this.serverIncludePath))
{
return(false);
}
if (!Util.WriteString(stream, this.loaderFile))
{
return(false);
}
if (!Util.WriteString(stream, this.snippetsFile))
{
return(false);
}
if (!Util.WriteInt32(stream, (int)this.behaviorFlags))
{
return(false);
}
if (!Util.WriteInt32(stream, this.showTimer))
{
return(false);
}
if (!Util.WriteBool16(stream, this.includeScript))
{
return(false);
}
if (!Util.WriteInt32(stream, (int)this.serverEvents))
{
return(false);
}
if (!Util.WriteBool16(stream, this.overlayIEObjects))
{
return(false);
}
if (!this.buttonFont.Save(stream))
{
return(false);
}
if (!this.menuBar.SaveMenuBarStream(stream))
{
return(false);
}
if (!Util.WriteString(stream, this.generatedPrefix))
{
return(false);
}
if (!Util.WriteBool16(stream, this.hideOnMouseOut))
{
return(false);
}
// The counter is written after the menu bar and prefix, matching where ReadState expects it for
// builds 65 and up.
int counter = this.groups.Counter;
if (!Util.WriteInt32(stream, counter))
{
return(false);
}
if (!Util.WriteBool16(stream, this.scrollEnabled))
{
return(false);
}
if (!Util.WriteString(stream, this.scrollUpEnabledImage))
{
return(false);
}
if (!Util.WriteString(stream, this.scrollUpActiveImage))
{
return(false);
}
if (!Util.WriteString(stream, this.scrollDownEnabledImage))
{
return(false);
}
if (!Util.WriteString(stream, this.scrollDownActiveImage))
{
return(false);
}
if (!Util.WriteString(stream, this.localURLPath))
{
return(false);
}
if (!Util.WriteInt32(stream, (int)this.docType))
{
return(false);
}
if (!Util.WriteString(stream, this.selectedHighlightColor))
{
return(false);
}
if (!Util.WriteString(stream, this.selectedShadowColor))
{
return(false);
}
if (!Util.WriteString(stream, this.selectedBackgroundImage))
{
return(false);
}
if (!Util.WriteInt32(stream, this.accessorKeyCode))
{
return(false);
}
if (!Util.WriteInt32(stream, (int)this.accessorModifier))
{
return(false);
}
if (!Util.WriteString(stream, this.dataSourceID))
{
return(false);
}
if (!Util.WriteString(stream, this.mouseCursor))
{
return(false);
}
if (!Util.WriteInt32(stream, (int)this.popupMode))
{
return(false);
}
if (!Util.WriteString(stream, this.groupSelected))
{
return(false);
}
if (!Util.WriteString(stream, this.name))
{
return(false);
}
if (!Util.WriteString(stream, this.basicHTMLFile))
{
return(false);
}
if (!Util.WriteString(stream, this.modernDHTMLFile))
{
return(false);
}
if (!Util.WriteString(stream, this.coreLibraryFile))
{
return(false);
}
if (!Util.WriteBool16(stream, this.instanceScript))
{
return(false);
}
return(true);
}

/// <summary>
/// Applies one named setting from text, as used by ReadXml. It dispatches on the first character
/// and then compares the whole name, case-sensitively, so an unknown name, a null name or a null
/// value changes nothing. Conversions and setters can throw: Convert.ToInt32 on non-numeric text,
/// Enum.Parse on an unknown name, and property range checks. These exceptions are not caught here.
/// </summary>
private void SetProperty(string propertyName, string propertyValue)
{
if (propertyName == null || propertyValue == null)
{
return;
}
// An empty propertyName makes propertyName[0] throw IndexOutOfRangeException. ReadXml swallows it
// along with any other attribute error.
switch (propertyName[0])
{
default:
return;
case 'A':
if (propertyName == "AccessorKeyCode")
{
// Convert.ToInt32 uses the current culture and throws FormatException or OverflowException on bad
// text; the property setter then applies its own checks, if any.
this.AccessorKeyCode = Convert.ToInt32(propertyValue);
return;
}
if (propertyName == "AccessorModifier")
{
// Enum.Parse is case-sensitive here and also accepts a numeric string. A number outside the enum's
// declared range passes Enum.Parse but is rejected by the AccessorModifier setter.
this.AccessorModifier = (AccessorModifierConstants)Enum.Parse(this.accessorModifier.GetType(), propertyValue);
return;
}
return;
case 'B':
if (propertyName == "BackgroundColor")
{
this.BackgroundColor = propertyValue;
return;
}
if (propertyName == "BackgroundImage")
{
this.BackgroundImage = propertyValue;
return;
}
if (propertyName == "BasicHTMLFile")
{
this.BasicHTMLFile = propertyValue;
return;
}
if (propertyName == "BehaviorFlags")
{
// For BehaviorFlags, Enum.Parse also accepts a comma-separated list of names and ORs them
// together. The BehaviorFlags setter has no range check, so any parsed value is kept.
this.BehaviorFlags = (BehaviorConstants)Enum.Parse(this.behaviorFlags.GetType(), propertyValue);
return;
}
if (propertyName == "BorderSize")
{
this.BorderSize = Convert.ToInt32(propertyValue);
return;
}
return;
case 'C':
if (propertyName == "CoreLibraryFile")
{
this.CoreLibraryFile = propertyValue;
return;
}
return;
case 'D':
if (propertyName == "DataSourceID")
{
// DataSourceID is assigned directly, without going through Util.NormalizeBlank.
this.dataSourceID = propertyValue;
return;
}
if (propertyName == "DisabledTextColor")
{
this.DisabledTextColor = propertyValue;
return;
}
if (propertyName == "DocType")
{
this.DocType = (DocTypeConstants)Enum.Parse(this.docType.GetType(), propertyValue);
return;
}
return;
case 'E':
if (propertyName == "Effect")
{
this.Effect = (EffectConstants)Enum.Parse(this.effect.GetType(), propertyValue);
return;
}
return;
case 'G':
if (propertyName == "GeneratedPrefix")
{
this.GeneratedPrefix = propertyValue;
return;
}
if (propertyName == "GroupSelected")
{
this.GroupSelected = propertyValue;
return;
}
return;
case 'H':
if (propertyName == "HideOnMouseOut")
{
// Convert.ToBoolean accepts only "True" or "False" (ignoring case and surrounding whitespace) and
// throws FormatException on anything else, such as "1".
this.HideOnMouseOut = Convert.ToBoolean(propertyValue);
return;
}
if (propertyName == "HideSelectBoxes")
{
this.HideSelectBoxes = Convert.ToBoolean(propertyValue);
return;
}
if (propertyName == "HideTimer")
{
this.HideTimer = Convert.ToInt32(propertyValue);
return;
}
return;
case 'I':
if (propertyName == "IncludeScript")
{
this.IncludeScript = Convert.ToBoolean(propertyValue);
return;
}
if (propertyName == "InnerHighlightColor")
{
this.InnerHighlightColor = propertyValue;
return;
}
if (propertyName == "InnerShadowColor")
{
this.InnerShadowColor = propertyValue;
return;
}
if (propertyName == "InsertHandlers")
{
this.InsertHandlers = Convert.ToBoolean(propertyValue);
return;
}
if (propertyName == "InstanceScript")
{
this.InstanceScript = Convert.ToBoolean(propertyValue);
return;
}
return;
case 'L':
if (propertyName == "LoaderFile")
{
this.LoaderFile = propertyValue;
return;
}
if (propertyName == "LocalCompilePath")
{
this.LocalCompilePath = propertyValue;
return;
}
if (propertyName == "LocalImagePath")
{
this.LocalImagePath = propertyValue;
return;
}
if (propertyName == "LocalURLPath")
{
this.LocalURLPath = propertyValue;
return;
}
return;
case 'M':
if (propertyName == "MaxTextLength")
{
this.MaxTextLength = Convert.ToInt32(propertyValue);
return;
}
if (propertyName == "ModernDHTMLFile")
{
this.ModernDHTMLFile = propertyValue;
return;
}
if (propertyName == "MouseCursor")
{
this.MouseCursor = propertyValue;
return;
}
return;
case 'N':
if (propertyName == "Name")
{
// The Name setter rejects empty text and text with whitespace, so such an attribute leaves the
// previous name in place after ReadXml swallows the exception.
this.Name = propertyValue;
return;
}
return;
case 'O':
if (propertyName == "OnHide")
{
this.OnHide = propertyValue;
return;
}
if (propertyName == "OnShow")
{
this.OnShow = propertyValue;
return;
}
if (propertyName == "OuterHighlightColor")
{
this.OuterHighlightColor = propertyValue;
return;
}
if (propertyName == "OuterShadowColor")
{
this.OuterShadowColor = propertyValue;
return;
}
if (propertyName == "OverlayIEObjects")
{
this.OverlayIEObjects = Convert.ToBoolean(propertyValue);
return;
}
return;
case 'P':
if (propertyName == "PopupIcon")
{
this.PopupIcon = propertyValue;
return;
}
if (propertyName == "PopupMode")
{
this.PopupMode = (PopupModeConstants)Enum.Parse(this.popupMode.GetType(), propertyValue);
return;
}
return;
case 'S':
if (propertyName == "ScrollDownActiveImage")
{
this.ScrollDownActiveImage = propertyValue;
return;
}
if (propertyName == "ScrollDownEnabledImage")
{
this.ScrollDownEnabledImage = propertyValue;
return;
}
if (propertyName == "ScrollEnabled")
{
this.ScrollEnabled = Convert.ToBoolean(propertyValue);
return;
}
if (propertyName == "ScrollUpActiveImage")
{
this.ScrollUpActiveImage = propertyValue;
return;
}
if (propertyName == "ScrollUpEnabledImage")
{
this.ScrollUpEnabledImage = propertyValue;
return;
}
if (propertyName == "SelectedBackgroundImage")
{
this.SelectedBackgroundImage = propertyValue;
return;
}
if (propertyName == "SelectedColor")
{
this.SelectedColor = propertyValue;
return;
}
if (propertyName == "SelectedHighlightColor")
{
this.SelectedHighlightColor = propertyValue;
return;
}
if (propertyName == "SelectedPopupIcon")
{
this.SelectedPopupIcon = propertyValue;
return;
}
if (propertyName == "SelectedShadowColor")
{
this.SelectedShadowColor = propertyValue;
return;
}
if (propertyName == "SelectedTextColor")
{
this.SelectedTextColor = propertyValue;
return;
}
if (propertyName == "ServerEvents")
{
// Written straight to the field, so no range check applies; any value Enum.Parse accepts,
// including an undeclared number, is stored.
this.serverEvents = (ServerEventsConstants)Enum.Parse(this.serverEvents.GetType(), propertyValue);
return;
}
if (propertyName == "ServerImagePath")
{
this.ServerImagePath = propertyValue;
return;
}
if (propertyName == "ServerIncludePath")
{
this.ServerIncludePath = propertyValue;
return;
}
if (propertyName == "ShadowColor")
{
this.ShadowColor = propertyValue;
return;
}
if (propertyName == "ShadowEnabled")
{
this.ShadowEnabled = Convert.ToBoolean(propertyValue);
return;
}
if (propertyName == "ShadowStrength")
{
this.ShadowStrength = Convert.ToInt32(propertyValue);
return;
}
if (propertyName == "ShadowXOffset")
{
this.ShadowXOffset = Convert.ToInt32(propertyValue);
return;
}
if (propertyName == "ShadowYOffset")
{
this.ShadowYOffset = Convert.ToInt32(propertyValue);
return;
}
if (propertyName == "ShowTimer")
{
this.ShowTimer = Convert.ToInt32(propertyValue);
return;
}
if (propertyName == "SnippetsFile")
{
this.SnippetsFile = propertyValue;
return;
}
return;
case 'Z':
if (propertyName == "ZIndex")
{
// Only ZIndex starts with 'Z'; the return after the if covers any other Z name.
this.ZIndex = Convert.ToInt32(propertyValue);
}
return;
}
}

/// <summary>
/// Adds an Item to parent for each Item start tag until the closing Group tag. Each attribute is
/// applied on its own, so one bad attribute does not stop the others or the rest of the load. An
/// empty element has no children, so item.ReadGroup is skipped for it.
/// </summary>
private bool ReadItems(XmlTextReader reader, Group parent)
{
while (reader.Read())
{
if (reader.IsStartElement("Item"))
{
bool isEmpty = reader.IsEmptyElement;
Item item = parent.Items.Add();
if (item == null)
{
return(false);
}
while (reader.MoveToNextAttribute())
{
try
{
item.SetAttribute(reader.Name, reader.Value);
}
catch
{
}
}
if (!isEmpty && !item.ReadGroup(reader))
{
return(false);
}
}
if (Util.IsEndElement(reader, "Group"))
{
break;
}
}
return(true);
}

/// <summary>
/// Consumes Group elements until the closing WebMenu tag. Each new group is appended to the
/// existing collection, so loading into a populated control adds to it. Attribute errors are
/// swallowed per attribute, as in ReadItems, and an empty Group element has no items to read.
/// </summary>
private bool ReadGroups(XmlTextReader reader)
{
while (reader.Read())
{
if (reader.IsStartElement("Group"))
{
bool isEmpty = reader.IsEmptyElement;
Group group = this.groups.Add();
if (group == null)
{
return(false);
}
while (reader.MoveToNextAttribute())
{
try
{
group.SetAttribute(reader.Name, reader.Value);
}
catch
{
}
}
if (!isEmpty && !this.ReadItems(reader, group))
{
return(false);
}
}
if (Util.IsEndElement(reader, "WebMenu"))
{
break;
}
}
return(true);
}

/// <summary>
/// Scans for the WebMenu element, then routes each attribute by prefix and reads nested groups. The
/// prefix is stripped by a fixed length: "MenuBar-" is 8 characters, "ButtonFont-" 11 and
/// "ItemFont-" 9, so "ItemFont-Size" sends "Size" to the item font. Any failure to apply one
/// attribute is swallowed, so a bad value leaves the current or default setting. Only a false
/// result from the group and item readers makes the load fail.
/// </summary>
private bool ReadXml(XmlTextReader reader)
{
// Held locally and applied after all groups are added. Without a Groups-Counter attribute it stays
// 0, so the counter ends up 0.
int counter = 0;
while (reader.Read())
{
if (reader.IsStartElement("WebMenu"))
{
bool isEmpty = reader.IsEmptyElement;
while (reader.MoveToNextAttribute())
{
try
{
string attributeName = reader.Name;
if (attributeName.StartsWith("MenuBar-"))
{
this.menuBar.ProcessSpecificMenuBarProperty(attributeName.Substring(8), reader.Value);
}
else if (attributeName.StartsWith("ButtonFont-"))
{
this.buttonFont.SetProperty(attributeName.Substring(11), reader.Value);
}
else if (attributeName.StartsWith("ItemFont-"))
{
this.itemFont.SetProperty(attributeName.Substring(9), reader.Value);
}
else if (attributeName == "Groups-Counter")
{
counter = Convert.ToInt32(reader.Value);
}
else
{
this.SetProperty(attributeName, reader.Value);
}
}
catch
{
}
}
// An empty WebMenu element has no groups. The loop ends here, and the counter is still applied
// below.
if (isEmpty)
{
break;
}
if (!this.ReadGroups(reader))
{
return(false);
}
}
if (Util.IsEndElement(reader, "WebMenu"))
{
break;
}
}
// Set last so the value from the file overrides whatever the group Add calls did to the counter.
this.groups.Counter = counter;
return(true);
}

/// <summary>
/// Writes a full XML document: one WebMenu root carrying every setting as an attribute, then Group
/// elements each holding Item elements. Each helper call receives the setting's value, its
/// attribute name and the default value Reset uses; on a false result the method returns at once,
/// leaving elements open. ClearPixelImage and UserAgent are not written, so they do not round-trip
/// through XML, while InsertHandlers, which the binary state omits, is written.
/// </summary>
private bool WriteXml(XmlTextWriter writer)
{
writer.Formatting = Formatting.Indented;
writer.WriteStartDocument();
writer.WriteStartElement("WebMenu");
if (!Util.WriteInt32Attribute(writer, this.accessorKeyCode, "AccessorKeyCode", 0))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.accessorModifier.ToString(), "AccessorModifier", "None"))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.backgroundColor, "BackgroundColor", "#d4d0c8"))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.backgroundImage, "BackgroundImage", ""))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.basicHTMLFile, "BasicHTMLFile", "basic.js"))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.behaviorFlags.ToString(), "BehaviorFlags", "None"))
{
return(false);
}
if (!Util.WriteInt32Attribute(writer, this.borderSize, "BorderSize", 2))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.coreLibraryFile, "CoreLibraryFile", "webmenu.js"))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.dataSourceID, "DataSourceID", ""))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.disabledTextColor, "DisabledTextColor", "#808080"))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.docType.ToString(), "DocType", "HTML5"))
{
return(false);
}
// Enum values are written by name via ToString, which SetProperty later turns back with
// Enum.Parse. A value with no declared name is written as its number, which Enum.Parse also
// accepts.
if (!Util.WriteStringAttribute(writer, this.effect.ToString(), "Effect", "None"))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.generatedPrefix, "GeneratedPrefix", "cswm"))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.groupSelected, "GroupSelected", ""))
{
return(false);
}
if (!Util.WriteBoolAttribute(writer, this.hideOnMouseOut, "HideOnMouseOut", true))
{
return(false);
}
if (!Util.WriteBoolAttribute(writer, this.hideSelectBoxes, "HideSelectBoxes", false))
{
return(false);
}
if (!Util.WriteInt32Attribute(writer, this.hideTimer, "HideTimer", 350))
{
return(false);
}
if (!Util.WriteBoolAttribute(writer, this.includeScript, "IncludeScript", false))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.innerHighlightColor, "InnerHighlightColor", "#ffffff"))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.innerShadowColor, "InnerShadowColor", "#808080"))
{
return(false);
}
if (!Util.WriteBoolAttribute(writer, this.insertHandlers, "InsertHandlers", true))
{
return(false);
}
if (!Util.WriteBoolAttribute(writer, this.instanceScript, "InstanceScript", false))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.loaderFile, "LoaderFile", "loader.js"))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.localCompilePath, "LocalCompilePath", ""))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.localImagePath, "LocalImagePath", ""))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.localURLPath, "LocalURLPath", ""))
{
return(false);
}
if (!Util.WriteInt32Attribute(writer, this.maxTextLength, "MaxTextLength", 0))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.modernDHTMLFile, "ModernDHTMLFile", "modern.js"))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.mouseCursor, "MouseCursor", "default"))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.name, "Name", "WebMenu1"))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.onHide, "OnHide", ""))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.onShow, "OnShow", ""))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.outerHighlightColor, "OuterHighlightColor", "#d4d0c8"))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.outerShadowColor, "OuterShadowColor", "#404040"))
{
return(false);
}
if (!Util.WriteBoolAttribute(writer, this.overlayIEObjects, "OverlayIEObjects", true))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.popupIcon, "PopupIcon", ""))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.PopupMode.ToString(), "PopupMode", "Vertical"))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.scrollDownActiveImage, "ScrollDownActiveImage", ""))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.scrollDownEnabledImage, "ScrollDownEnabledImage", ""))
{
return(false);
}
if (!Util.WriteBoolAttribute(writer, this.scrollEnabled, "ScrollEnabled", false))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.scrollUpActiveImage, "ScrollUpActiveImage", ""))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.scrollUpEnabledImage, "ScrollUpEnabledImage", ""))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.selectedBackgroundImage, "SelectedBackgroundImage", ""))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.selectedColor, "SelectedColor", "#0a246a"))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.selectedHighlightColor, "SelectedHighlightColor", ""))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.selectedPopupIcon, "SelectedPopupIcon", ""))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.selectedShadowColor, "SelectedShadowColor", ""))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.selectedTextColor, "SelectedTextColor", "#ffffff"))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.serverEvents.ToString(), "ServerEvents", "Automatic"))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.serverImagePath, "ServerImagePath", ""))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.serverIncludePath, "ServerIncludePath", ""))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.shadowColor, "ShadowColor", "#000000"))
{
return(false);
}
if (!Util.WriteBoolAttribute(writer, this.shadowEnabled, "ShadowEnabled", false))
{
return(false);
}
if (!Util.WriteInt32Attribute(writer, this.shadowStrength, "ShadowStrength", 6))
{
return(false);
}
if (!Util.WriteInt32Attribute(writer, this.shadowXOffset, "ShadowXOffset", 4))
{
return(false);
}
if (!Util.WriteInt32Attribute(writer, this.shadowYOffset, "ShadowYOffset", 4))
{
return(false);
}
if (!Util.WriteInt32Attribute(writer, this.showTimer, "ShowTimer", 350))
{
return(false);
}
if (!Util.WriteStringAttribute(writer, this.snippetsFile, "SnippetsFile", "snippets.txt"))
{
return(false);
}
if (!Util.WriteInt32Attribute(writer, this.zIndex, "ZIndex", 999))
{
return(false);
}
// The menu bar and fonts add their own attributes to the same root element; ReadXml recognises
// them by the MenuBar-, ButtonFont- and ItemFont- prefixes.
if (!this.menuBar.SaveSpecificMenuBarProperties(writer))
{
return(false);
}
if (!this.buttonFont.WriteAttributes(writer))
{
return(false);
}
if (!this.itemFont.WriteAttributes(writer))
{
return(false);
}
// Written before any child element, because attributes must precede the first Group start tag on
// the root.
int count = this.groups.Counter;
if (!Util.WriteInt32Attribute(writer, count, "Groups-Counter", 0))
{
return(false);
}
{
count = this.groups.Count;
for (int i = 0; i < count; i++)
{
writer.WriteStartElement("Group");
Group group = this.groups[i];
if (!group.WriteAttributes(writer, null))
{
return(false);
}
Items items = group.Items;
int itemCount = items.Count;
// Same trailing trim as WriteState: licence notices appended by ApplyLicenseNotices at the end of
// a group are not saved.
for (; itemCount > 0 && items[itemCount - 1].IsClientSerializationDisabled(); itemCount--)
{
}
for (int j = 0; j < itemCount; j++)
{
writer.WriteStartElement("Item");
// Item.WriteXml receives a null prefix, so nested content keeps plain element names;
// WriteGroupsXml passes a prefix instead.
if (!items[j].WriteXml(writer, null))
{
return(false);
}
writer.WriteEndElement();
}
writer.WriteEndElement();
}
}
writer.WriteEndElement();
writer.WriteEndDocument();
return(true);
}
/// <summary>
/// Adds or replaces menu items with licence notices, based on licensed, licenseState and
/// Util.Edition. It runs before every generation call. The state values used are 0, -1, 30
/// and 60 or above.
/// </summary>
private void ApplyLicenseNotices()
{
// When Edition is 0, a licensed instance is treated as unlicensed with state 60, which takes
// the replacing branch below.
if (this.licensed && Util.Edition == 0)
{
this.licensed = false;
this.licenseState = 60;
}
if (!this.licensed)
{
// The three notice items replace each top-level group's items, so the user's items are gone from
// this object, not just hidden from output. Because the group is emptied first, calling this again
// yields the same three items rather than six. Nested groups are not touched.
if (this.licenseState >= 60)
{
if (Util.Edition == 0)
{
for (int i = 0; i < this.groups.Count; i++)
{
Group group = this.groups[i];
group.Items.Clear();
Item notice = group.Items.Add();
notice.DisableClientSerialization();
// Captions and the link URL are produced at run time by Util.ShiftDecode; the literals are not the
// displayed text.
notice.Caption = Util.ShiftDecode("Uif!fwbmvbujpo!qfsjpe=cs?ibt!foefe-!qmfbtf!wjtju;");
Item link = group.Items.Add();
link.DisableClientSerialization();
link.Caption = Util.ShiftDecode("xxx/dpbmftzt/dpn");
link.URL = Util.ShiftDecode("iuuq;00xxx/dpbmftzt/dpn");
Item stopped = group.Items.Add();
stopped.DisableClientSerialization();
stopped.Caption = Util.ShiftDecode("XfcNfov!ibt!tupqqfe=cs?gvodujpojoh/");
}
}
else
{
// With a non-zero Edition, the state-60 path replaces each group's items with two notice items
// instead of three.
for (int i = 0; i < this.groups.Count; i++)
{
Group group = this.groups[i];
group.Items.Clear();
Item notice = group.Items.Add();
notice.DisableClientSerialization();
notice.Caption = Util.ShiftDecode("Op!Mjdfotf");
Item hint = group.Items.Add();
hint.DisableClientSerialization();
hint.Caption = Util.ShiftDecode("Qmfbtf!tff!zpvs=cs!0?sfhjtusbujpo!f.nbjm/");
}
}
}
else if (this.licenseState >= 30)
{
// State 30 to 59 appends instead of replacing, so the user's items stay and are followed by the
// notices.
for (int i = 0; i < this.groups.Count; i++)
{
// Appends only when the group is empty or its last item is not already a notice. For example, a
// first call on [A, B] gives [A, B, notice, link]; a second call sees that the last item is marked
// and adds nothing, so repeated generation calls do not stack notices.
if (this.groups[i].Items.Count == 0 || !this.groups[i].Items[this.groups[i].Items.Count - 1].IsClientSerializationDisabled())
{
if (Util.Edition == 0)
{
Group group = this.groups[i];
Item notice = group.Items.Add();
notice.DisableClientSerialization();
notice.Caption = Util.ShiftDecode("Fwbmvbujpo!Wfstjpo");
Item link = group.Items.Add();
link.DisableClientSerialization();
link.Caption = Util.ShiftDecode("xxx/dpbmftzt/dpn");
link.URL = Util.ShiftDecode("iuuq;00xxx/dpbmftzt/dpn");
}
else
{
Group group = this.groups[i];
Item notice = group.Items.Add();
notice.DisableClientSerialization();
notice.Caption = Util.ShiftDecode("Op!Mjdfotf");
Item hint = group.Items.Add();
hint.DisableClientSerialization();
hint.Caption = Util.ShiftDecode("Qmfbtf!tff!zpvs=cs!0?sfhjtusbujpo!f.nbjm/");
}
}
}
}
else if (this.licenseState == -1)
{
// State -1 appends the same notices without checking Edition.
for (int i = 0; i < this.groups.Count; i++)
{
if (this.groups[i].Items.Count == 0 || !this.groups[i].Items[this.groups[i].Items.Count - 1].IsClientSerializationDisabled())
{
Group group = this.groups[i];
Item notice = group.Items.Add();
notice.DisableClientSerialization();
notice.Caption = Util.ShiftDecode("Fwbmvbujpo!Wfstjpo");
Item link = group.Items.Add();
link.DisableClientSerialization();
link.Caption = Util.ShiftDecode("xxx/dpbmftzt/dpn");
link.URL = Util.ShiftDecode("iuuq;00xxx/dpbmftzt/dpn");
}
}
}
}
}
/// <summary>
/// Sets brandingHidden when UserData is a string equal to a marker decoded by Util.ShiftDecode. It
/// can only turn the flag on; a later non-matching UserData leaves it set.
/// </summary>
private void CheckBranding()
{
if (this.userData is string)
{
string marker = Util.ShiftDecode("IjefCsboejoh");
if (this.userData.ToString() == marker)
{
this.brandingHidden = true;
}
}
}

/// <summary>
/// Depth-first search over standard-style items. The index is compared before position advances.
/// Items marked as notices never match and do not advance the position, so the index counts only
/// the user's own items. position is shared across the recursion and across top-level groups.
/// </summary>
private bool FindItemAt(int index, Group group, ref Item found, ref int position)
{
for (int count = group.Items.Count, i = 0; i < count; i++)
{
Item item = group.Items[i];
// Only Normal-style items count, and the child groups of other styles are not searched. For
// example, with [A, B(child [C]), D] all Normal, index 2 gives A at position 0, B at 1, then
// descends into B's group and returns C at 2; D would be position 3.
if (item.Style == StyleConstants.Normal)
{
if (index == position && !item.IsClientSerializationDisabled())
{
found = item;
return(true);
}
if (!item.IsClientSerializationDisabled())
{
position = position + 1;
}
Group child = item.Group;
if (child != null && this.FindItemAt(index, child, ref found, ref position))
{
return(true);
}
}
}
return(false);
}

/// <summary>
/// Walks the top-level groups in order, sharing one position counter, and stops at the first match.
/// found is left as it was when no item matches, so callers must set it beforehand to detect a
/// miss.
/// </summary>
private void GetItemAt(int index, ref Item found)
{
int count = this.groups.Count;
int position = 0;
for (int i = 0; i < count; i++)
{
if (this.FindItemAt(index, this.groups[i], ref found, ref position))
{
return;
}
}
}

/// <summary>
/// Leaves type as the caller passed it when UserAgent is null or empty. Otherwise it always
/// overwrites type, so the requested type matters only without a user agent. Index msie+5 is the
/// first character after "MSIE ", so "MSIE 8.0" reads '8'. Each length check keeps the indexed
/// characters inside the string.
/// </summary>
private void DetectBrowser(ref GenerateConstants type)
{
if (Util.IsNullOrEmpty(this.userAgent))
{
return;
}
int msie = this.userAgent.IndexOf("MSIE");
int gecko = this.userAgent.IndexOf("Gecko");
int presto = this.userAgent.IndexOf("Presto");
if (msie != -1 && this.userAgent.Length - msie > 5 && this.userAgent[msie + 5] == '7')
{
type = GenerateConstants.ModernDHTML;
return;
}
if (msie != -1 && this.userAgent.Length - msie > 5 && this.userAgent[msie + 5] == '8')
{
type = GenerateConstants.ModernDHTML;
return;
}
if (msie != -1 && this.userAgent.Length - msie > 5 && this.userAgent[msie + 5] == '9')
{
type = GenerateConstants.ModernDHTML;
return;
}
// Needs two characters after "MSIE ", hence the length test against 6. "MSIE 10.0" matches; "MSIE
// 5.5" or "MSIE 6.0" fall through to the Gecko and Presto test and, failing it, to BasicHTML.
if (msie != -1 && this.userAgent.Length - msie > 6 && this.userAgent[msie + 5] == '1' && this.userAgent[msie + 6] == '0')
{
type = GenerateConstants.ModernDHTML;
return;
}
if (gecko != -1 || presto != -1)
{
type = GenerateConstants.ModernDHTML;
return;
}
// Anything that matches none of the tests, including a user agent with no known marker, gets the
// basic output.
type = GenerateConstants.BasicHTML;
}

/// <summary>
/// Produces script that writes the menu with document.write: a first statement emits the style
/// block, then the library script unless instanceOnly is set, then a second statement emits the
/// menu markup. Escaping is switched on only while CSS and menu markup are rendered, because they
/// become the contents of JavaScript string literals. The library script is raw code and must stay
/// unescaped, so every SetEscaped(true) is paired with SetEscaped(false) before plain text is
/// written.
/// </summary>
private void WriteScript(GenerateConstants type, bool instanceOnly, CodeWriter writer)
{
writer.Write("document.write(\"<style type=\\\"text/css\\\">");
writer.SetEscaped(true);
MenuRenderer.RenderStyles(this, writer);
writer.SetEscaped(false);
writer.Write("</style>\");\r\n");
if (!instanceOnly)
{
MenuRenderer.RenderScript(this, type, writer);
}
writer.Write("\r\ndocument.write(\"");
writer.SetEscaped(true);
MenuRenderer.RenderMenu(this, type, writer);
writer.SetEscaped(false);
writer.Write("\");\r\n");
}

/// <summary>
/// Chooses the page output for RenderControl. InstanceScript wins over IncludeScript; with neither
/// set, a style block and the menu markup are written directly with no script. The type starts as
/// BasicHTML and is changed only by DetectBrowser.
/// </summary>
private void RenderCode(CodeWriter writer)
{
GenerateConstants type = GenerateConstants.BasicHTML;
this.DetectBrowser(ref type);
this.ApplyLicenseNotices();
if (this.instanceScript)
{
this.WriteScript(type, true, writer);
return;
}
if (this.includeScript)
{
this.WriteScript(type, false, writer);
return;
}
writer.Write("\r\n<style type=\"text/css\">");
MenuRenderer.RenderStyles(this, writer);
writer.Write("</style>");
MenuRenderer.RenderMenu(this, type, writer);
}

/// <summary>
/// Depth-first search that tests the group itself before descending through each item's child
/// group, so with duplicate IDs the first one in pre-order wins. The comparison is ordinal and
/// case-sensitive.
/// </summary>
private Group FindGroupIn(Group parent, string identifier)
{
if (parent == null || identifier == null)
{
return(null);
}
string id = parent.ID;
if (id != null && id == identifier)
{
return(parent);
}
Items items = parent.Items;
for (int count = items.Count, i = 0; i < count; i++)
{
Group child = items[i].Group;
if (child != null)
{
Group found = this.FindGroupIn(child, identifier);
if (found != null)
{
return(found);
}
}
}
return(null);
}

/// <summary>
/// Returns the first item, in depth-first order, whose ID equals identifier. An item is tested
/// before its own child group is searched.
/// </summary>
private Item FindItemIn(Group parent, string identifier)
{
if (parent == null || identifier == null)
{
return(null);
}
Items items = parent.Items;
for (int count = items.Count, i = 0; i < count; i++)
{
Item item = items[i];
string id = item.ID;
if (id != null && id == identifier)
{
return(item);
}
Group child = item.Group;
if (child != null)
{
Item found = this.FindItemIn(child, identifier);
if (found != null)
{
return(found);
}
}
}
return(null);
}

/// <summary>
/// Finds the group whose Items contains target, comparing by reference rather than by ID, so a
/// different item with equal properties does not match.
/// </summary>
private Group FindParentGroup(Group parent, Item target)
{
if (parent == null || target == null)
{
return(null);
}
Items items = parent.Items;
for (int count = items.Count, i = 0; i < count; i++)
{
Item item = items[i];
if (ReferenceEquals(item, target))
{
return(parent);
}
Group child = item.Group;
if (child != null)
{
Group found = this.FindParentGroup(child, target);
if (found != null)
{
return(found);
}
}
}
return(null);
}

/// <summary>
/// Finds the item whose child group is target, by reference. A match on a direct child is returned
/// before that child's own subtree is searched.
/// </summary>
private Item FindParentItem(Group parent, Group target)
{
if (parent == null || target == null)
{
return(null);
}
Items items = parent.Items;
for (int count = items.Count, i = 0; i < count; i++)
{
Item item = items[i];
Group child = item.Group;
if (child != null)
{
if (ReferenceEquals(child, target))
{
return(item);
}
Item found = this.FindParentItem(child, target);
if (found != null)
{
return(found);
}
}
}
return(null);
}
[Browsable(false)]
[Description("Returns about information for the webmenu control.")]
public virtual string About
{
get
{
string status;
// Licensed wins. Otherwise states 0 and -1 are tested before Edition, so an unlicensed instance at
// state 30 or 60 reports text that depends on Util.Edition. All status strings come from
// Util.ShiftDecode.
if (!this.licensed)
{
if (this.licenseState == 0)
{
status = Util.ShiftDecode("Fwbmvbujpo");
}
else if (this.licenseState == -1)
{
status = Util.ShiftDecode("Usjbm");
}
else if (Util.Edition == 0)
{
status = Util.ShiftDecode("Fwbmvbujpo");
}
else
{
status = Util.ShiftDecode("Op!Mjdfotf");
}
}
else
{
status = Util.ShiftDecode("Mjdfotfe");
}
string platform = "Core MVC 7.0";
string bits = "32";
// IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, so the text reports the bitness of
// the running process.
if (IntPtr.Size == 8)
{
bits = "64";
}
return(string.Format("Norsarex WebMenu for {0}\r\nVersion {1}.{2} - Build {3} ({4})\r\nDesigned for ASP.NET {5} ({6}-bit)\r\nCopyright (c) 2000-2024 Norsarex, Inc.", "ASP.NET Core MVC", 7, 0, 130, status, platform, bits));
}
}
[Browsable(false)]
[Description("Returns/sets the user data of the webmenu control.")]
public virtual object UserData
{
get
{
return(this.userData);
}
set
{
// CheckLicense runs before CheckBranding on each assignment. Since CheckLicense returns at once
// when already licensed, a later UserData value can grant a licence but never revoke one.
this.userData = value;
this.CheckLicense();
this.CheckBranding();
}
}
[Browsable(false)]
[Description("Returns the groups collection object.")]
public virtual Groups Groups
{
get
{
return(this.groups);
}
}
[Category("Objects")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[Description("Returns the item font object.")]
public virtual ItemFont ItemFont
{
get
{
return(this.itemFont);
}
}
[Category("Behavior")]
[DefaultValue(true)]
[Description("Returns/sets whether a mouse out hides the webmenu control.")]
public virtual bool HideOnMouseOut
{
get
{
return(this.hideOnMouseOut);
}
set
{
this.hideOnMouseOut = value;
}
}
[Category("Behavior")]
[DefaultValue(EffectConstants.None)]
[Description("Returns/sets the display effect for the webmenu control.")]
public virtual EffectConstants Effect
{
get
{
return(this.effect);
}
set
{
// The range check relies on the enum's declared order, with None first and DiagonalWipe last.
if (value < EffectConstants.None || value > EffectConstants.DiagonalWipe)
{
throw new Exception("Invalid property value");
}
this.effect = value;
}
}
[Category("Layout")]
[DefaultValue(999)]
[Description("Returns/sets the z-index position of the webmenu control.")]
public virtual int ZIndex
{
get
{
return(this.zIndex);
}
set
{
this.zIndex = value;
}
}
[Category("Appearance")]
[DefaultValue(0)]
[Description("Returns/sets the maximum text length for the item captions.")]
public virtual int MaxTextLength
{
get
{
return(this.maxTextLength);
}
set
{
// Zero is allowed and is the default; only negative lengths are rejected.
if (value < 0)
{
throw new Exception("Invalid property value");
}
this.maxTextLength = value;
}
}
[Category("Layout")]
[DefaultValue(2)]
[Description("Returns/sets the border size for the webmenu control.")]
public virtual int BorderSize
{
get
{
return(this.borderSize);
}
set
{
// Only 0, 1 and 2 are accepted, matching the default of 2.
if (value < 0 || value > 2)
{
throw new Exception("Invalid property value");
}
this.borderSize = value;
}
}
[Category("Behavior")]
[DefaultValue(350)]
[Description("Returns/sets the hide timer for the webmenu control.")]
public virtual int HideTimer
{
get
{
return(this.hideTimer);
}
set
{
this.hideTimer = value;
}
}
[Category("Appearance")]
[DefaultValue("#d4d0c8")]
[Description("Returns/sets the outer highlight color of the webmenu control.")]
public virtual string OuterHighlightColor
{
get
{
return(this.outerHighlightColor);
}
set
{
// String appearance and path setters store Util.NormalizeBlank(value) rather than value itself, so
// the getter may return something different from what was assigned.
this.outerHighlightColor = Util.NormalizeBlank(value);
}
}
[Category("Appearance")]
[DefaultValue("#404040")]
[Description("Returns/sets the outer shadow color of the webmenu control.")]
public virtual string OuterShadowColor
{
get
{
return(this.outerShadowColor);
}
set
{
this.outerShadowColor = Util.NormalizeBlank(value);
}
}
[Category("Appearance")]
[DefaultValue("#ffffff")]
[Description("Returns/sets the inner highlight color of the webmenu control.")]
public virtual string InnerHighlightColor
{
get
{
return(this.innerHighlightColor);
}
set
{
this.innerHighlightColor = Util.NormalizeBlank(value);
}
}
[Category("Appearance")]
[DefaultValue("#808080")]
[Description("Returns/sets the inner shadow color of the webmenu control.")]
public virtual string InnerShadowColor
{
get
{
return(this.innerShadowColor);
}
set
{
this.innerShadowColor = Util.NormalizeBlank(value);
}
}
[Category("Appearance")]
[DefaultValue("#d4d0c8")]
[Description("Returns/sets the background color of the webmenu control.")]
public virtual string BackgroundColor
{
get
{
return(this.backgroundColor);
}
set
{
this.backgroundColor = Util.NormalizeBlank(value);
}
}
/// <summary>
/// Hidden from designers and absent from WriteXml and SetProperty; it round-trips only through the
/// binary state.
/// </summary>
[Browsable(false)]
[EditorBrowsable(EditorBrowsableState.Never)]
public virtual string ClearPixelImage
{
get
{
return(this.clearPixelImage);
}
set
{
this.clearPixelImage = Util.NormalizeBlank(value);
}
}
[Category("Appearance")]
[DefaultValue("#0a246a")]
[Description("Returns/sets the selected color of the webmenu control.")]
public virtual string SelectedColor
{
get
{
return(this.selectedColor);
}
set
{
this.selectedColor = Util.NormalizeBlank(value);
}
}
[Category("Appearance")]
[DefaultValue("#ffffff")]
[Description("Returns/sets the selected text color of the webmenu control.")]
public virtual string SelectedTextColor
{
get
{
return(this.selectedTextColor);
}
set
{
this.selectedTextColor = Util.NormalizeBlank(value);
}
}
[Category("Appearance")]
[DefaultValue("")]
[Description("Returns/sets the popup icon for the webmenu control.")]
public virtual string PopupIcon
{
get
{
return(this.popupIcon);
}
set
{
this.popupIcon = Util.NormalizeBlank(value);
}
}
[Category("Appearance")]
[DefaultValue("")]
[Description("Returns/sets the selected popup icon for the webmenu control.")]
public virtual string SelectedPopupIcon
{
get
{
return(this.selectedPopupIcon);
}
set
{
this.selectedPopupIcon = Util.NormalizeBlank(value);
}
}

[Description("Generates webmenu source code.")]
public virtual string GenerateWebMenu(GenerateConstants type)
{
// Notices are applied before the type is validated, so an invalid type still changes the groups
// before the exception is thrown.
this.ApplyLicenseNotices();
if (type < GenerateConstants.BasicHTML || type > GenerateConstants.ModernDHTML)
{
throw new Exception("Invalid parameter value");
}
// A non-empty UserAgent replaces the validated type here, so the caller's choice is final only
// when no user agent is set.
this.DetectBrowser(ref type);
CodeWriter writer = new CodeWriter(null, this.generatedPrefix);
MenuRenderer.RenderMenu(this, type, writer);
return(writer.GetOutput());
}

[Description("Generates style sheet source code.")]
public virtual string GenerateStyleSheet()
{
// Style output does not depend on browser type, so DetectBrowser is not called.
this.ApplyLicenseNotices();
CodeWriter writer = new CodeWriter(null, this.generatedPrefix);
MenuRenderer.RenderStyles(this, writer);
return(writer.GetOutput());
}

[Description("Generates java script source code.")]
public virtual string GenerateJavaScript(GenerateConstants type)
{
this.ApplyLicenseNotices();
if (type < GenerateConstants.BasicHTML || type > GenerateConstants.ModernDHTML)
{
throw new Exception("Invalid parameter value");
}
this.DetectBrowser(ref type);
CodeWriter writer = new CodeWriter(null, this.generatedPrefix);
MenuRenderer.RenderScript(this, type, writer);
return(writer.GetOutput());
}

[Description("Generates on-resize event source code.")]
public virtual string GenerateOnResizeEvent()
{
this.ApplyLicenseNotices();
// Returns the renderer's string directly, without a CodeWriter or the generated prefix argument
// the other methods pass.
return(MenuRenderer.GetRefreshScript(this));
}

[Description("Loads the webmenu state from the specified file.")]
public virtual void LoadState(string file)
{
using (FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
{
// Two signatures are involved: this outer 32-bit value, then the inner header that ReadState reads
// and checks. A file that fails either check raises the same I/O exception.
int signature = 0;
bool success = Util.ReadInt32(fileStream, ref signature);
if (success && signature == 878350050)
{
// FileShare.ReadWrite lets other handles read and write the file while it is being loaded.
success = this.ReadState(fileStream);
}
else
{
success = false;
}
if (!success)
{
// When ReadState fails partway, the fields it already assigned stay changed even though an
// exception is thrown.
throw new Exception("File I/O error occurred");
}
}
}

[Description("Loads the webmenu state from the specified stream.")]
public virtual void LoadState(Stream stream)
{
// The caller's stream is neither rewound nor closed; reading starts at its current position and
// leaves it after the last field read.
int signature = 0;
bool success = Util.ReadInt32(stream, ref signature);
if (success && signature == 878350050)
{
success = this.ReadState(stream);
}
else
{
success = false;
}
if (!success)
{
throw new Exception("Stream I/O error occurred");
}
}

[Description("Saves the webmenu state to the specified file.")]
public virtual void SaveState(string file)
{
// FileMode.Create truncates an existing file first, so a failed save leaves a partial file rather
// than the old content.
using (FileStream fileStream = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
{
uint signature = 878350050;
// 878350050 is below int.MaxValue, so the cast to int keeps the value; LoadState compares the same
// number.
bool success = Util.WriteInt32(fileStream, (int)signature);
if (success)
{
success = this.WriteState(fileStream);
}
if (!success)
{
throw new Exception("File I/O error occurred");
}
}
}

[Description("Saves the webmenu state to the specified stream.")]
public virtual void SaveState(Stream stream)
{
uint signature = 878350050;
// The caller's stream is written from its current position and is not flushed or closed here.
bool success = Util.WriteInt32(stream, (int)signature);
if (success)
{
success = this.WriteState(stream);
}
if (!success)
{
throw new Exception("Stream I/O error occurred");
}
}
/// <summary>
/// Restores every setting to its default and creates new groups, fonts and menu bar objects. The
/// licence fields and brandingHidden are not touched, and UserData becomes null without
/// CheckLicense running again.
/// </summary>
[Description("Resets the webmenu control to the default state.")]
public virtual void Reset()
{
this.userData = null;
this.groups = new Groups();
this.itemFont = new ItemFont();
this.hideOnMouseOut = true;
this.effect = EffectConstants.None;
this.zIndex = 999;
this.maxTextLength = 0;
this.borderSize = 2;
this.hideTimer = 350;
this.outerHighlightColor = "#d4d0c8";
this.outerShadowColor = "#404040";
this.innerHighlightColor = "#ffffff";
this.innerShadowColor = "#808080";
this.backgroundColor = "#d4d0c8";
this.clearPixelImage = null;
this.selectedColor = "#0a246a";
this.selectedTextColor = "#ffffff";
this.popupIcon = null;
this.selectedPopupIcon = null;
this.userAgent = null;
this.backgroundImage = null;
this.disabledTextColor = "#808080";
this.hideSelectBoxes = false;
this.shadowEnabled = false;
this.shadowStrength = 6;
this.shadowXOffset = 4;
this.shadowYOffset = 4;
this.shadowColor = "#000000";
this.onShow = null;
this.onHide = null;
this.behaviorFlags = BehaviorConstants.None;
this.showTimer = 350;
this.overlayIEObjects = true;
this.buttonFont = new ButtonFont();
this.menuBar = new MenuBar();
this.generatedPrefix = "cswm";
this.scrollEnabled = false;
this.scrollUpEnabledImage = null;
this.scrollUpActiveImage = null;
this.scrollDownEnabledImage = null;
this.scrollDownActiveImage = null;
// Reset defaults DocType to HTML5, while ReadState assigns None to streams older than build 78.
this.docType = DocTypeConstants.HTML5;
this.selectedHighlightColor = null;
this.selectedShadowColor = null;
this.selectedBackgroundImage = null;
this.accessorKeyCode = 0;
this.accessorModifier = AccessorModifierConstants.None;
this.insertHandlers = true;
this.mouseCursor = "default";
this.popupMode = PopupModeConstants.Vertical;
this.groupSelected = "";
this.name = "WebMenu1";
this.includeScript = false;
this.instanceScript = false;
this.serverEvents = ServerEventsConstants.Automatic;
this.dataSourceID = "";
this.localImagePath = null;
this.serverImagePath = null;
this.localURLPath = null;
this.localCompilePath = null;
this.serverIncludePath = null;
this.loaderFile = "loader.js";
this.snippetsFile = "snippets.txt";
this.basicHTMLFile = "basic.js";
this.modernDHTMLFile = "modern.js";
this.coreLibraryFile = "webmenu.js";
}

[Description("Loads the webmenu xml from the specified file.")]
public virtual void LoadXml(string file)
{
XmlTextReader reader = new XmlTextReader(file);
// A null XmlResolver stops the reader from resolving external resources such as DTDs or external
// entities.
reader.XmlResolver = null;
bool success;
try
{
// The reader is closed whether ReadXml returns or throws; an XmlException from malformed input
// propagates after the close.
success = this.ReadXml(reader);
}
finally
{
reader.Close();
}
if (!success)
{
throw new Exception("File I/O error occurred");
}
}

[Description("Loads the webmenu xml from the specified reader.")]
public virtual void LoadXml(XmlTextReader reader)
{
// The caller keeps ownership of the reader and must close it; reading begins wherever the reader
// currently is.
if (!this.ReadXml(reader))
{
throw new Exception("XmlTextReader I/O error occurred");
}
}

[Description("Saves the webmenu xml to the specified file.")]
public virtual void SaveXml(string file)
{
// A null encoding makes XmlTextWriter write UTF-8.
XmlTextWriter writer = new XmlTextWriter(file, null);
bool success = this.WriteXml(writer);
writer.Close();
if (!success)
{
throw new Exception("File I/O error occurred");
}
}

[Description("Saves the webmenu xml to the specified writer.")]
public virtual void SaveXml(XmlTextWriter writer)
{
// The caller's writer is not closed, so the caller must flush or close it to complete the output.
if (!this.WriteXml(writer))
{
throw new Exception("XmlTextWriter I/O error occurred");
}
}
[Browsable(false)]
[Description("Returns/sets the user agent for the webmenu control.")]
public virtual string UserAgent
{
get
{
return(this.userAgent);
}
set
{
// Drives DetectBrowser for every Generate method and RenderControl.
this.userAgent = Util.NormalizeBlank(value);
}
}
[Category("Appearance")]
[DefaultValue("")]
[Description("Returns/sets the background image for the webmenu control.")]
public virtual string BackgroundImage
{
get
{
return(this.backgroundImage);
}
set
{
this.backgroundImage = Util.NormalizeBlank(value);
}
}
[Category("Appearance")]
[DefaultValue("#808080")]
[Description("Returns/sets the disabled text color of the webmenu control.")]
public virtual string DisabledTextColor
{
get
{
return(this.disabledTextColor);
}
set
{
this.disabledTextColor = Util.NormalizeBlank(value);
}
}
[Browsable(false)]
[EditorBrowsable(EditorBrowsableState.Never)]
public virtual bool HideSelectBoxes
{
get
{
return(this.hideSelectBoxes);
}
set
{
this.hideSelectBoxes = value;
}
}
[Category("Appearance")]
[DefaultValue(false)]
[Description("Returns/sets the enabled state of the shadow effect.")]
public virtual bool ShadowEnabled
{
get
{
return(this.shadowEnabled);
}
set
{
this.shadowEnabled = value;
}
}
[Category("Appearance")]
[DefaultValue(6)]
[Description("Returns/sets the shadow strength for the webmenu control.")]
public virtual int ShadowStrength
{
get
{
return(this.shadowStrength);
}
set
{
// Accepts 1 to 100 inclusive; 0 is rejected even though ReadState could load it from a stream.
if (value < 1 || value > 100)
{
throw new Exception("Invalid property value");
}
this.shadowStrength = value;
}
}
[Category("Appearance")]
[DefaultValue(4)]
[Description("Returns/sets the shadow x-offset for the webmenu control.")]
public virtual int ShadowXOffset
{
get
{
return(this.shadowXOffset);
}
set
{
this.shadowXOffset = value;
}
}
[Category("Appearance")]
[DefaultValue(4)]
[Description("Returns/sets the shadow y-offset for the webmenu control.")]
public virtual int ShadowYOffset
{
get
{
return(this.shadowYOffset);
}
set
{
this.shadowYOffset = value;
}
}
[Category("Appearance")]
[DefaultValue("#000000")]
[Description("Returns/sets the shadow color of the webmenu control.")]
public virtual string ShadowColor
{
get
{
return(this.shadowColor);
}
set
{
this.shadowColor = Util.NormalizeBlank(value);
}
}
[Category("Browser")]
[DefaultValue("")]
[Description("Returns/sets the on-show action for the webmenu control.")]
public virtual string OnShow
{
get
{
return(this.onShow);
}
set
{
this.onShow = Util.NormalizeBlank(value);
}
}
[Category("Browser")]
[DefaultValue("")]
[Description("Returns/sets the on-hide action for the webmenu control.")]
public virtual string OnHide
{
get
{
return(this.onHide);
}
set
{
this.onHide = Util.NormalizeBlank(value);
}
}

[Description("Generates include script source code.")]
public virtual string GenerateIncludeScript(GenerateConstants type)
{
this.ApplyLicenseNotices();
if (type < GenerateConstants.BasicHTML || type > GenerateConstants.ModernDHTML)
{
throw new Exception("Invalid parameter value");
}
this.DetectBrowser(ref type);
CodeWriter writer = new CodeWriter(null, this.generatedPrefix);
// Full script: the library script is included between the style and menu statements.
this.WriteScript(type, false, writer);
return(writer.GetOutput());
}
[Browsable(false)]
[Description("Returns the detected web browser.")]
public virtual GenerateConstants DetectedBrowser
{
get
{
// Starts as -1 so that, with no user agent, DetectBrowser leaves it unchanged and the getter
// returns -1 rather than a real type. IsDesignMode always returns false, so the detection branch
// is always taken.
GenerateConstants detected = (GenerateConstants) (-1);
if (this.IsDesignMode())
{
detected = GenerateConstants.ModernDHTML;
}
else
{
this.DetectBrowser(ref detected);
}
return(detected);
}
}
[Browsable(false)]
[EditorBrowsable(EditorBrowsableState.Never)]
public virtual BehaviorConstants BehaviorFlags
{
get
{
return(this.behaviorFlags);
}
set
{
this.behaviorFlags = value;
}
}
[Category("Behavior")]
[DefaultValue(350)]
[Description("Returns/sets the show timer for the webmenu control.")]
public virtual int ShowTimer
{
get
{
return(this.showTimer);
}
set
{
this.showTimer = value;
}
}
[Browsable(false)]
[EditorBrowsable(EditorBrowsableState.Never)]
public virtual bool OverlayIEObjects
{
get
{
return(this.overlayIEObjects);
}
set
{
this.overlayIEObjects = value;
}
}
[Category("Objects")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[Description("Returns the button font object.")]
public virtual ButtonFont ButtonFont
{
get
{
return(this.buttonFont);
}
}
[Category("Objects")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[Description("Returns the menubar object.")]
public virtual MenuBar MenuBar
{
get
{
return(this.menuBar);
}
}

[Description("Generates on-load event source code.")]
public virtual string GenerateOnLoadEvent()
{
this.ApplyLicenseNotices();
return(MenuRenderer.GetMenuBarInitScript(this));
}
[Category("Behavior")]
[DefaultValue("cswm")]
[Description("Returns/sets the generated prefix for the webmenu source code.")]
public virtual string GeneratedPrefix
{
get
{
return(this.generatedPrefix);
}
set
{
// A null value throws NullReferenceException at value.Length. Empty text or any whitespace
// character, for example "cs wm", throws the property exception and leaves the old prefix.
if (value.Length == 0)
{
throw new Exception("Invalid property value");
}
for (int i = 0; i < value.Length; i++)
{
if (char.IsWhiteSpace(value[i]))
{
throw new Exception("Invalid property value");
}
}
this.generatedPrefix = Util.NormalizeBlank(value);
}
}

[Description("Finds the group object with the specified identifier.")]
public virtual Group FindGroup(string identifier)
{
if (identifier == null)
{
throw new Exception("Identifier is null");
}
// Searches the top-level groups in order and returns the first match; unlike the private helpers
// it throws when nothing is found instead of returning null.
for (int count = this.groups.Count, i = 0; i < count; i++)
{
Group group = this.groups[i];
Group found = this.FindGroupIn(group, identifier);
if (found != null)
{
return(found);
}
}
throw new Exception("Group not found");
}
[Category("Appearance")]
[DefaultValue(false)]
[Description("Returns/sets whether the webmenu control supports scrolling.")]
public virtual bool ScrollEnabled
{
get
{
return(this.scrollEnabled);
}
set
{
this.scrollEnabled = value;
}
}
[Category("Appearance")]
[DefaultValue("")]
[Description("Returns/sets the scroll up enabled image for the webmenu control.")]
public virtual string ScrollUpEnabledImage
{
get
{
return(this.scrollUpEnabledImage);
}
set
{
this.scrollUpEnabledImage = Util.NormalizeBlank(value);
}
}
[Category("Appearance")]
[DefaultValue("")]
[Description("Returns/sets the scroll up active image for the webmenu control.")]
public virtual string ScrollUpActiveImage
{
get
{
return(this.scrollUpActiveImage);
}
set
{
this.scrollUpActiveImage = Util.NormalizeBlank(value);
}
}
[Category("Appearance")]
[DefaultValue("")]
[Description("Returns/sets the scroll down enabled image for the webmenu control.")]
public virtual string ScrollDownEnabledImage
{
get
{
return(this.scrollDownEnabledImage);
}
set
{
this.scrollDownEnabledImage = Util.NormalizeBlank(value);
}
}
[Category("Appearance")]
[DefaultValue("")]
[Description("Returns/sets the scroll down active image for the webmenu control.")]
public virtual string ScrollDownActiveImage
{
get
{
return(this.scrollDownActiveImage);
}
set
{
this.scrollDownActiveImage = Util.NormalizeBlank(value);
}
}

[Description("Finds the item object with the specified identifier.")]
public virtual Item FindItem(string identifier)
{
if (identifier == null)
{
throw new Exception("Identifier is null");
}
// Throws when no item matches. FindItemIn returns null, so the loop continues to the next
// top-level group until one finds it.
for (int count = this.groups.Count, i = 0; i < count; i++)
{
Group group = this.groups[i];
Item found = this.FindItemIn(group, identifier);
if (found != null)
{
return(found);
}
}
throw new Exception("Item not found");
}
[Browsable(false)]
[EditorBrowsable(EditorBrowsableState.Never)]
public virtual DocTypeConstants DocType
{
get
{
return(this.docType);
}
set
{
// The range check relies on the enum's declared order, with None first and HTML5 last.
if (value < DocTypeConstants.None || value > DocTypeConstants.HTML5)
{
throw new Exception("Invalid property value");
}
this.docType = value;
}
}
[Category("Appearance")]
[DefaultValue("")]
[Description("Returns/sets the selected highlight color of the webmenu control.")]
public virtual string SelectedHighlightColor
{
get
{
return(this.selectedHighlightColor);
}
set
{
this.selectedHighlightColor = Util.NormalizeBlank(value);
}
}
[Category("Appearance")]
[DefaultValue("")]
[Description("Returns/sets the selected shadow color of the webmenu control.")]
public virtual string SelectedShadowColor
{
get
{
return(this.selectedShadowColor);
}
set
{
this.selectedShadowColor = Util.NormalizeBlank(value);
}
}
[Category("Appearance")]
[DefaultValue("")]
[Description("Returns/sets the selected background image for the webmenu control.")]
public virtual string SelectedBackgroundImage
{
get
{
return(this.selectedBackgroundImage);
}
set
{
this.selectedBackgroundImage = Util.NormalizeBlank(value);
}
}
[Category("Behavior")]
[DefaultValue(0)]
[Description("Returns/sets the accessor key code for the webmenu control.")]
public virtual int AccessorKeyCode
{
get
{
return(this.accessorKeyCode);
}
set
{
this.accessorKeyCode = value;
}
}
[Category("Behavior")]
[DefaultValue(AccessorModifierConstants.None)]
[Description("Returns/sets the accessor modifier for the webmenu control.")]
public virtual AccessorModifierConstants AccessorModifier
{
get
{
return(this.accessorModifier);
}
set
{
// Relies on None being first and CtrlShift last in the enum's declaration.
if (value < AccessorModifierConstants.None || value > AccessorModifierConstants.CtrlShift)
{
throw new Exception("Invalid property value");
}
this.accessorModifier = value;
}
}
[Browsable(false)]
[Category("Behavior")]
[DefaultValue(true)]
[Description("Returns/sets whether the webmenu automatically inserts event handlers.")]
public virtual bool InsertHandlers
{
get
{
return(this.insertHandlers);
}
set
{
this.insertHandlers = value;
}
}
[Category("Appearance")]
[DefaultValue("default")]
[Description("Returns/sets the mouse cursor for the webmenu control.")]
public virtual string MouseCursor
{
get
{
return(this.mouseCursor);
}
set
{
// A null value throws NullReferenceException here; empty text throws the property exception.
if (value.Length == 0)
{
throw new Exception("Invalid property value");
}
this.mouseCursor = Util.NormalizeBlank(value);
}
}
[Category("Layout")]
[DefaultValue(PopupModeConstants.Vertical)]
[Description("Returns/sets the popup mode for the webmenu control.")]
public virtual PopupModeConstants PopupMode
{
get
{
return(this.popupMode);
}
set
{
// Horizontal must be declared first and Vertical last for this range test to accept exactly the
// declared modes.
if (value < PopupModeConstants.Horizontal || value > PopupModeConstants.Vertical)
{
throw new Exception("Invalid property value");
}
this.popupMode = value;
}
}
[Category("Appearance")]
[DefaultValue("")]
[Description("Returns/sets the group selected in the webmenu control.")]
public virtual string GroupSelected
{
get
{
return(this.groupSelected);
}
set
{
this.groupSelected = Util.NormalizeBlank(value);
}
}
[Category("Behavior")]
[DefaultValue("WebMenu1")]
[Description("Returns/sets the control name for the webmenu source code.")]
public virtual string Name
{
get
{
return(this.name);
}
set
{
// Same rules as GeneratedPrefix: non-empty and free of whitespace, checked on the raw value before
// normalising.
if (value.Length == 0)
{
throw new Exception("Invalid property value");
}
for (int i = 0; i < value.Length; i++)
{
if (char.IsWhiteSpace(value[i]))
{
throw new Exception("Invalid property value");
}
}
this.name = Util.NormalizeBlank(value);
}
}

[Description("Generates instance script source code.")]
public virtual string GenerateInstanceScript(GenerateConstants type)
{
this.ApplyLicenseNotices();
if (type < GenerateConstants.BasicHTML || type > GenerateConstants.ModernDHTML)
{
throw new Exception("Invalid parameter value");
}
this.DetectBrowser(ref type);
CodeWriter writer = new CodeWriter(null, this.generatedPrefix);
this.WriteScript(type, true, writer);
return(writer.GetOutput());
}
[Category("DotNet")]
[DefaultValue(false)]
[Description("Returns/sets whether the webmenu renders include script source code.")]
public virtual bool IncludeScript
{
get
{
return(this.includeScript);
}
set
{
// RenderCode only uses this when InstanceScript is false, because instance script output takes
// priority.
this.includeScript = value;
}
}
[Category("DotNet")]
[DefaultValue(false)]
[Description("Returns/sets whether the webmenu renders instance script source code.")]
public virtual bool InstanceScript
{
get
{
return(this.instanceScript);
}
set
{
this.instanceScript = value;
}
}
[Category("Studio")]
[DefaultValue("")]
[Description("Returns/sets the local image path for the webmenu control.")]
public virtual string LocalImagePath
{
get
{
return(this.localImagePath);
}
set
{
this.localImagePath = Util.NormalizeBlank(value);
}
}
[Category("Studio")]
[DefaultValue("")]
[Description("Returns/sets the server image path for the webmenu control.")]
public virtual string ServerImagePath
{
get
{
return(this.serverImagePath);
}
set
{
this.serverImagePath = Util.NormalizeBlank(value);
}
}
[Category("Studio")]
[DefaultValue("")]
[Description("Returns/sets the local url path for the webmenu control.")]
public virtual string LocalURLPath
{
get
{
return(this.localURLPath);
}
set
{
this.localURLPath = Util.NormalizeBlank(value);
}
}
[Category("Studio")]
[DefaultValue("")]
[Description("Returns/sets the local compile path for the webmenu control.")]
public virtual string LocalCompilePath
{
get
{
return(this.localCompilePath);
}
set
{
this.localCompilePath = Util.NormalizeBlank(value);
}
}
[Category("Studio")]
[DefaultValue("")]
[Description("Returns/sets the server include path for the webmenu control.")]
public virtual string ServerIncludePath
{
get
{
return(this.serverIncludePath);
}
set
{
this.serverIncludePath = Util.NormalizeBlank(value);
}
}
[Category("Studio")]
[DefaultValue("loader.js")]
[Description("Returns/sets the loader file for the webmenu control.")]
public virtual string LoaderFile
{
get
{
return(this.loaderFile);
}
set
{
this.loaderFile = Util.NormalizeBlank(value);
}
}
[Category("Studio")]
[DefaultValue("snippets.txt")]
[Description("Returns/sets the snippets file for the webmenu control.")]
public virtual string SnippetsFile
{
get
{
return(this.snippetsFile);
}
set
{
this.snippetsFile = Util.NormalizeBlank(value);
}
}
[Category("Studio")]
[DefaultValue("basic.js")]
[Description("Returns/sets the basic html file for the webmenu control.")]
public virtual string BasicHTMLFile
{
get
{
return(this.basicHTMLFile);
}
set
{
this.basicHTMLFile = Util.NormalizeBlank(value);
}
}
[Category("Studio")]
[DefaultValue("modern.js")]
[Description("Returns/sets the modern dhtml file for the webmenu control.")]
public virtual string ModernDHTMLFile
{
get
{
return(this.modernDHTMLFile);
}
set
{
this.modernDHTMLFile = Util.NormalizeBlank(value);
}
}
[Category("Studio")]
[DefaultValue("webmenu.js")]
[Description("Returns/sets the core library file for the webmenu control.")]
public virtual string CoreLibraryFile
{
get
{
return(this.coreLibraryFile);
}
set
{
this.coreLibraryFile = Util.NormalizeBlank(value);
}
}
[Category("Objects")]
[DefaultValue(0)]
[Description("Returns/sets the counter for the groups object.")]
public virtual int GroupsCounter
{
get
{
return(this.groups.Counter);
}
// Writes straight through to the groups collection; the value is saved by both WriteState and
// WriteXml.
set
{
this.groups.Counter = value;
}
}

internal bool IsDesignMode()
{
return(false);
}
internal bool IsLicensed()
{
return(this.licensed);
}
internal bool IsBrandingHidden()
{
return(this.brandingHidden);
}
/// <summary>
/// IsDesignMode, IsRestricted and IsExpired return constant false in this class.
/// </summary>
internal bool IsRestricted()
{
return(false);
}
internal bool IsExpired()
{
return(false);
}
/// <summary>
/// Folds the UTF-8 bytes of name and then of code into one int. Each byte multiplies and XORs the
/// running value with constants picked by the byte's parity, and an odd running value then gets a
/// further addition. A null argument or a name under three bytes returns false and leaves result
/// untouched. Overflow wraps in the default unchecked context, and the final mask clears the sign
/// bit, so result is between 0 and 2147483647.
/// </summary>
internal bool HashKeyA(string name, string code, ref uint result)
{
if (name == null || code == null)
{
return(false);
}
byte[] bytes = Encoding.UTF8.GetBytes(name);
int length = bytes.Length;
if (length < 3)
{
return(false);
}
int hash = 525169288;
for (int i = 0; i < length; i++)
{
byte value = bytes[i];
if (value % 2 != 0)
{
hash *= 53 + value;
hash ^= 1059264871;
}
else
{
hash *= 143 - value;
hash ^= 763942038;
}
if (hash % 2 != 0)
{
hash += 61;
}
}
bytes = Encoding.UTF8.GetBytes(code);
length = bytes.Length;
for (int i = 0; i < length; i++)
{
byte value = bytes[i];
if (value % 2 != 0)
{
hash *= 153 + value;
hash ^= 781295474;
}
else
{
hash *= 25 + value;
hash ^= 662792891;
}
if (hash % 2 != 0)
{
hash += 107;
}
}
result = (uint)(hash & 0x7FFFFFFF);
return(true);
}
/// <summary>
/// Same structure as HashKeyA with its own constants, giving a different 31-bit value for the same
/// name and code.
/// </summary>
internal bool HashKeyB(string name, string code, ref uint result)
{
if (name == null || code == null)
{
return(false);
}
byte[] bytes = Encoding.UTF8.GetBytes(name);
int length = bytes.Length;
if (length < 3)
{
return(false);
}
int hash = 1375122682;
for (int i = 0; i < length; i++)
{
byte value = bytes[i];
if (value % 2 != 0)
{
hash *= 199 + value;
hash ^= 640283208;
}
else
{
hash *= 209 - value;
hash ^= 866729983;
}
if (hash % 2 != 0)
{
hash += 163;
}
}
bytes = Encoding.UTF8.GetBytes(code);
length = bytes.Length;
for (int i = 0; i < length; i++)
{
byte value = bytes[i];
if (value % 2 != 0)
{
hash *= 89 + value;
hash ^= 1523736462;
}
else
{
hash *= 149 + value;
hash ^= 1173232044;
}
if (hash % 2 != 0)
{
hash += 209;
}
}
result = (uint)(hash & 0x7FFFFFFF);
return(true);
}
internal bool HashKeyBOffset(string name, string code, ref uint result)
{
if (!this.HashKeyB(name, code, ref result))
{
return(false);
}
// The offset is added after HashKeyB's 31-bit mask, in uint arithmetic. The largest possible
// result, 2147483647 + 2045429412 = 4192913059, still fits in a uint, but it can exceed the 31-bit
// range.
result = result + 2045429412;
return(true);
}
/// <summary>
/// Casts each byte to sbyte, so UTF-8 bytes of 128 and above count as negative: 0xC3 becomes -61,
/// and -61 % 2 is -1, which is not zero and so takes the odd branch with 87 + (-61) = 26.
/// </summary>
internal bool HashKeyC(string name, string code, ref uint result)
{
if (name == null || code == null)
{
return(false);
}
byte[] bytes = Encoding.UTF8.GetBytes(name);
int length = bytes.Length;
if (length < 3)
{
return(false);
}
int hash = 1576706602;
for (int i = 0; i < length; i++)
{
sbyte value = (sbyte)bytes[i];
if (value % 2 != 0)
{
hash *= 87 + value;
hash ^= 2109194237;
}
else
{
hash *= 99 - value;
hash ^= 2004794237;
}
if (hash % 2 != 0)
{
hash += 31;
}
}
bytes = Encoding.UTF8.GetBytes(code);
length = bytes.Length;
for (int i = 0; i < length; i++)
{
sbyte value = (sbyte)bytes[i];
if (value % 2 != 0)
{
hash *= 197 + value;
hash ^= 2004803319;
}
else
{
hash *= 11 + value;
hash ^= 2104999645;
}
if (hash % 2 != 0)
{
hash += 55;
}
}
result = (uint)(hash & 0x7FFFFFFF);
return(true);
}
/// <summary>
/// Uses uint arithmetic with no final mask, so the result spans all 32 bits. For an even byte above
/// 67 the factor 67 - value is negative before the cast: 'd' (100) gives -33, which becomes
/// 4294967263 as a uint in the default unchecked context.
/// </summary>
internal bool HashKeyD(string name, string code, ref uint result)
{
if (name == null || code == null)
{
return(false);
}
byte[] bytes = Encoding.UTF8.GetBytes(name);
int length = bytes.Length;
if (length < 3)
{
return(false);
}
uint hash = 895916090;
for (int i = 0; i < length; i++)
{
sbyte value = (sbyte)bytes[i];
if (value % 2 != 0)
{
hash *= (uint)(151 + value);
hash ^= 3957059583;
}
else
{
hash *= (uint)(67 - value);
hash ^= 3219906027;
}
if (hash % 2 != 0)
{
hash += 81;
}
}
bytes = Encoding.UTF8.GetBytes(code);
length = bytes.Length;
for (int i = 0; i < length; i++)
{
sbyte value = (sbyte)bytes[i];
if (value % 2 != 0)
{
hash *= (uint)(221 + value);
hash ^= 3741040603;
}
else
{
hash *= (uint)(179 + value);
hash ^= 3688857047;
}
if (hash % 2 != 0)
{
hash += 19;
}
}
result = hash;
return(true);
}
/// <summary>
/// Unlike the other hashes, the extra addition happens when the running value is even, so after
/// each byte's step the value is always odd. Even bytes above 11 give a negative factor that wraps
/// when cast to uint.
/// </summary>
internal bool HashKeyE(string name, string code, ref uint result)
{
if (name == null || code == null)
{
return(false);
}
byte[] bytes = Encoding.UTF8.GetBytes(name);
int length = bytes.Length;
if (length < 3)
{
return(false);
}
uint hash = 2842787963;
for (int i = 0; i < length; i++)
{
sbyte value = (sbyte)bytes[i];
if (value % 2 != 0)
{
hash *= (uint)(235 + value);
hash ^= 3690978747;
}
else
{
hash *= (uint)(11 - value);
hash ^= 4025413367;
}
if (hash % 2 == 0)
{
hash += 33;
}
}
bytes = Encoding.UTF8.GetBytes(code);
length = bytes.Length;
for (int i = 0; i < length; i++)
{
sbyte value = (sbyte)bytes[i];
if (value % 2 != 0)
{
hash *= (uint)(11 + value);
hash ^= 3958226365;
}
else
{
hash *= (uint)(141 + value);
hash ^= 2075638719;
}
if (hash % 2 == 0)
{
hash += 87;
}
}
result = hash;
return(true);
}
internal bool HashKeyEOffset(string name, string code, ref uint result)
{
if (!this.HashKeyE(name, code, ref result))
{
return(false);
}
// HashKeyE's result is full 32-bit, so this uint addition can wrap past uint.MaxValue in the
// default unchecked context.
result = result + 1313287794;
return(true);
}
/// <summary>
/// Repeats HashKeyA's loops but adds the offset to the int value before masking. The result stays
/// within 31 bits and usually differs from adding the offset to HashKeyA's output.
/// </summary>
internal bool HashKeyAOffset(string name, string code, ref uint result)
{
if (name == null || code == null)
{
return(false);
}
byte[] bytes = Encoding.UTF8.GetBytes(name);
int length = bytes.Length;
if (length < 3)
{
return(false);
}
int hash = 525169288;
for (int i = 0; i < length; i++)
{
byte value = bytes[i];
if (value % 2 != 0)
{
hash *= 53 + value;
hash ^= 1059264871;
}
else
{
hash *= 143 - value;
hash ^= 763942038;
}
if (hash % 2 != 0)
{
hash += 61;
}
}
bytes = Encoding.UTF8.GetBytes(code);
length = bytes.Length;
for (int i = 0; i < length; i++)
{
byte value = bytes[i];
if (value % 2 != 0)
{
hash *= 153 + value;
hash ^= 781295474;
}
else
{
hash *= 25 + value;
hash ^= 662792891;
}
if (hash % 2 != 0)
{
hash += 107;
}
}
hash += 774499044;
result = (uint)(hash & 0x7FFFFFFF);
return(true);
}
/// <summary>
/// Tries four pairs of a key string from Util.ShiftDecode and a hash method, in this order, through
/// Util.IsLicensed with userData, and stops at the first success. Only success changes state, by
/// setting licensed and moving licenseState to 0. A failed check keeps the previous licenseState,
/// 30 after construction.
/// </summary>
internal void CheckLicense()
{
if (this.licensed)
{
return;
}
string productKey = Util.ShiftDecode("Tpguxbsf]Dpbmftzt]DTXfcNfov/NWD");
// The method group binds to this instance, so the validator runs HashKeyEOffset on this object.
StringPairValidator handler = this.HashKeyEOffset;
bool valid = Util.IsLicensed(productKey, 7, this.userData, handler);
if (!valid)
{
string suiteKey = Util.ShiftDecode("Tpguxbsf]Dpbmftzt]VJFohjoft/NWD");
handler = this.HashKeyBOffset;
valid = Util.IsLicensed(suiteKey, 7, this.userData, handler);
}
if (!valid)
{
string completeKey = Util.ShiftDecode("Tpguxbsf]Dpbmftzt]VJFohjoft/Dpnqmfuf");
handler = this.HashKeyA;
valid = Util.IsLicensed(completeKey, 7, this.userData, handler);
}
if (!valid)
{
string menuCompleteKey = Util.ShiftDecode("Tpguxbsf]Dpbmftzt]XNDpnqmfuf");
handler = this.HashKeyAOffset;
valid = Util.IsLicensed(menuCompleteKey, 7, this.userData, handler);
}
if (!valid)
{
return;
}
this.licensed = true;
this.licenseState = 0;
}
/// <summary>
/// Writes only Group and Item elements, with no document start, root element or counter attribute,
/// so the caller must supply an open parent element. A non-empty prefix is prepended to the element
/// names, so prefix "x" gives "xGroup" and "xItem", and the prefix is also passed to the attribute
/// writers. Zero groups returns false, the same result as a failed group write.
/// </summary>
internal bool WriteGroupsXml(XmlTextWriter writer, string prefix)
{
int count = this.groups.Count;
if (count == 0)
{
return(false);
}
string groupElement = "Group";
if (!Util.IsNullOrEmpty(prefix))
{
groupElement = prefix + groupElement;
}
string itemElement = "Item";
if (!Util.IsNullOrEmpty(prefix))
{
itemElement = prefix + itemElement;
}
for (int i = 0; i < count; i++)
{
writer.WriteStartElement(groupElement);
Group group = this.groups[i];
if (!group.WriteAttributes(writer, prefix))
{
return(false);
}
Items items = group.Items;
int itemCount = items.Count;
// Trailing licence notices are trimmed here as in WriteState and WriteXml.
for (; itemCount > 0 && items[itemCount - 1].IsClientSerializationDisabled(); itemCount--)
{
}
for (int j = 0; j < itemCount; j++)
{
writer.WriteStartElement(itemElement);
if (!items[j].WriteXml(writer, prefix))
{
return(false);
}
writer.WriteEndElement();
}
writer.WriteEndElement();
}
return(true);
}
[System.ComponentModel.Description("Renders the about information for this control.")]
public HtmlString RenderAbout()
{
// Each CRLF in About becomes a br tag, and the result is wrapped in HtmlString, so Razor emits it
// as markup without HTML-encoding it.
return(new HtmlString(this.About.Replace("\r\n", "<br />")));
}

[System.ComponentModel.Description("Renders the required code for this control instance.")]
public HtmlString RenderControl()
{
// Each call goes through RenderCode, which reapplies the licence notices and browser detection
// before the markup is built.
CodeWriter writer = new CodeWriter(null, this.generatedPrefix);
this.RenderCode(writer);
return(new HtmlString(writer.GetOutput()));
}

public WebMenu()
{
// Reset runs first because it creates the groups, fonts and menu bar that the rest of the object
// relies on, but it does not touch the licence fields.
this.Reset();
this.licensed = false;
// Starting at 30 means that, if CheckLicense fails, ApplyLicenseNotices takes its appending branch
// rather than the replacing one.
this.licenseState = 30;
this.brandingHidden = false;
// Runs with the null UserData left by Reset; assigning UserData later runs the check again with
// the caller's value.
this.CheckLicense();
}
}
}
