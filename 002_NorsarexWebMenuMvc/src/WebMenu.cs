/*
 * Holds every setting of a web menu control in plain fields and offers two ways to save them: a
 * versioned binary stream (ReadState and WriteState, wrapped by LoadState and SaveState) and a
 * single XML element with Group and Item children (ReadXml and WriteXml, wrapped by LoadXml and
 * SaveXml). It renders the menu as HTML or script through Generator and ScriptBuilder. Reset
 * supplies the defaults, and the constructor and the UserData setter run CheckLicense. Every menu
 * render and every Generate method runs ApplyLicense first, which may append or substitute items
 * flagged as processed in the top-level groups, and all three writers strip those trailing flagged
 * items again. DetectBrowser, driven by UserAgent, can replace the output type a caller asked for,
 * and the ComputeKey methods are pure hashes of two strings that CheckLicense uses as validators.
 */
using System;
using System.IO;
using System.Web;
using System.Text;
using System.Xml;
using System.ComponentModel;
using System.Web.Mvc.Html;

namespace Norsarex.WebMenu.Mvc
{
	/// <summary>
	/// All state lives in the instance fields below, and Reset owns their initial values. A field
	/// added here needs a default in Reset and a slot in ReadState and WriteState at the same
	/// position in both. If it should round-trip through XML, it also needs entries in SetProperty
	/// and WriteXml.
	/// </summary>
	internal class WebMenu
	{
		// State stream header
		private const int StateHeader = 878350050;

		// Private member variables
		private object userData;
		/// <summary>
		/// Top-level groups of the menu. Reset replaces the collection, ReadState clears and
		/// refills it, and ReadXml only appends to it. ApplyLicense may add or replace items inside
		/// each of these groups, but never looks into sub-groups.
		/// </summary>
		private Groups groups;
		/// <summary>
		/// ReadState loads this object in place rather than replacing it, and ReadXml feeds it the
		/// ItemFont-prefixed attributes; Reset creates a fresh instance.
		/// </summary>
		private ItemFont itemFont;
		private bool hideOnMouseOut;
		/// <summary>
		/// ReadState casts the stored integer straight into this field, so a loaded value skips the
		/// 0 to 4 check that the Effect setter applies.
		/// </summary>
		private EffectConstants effect;
		private int zIndex;
		private int maxTextLength;
		/// <summary>
		/// ReadState reads this field directly, so a stored value outside the 0 to 2 range enforced
		/// by the BorderSize setter is kept as is.
		/// </summary>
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
		/// Not part of the binary or XML state; only DetectBrowser reads it. Reset sets it to null,
		/// so after Reset the output type is whatever the caller supplies.
		/// </summary>
		private string userAgent;
		private string backgroundImage;
		private string disabledTextColor;
		private bool hideSelectBoxes;
		private bool shadowEnabled;
		/// <summary>
		/// The setter limits this to 1 through 100, but ReadState reads it without that check.
		/// </summary>
		private int shadowStrength;
		private int shadowXOffset;
		private int shadowYOffset;
		private string shadowColor;
		private string onShow;
		private string onHide;
		/// <summary>
		/// No range check applies anywhere in this class: the setter, ReadState and SetProperty all
		/// store whatever value they get.
		/// </summary>
		private BehaviorConstants behaviorFlags;
		private int showTimer;
		private bool overlayIEObjects;
		private ButtonFont buttonFont;
		private MenuBar menuBar;
		/// <summary>
		/// Passed to every ScriptBuilder created here. The setter rejects empty values and values
		/// containing whitespace, but ReadState and its default for builds below 65 assign the
		/// field without that check.
		/// </summary>
		private string generatedPrefix;
		private bool scrollEnabled;
		private string scrollUpEnabledImage;
		private string scrollUpActiveImage;
		private string scrollDownEnabledImage;
		private string scrollDownActiveImage;
		/// <summary>
		/// Reset uses HTML5 while ReadState uses None for builds below 78, so an old state file
		/// yields a different doctype than a fresh control.
		/// </summary>
		private DocTypeConstants docType;
		private string selectedHighlightColor;
		private string selectedShadowColor;
		private string selectedBackgroundImage;
		/// <summary>
		/// Paired with accessorModifier; both are stored as plain integers in the binary state and
		/// have existed since build 84.
		/// </summary>
		private int accessorKeyCode;
		private AccessorModifierConstants accessorModifier;
		private bool insertHandlers;
		/// <summary>
		/// Appears only in the XML path and in the InsertHandlers property. ReadState and
		/// WriteState neither read nor write it, so a binary round trip leaves its current value
		/// untouched.
		/// </summary>
		private string mouseCursor;
		private PopupModeConstants popupMode;
		private string groupSelected;
		private string name;
		/// <summary>
		/// Render checks instanceScript before includeScript, so when both are true the instance
		/// form wins and the loader is left out.
		/// </summary>
		private bool includeScript;
		private bool instanceScript;
		/// <summary>
		/// No property for this is shown here. SetProperty assigns the parsed enum straight to this
		/// field, and WriteXml writes the enum's name.
		/// </summary>
		private ServerEventsConstants serverEvents;
		/// <summary>
		/// SetProperty stores this directly, and ReadState gives older streams an empty string
		/// rather than null.
		/// </summary>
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

		// License verification
		private bool isLicensed;

		// Evaluation counter
		private int evaluationCounter;

		/// <summary>
		/// CheckUserData turns this on when UserData matches a decoded key. Only the constructor
		/// sets it back to false, so replacing UserData or calling Reset later does not clear it.
		/// </summary>
		private bool userDataKeyMatched;

		// FILE METHODS ===========================================================
		private bool ReadState(Stream stream)
		{
			// Read control signature
			uint signature = 0;
			// Restores every field from a stream positioned just after StateHeader. The build
			// number in the header decides, field by field, whether a value is read, skipped or
			// replaced by a default, so the read order must stay in step with WriteState and with
			// every older layout. Any failed read returns false at once, and the fields read
			// before that point keep their new values.
			ushort majorVersion = 0;
			ushort minorVersion = 0;
			ushort build = 0;
			// Only build is used below. The signature is compared against a fixed list, and the
			// major and minor numbers are read only to move past them in the stream.
			bool result = Util.ReadHeader(stream, ref signature, ref majorVersion, ref minorVersion, ref build);
			if(result == false)
			{
				// Error
				return false;
			}

			// Verify control signature
			switch(signature)
			{
				// Five signature values are accepted on load, and WriteState always writes one of
				// them. An unlisted signature rejects the stream before any field changes.
				case 315395148:
				case 315853902:
				case 316574798:
				case 316968014:
				case 317361230: break;
				default: 
					return false;
			}

			// Load members
			result = itemFont.Load(stream);
			if(result == false)
			{
				return false;
			}
			// Builds below 65 and below 64 store extra flags here that have no field in this
			// class; they are read into throwaway locals to keep the stream aligned. For example,
			// build 63 reads three such flags, build 64 reads one and build 65 reads none.
			if(build < 65)
			{
				bool skipped = false;
				result = Util.ReadBool16(stream, ref skipped);
				if(result == false)
				{
					return false;
				}
			}
			if(build < 64)
			{
				bool skipped = false;
				result = Util.ReadBool16(stream, ref skipped);
				if(result == false)
				{
					return false;
				}
				bool skipped2 = false;
				result = Util.ReadBool16(stream, ref skipped2);
				if(result == false)
				{
					return false;
				}
			}
			// This one scratch integer carries every enum read below. It is cast straight to the
			// enum, so an out-of-range stored number is kept without any setter's range check.
			int value = 0;
			result = Util.ReadInt32(stream, ref value);
			if(result == false)
			{
				return false;
			}
			effect = (EffectConstants)value;
			result = Util.ReadInt32(stream, ref zIndex);
			if(result == false)
			{
				return false;
			}
			result = Util.ReadInt32(stream, ref maxTextLength);
			if(result == false)
			{
				return false;
			}
			result = Util.ReadInt32(stream, ref borderSize);
			if(result == false)
			{
				return false;
			}
			result = Util.ReadInt32(stream, ref hideTimer);
			if(result == false)
			{
				return false;
			}
			result = Util.ReadString(stream, ref outerHighlightColor);
			if(result == false)
			{
				return false;
			}
			result = Util.ReadString(stream, ref outerShadowColor);
			if(result == false)
			{
				return false;
			}
			result = Util.ReadString(stream, ref innerHighlightColor);
			if(result == false)
			{
				return false;
			}
			result = Util.ReadString(stream, ref innerShadowColor);
			if(result == false)
			{
				return false;
			}
			result = Util.ReadString(stream, ref backgroundColor);
			if(result == false)
			{
				return false;
			}
			result = Util.ReadString(stream, ref clearPixelImage);
			if(result == false)
			{
				return false;
			}
			result = Util.ReadString(stream, ref selectedColor);
			if(result == false)
			{
				return false;
			}
			result = Util.ReadString(stream, ref selectedTextColor);
			if(result == false)
			{
				return false;
			}
			result = Util.ReadString(stream, ref popupIcon);
			if(result == false)
			{
				return false;
			}
			result = Util.ReadString(stream, ref selectedPopupIcon);
			if(result == false)
			{
				return false;
			}
			// Groups are stored as a count, then for each group its own data, an item count and
			// the items. The count is read before groups.Clear, so a stream that fails on the
			// count leaves the existing groups intact.
			int groupCount = 0;
			result = Util.ReadInt32(stream, ref groupCount);
			if(result == false)
			{
				return false;
			}
			groups.Clear();
			int groupIndex;
			for(groupIndex = 0; groupIndex < groupCount; groupIndex++)
			{
				// A null result from Groups.Add aborts the load, and any groups added before that
				// point stay in the collection.
				Group group = groups.Add();
				if(group == null)
				{
					return false;
				}
				Items items = group.Items;
				result = group.Deserialize(stream);
				if(result == false)
				{
					return false;
				}
				// The item count follows the group's own data, the same order WriteState uses
				// after trimming trailing processed items.
				int itemCount = 0;
				result = Util.ReadInt32(stream, ref itemCount);
				if(result == false)
				{
					return false;
				}
				int itemIndex;
				for(itemIndex = 0; itemIndex < itemCount; itemIndex++)
				{
					Item item = items.Add();
					if(item == null)
					{
						return false;
					}
					result = item.ReadBinary(stream);
					if(result == false)
					{
						return false;
					}
				}
			}

			// Values added in later builds start here. When the stored build predates a block, the
			// block assigns defaults instead of reading; for this block and the next few they
			// equal the values Reset gives.
			if(build < 43)
			{
				backgroundImage = null;
				disabledTextColor = "#808080";
			}
			else
			{
				result = Util.ReadString(stream, ref backgroundImage);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadString(stream, ref disabledTextColor);
				if(result == false)
				{
					return false;
				}
			}

			// Shadow settings and the show and hide callbacks exist from build 50; earlier streams
			// get the same defaults Reset uses.
			if(build < 50)
			{
				hideSelectBoxes = false;
				shadowEnabled = false;
				shadowStrength = 6;
				shadowXOffset = 4;
				shadowYOffset = 4;
				shadowColor = "#000000";
				onShow = null;
				onHide = null;
			}
			else
			{
				result = Util.ReadBool16(stream, ref hideSelectBoxes);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadBool16(stream, ref shadowEnabled);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadInt32(stream, ref shadowStrength);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadInt32(stream, ref shadowXOffset);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadInt32(stream, ref shadowYOffset);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadString(stream, ref shadowColor);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadString(stream, ref onShow);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadString(stream, ref onHide);
				if(result == false)
				{
					return false;
				}
			}

			// Path and file-name settings exist from build 52. After them come strings present
			// only in certain build ranges, which are read into throwaway locals and dropped. For
			// build 90 that means one string for the test against 97, one against 101, two against
			// 98 and one against 106, five in all; build 106 or later skips none.
			if(build < 52)
			{
				localImagePath = null;
				serverImagePath = null;
				localCompilePath = null;
				serverIncludePath = null;
				loaderFile = "loader.js";
				snippetsFile = "snippets.txt";
			}
			else
			{
				result = Util.ReadString(stream, ref localImagePath);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadString(stream, ref serverImagePath);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadString(stream, ref localCompilePath);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadString(stream, ref serverIncludePath);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadString(stream, ref loaderFile);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadString(stream, ref snippetsFile);
				if(result == false)
				{
					return false;
				}
				if(build < 83)
				{
					string obsolete = "";
					result = Util.ReadString(stream, ref obsolete);
					if(result == false)
					{
						return false;
					}
				}
				if(build < 97)
				{
					string obsolete = "";
					result = Util.ReadString(stream, ref obsolete);
					if(result == false)
					{
						return false;
					}
				}
				if(build < 101)
				{
					string obsolete = "";
					result = Util.ReadString(stream, ref obsolete);
					if(result == false)
					{
						return false;
					}
				}
				if(build < 98)
				{
					string obsolete = "";
					result = Util.ReadString(stream, ref obsolete);
					if(result == false)
					{
						return false;
					}
					string obsolete2 = "";
					result = Util.ReadString(stream, ref obsolete2);
					if(result == false)
					{
						return false;
					}
				}
				if(build < 106)
				{
					string obsolete = "";
					result = Util.ReadString(stream, ref obsolete);
					if(result == false)
					{
						return false;
					}
				}
			}

			// Behavior flags and the show timer exist from build 55; older streams get None and
			// 350.
			if(build < 55)
			{
				behaviorFlags = BehaviorConstants.None;
				showTimer = 350;
			}
			else
			{
				int flags = 0;
				result = Util.ReadInt32(stream, ref flags);
				if(result == false)
				{
					return false;
				}
				behaviorFlags = (BehaviorConstants)flags;
				result = Util.ReadInt32(stream, ref showTimer);
				if(result == false)
				{
					return false;
				}
			}

			// One string present only in builds 58 through 105 is skipped. The test has two bounds
			// because the field is missing both before and after that range.
			if(build >= 58 && build < 106)
			{
				string obsolete = "";
				result = Util.ReadString(stream, ref obsolete);
				if(result == false)
				{
					return false;
				}
			}

			// Below build 64 the button font and menu bar are replaced by new objects instead of
			// being loaded, and the menu bar's display mode is set to None, which Reset does not
			// do. From build 64 they are loaded in place, with one discarded flag ahead of them
			// when the build is below 85.
			if(build < 64)
			{
				includeScript = false;
				serverEvents = ServerEventsConstants.Automatic;
				overlayIEObjects = true;
				buttonFont = new ButtonFont();
				menuBar = new MenuBar();
				menuBar.DisplayMode = DisplayModeConstants.None;
			}
			else
			{
				result = Util.ReadBool16(stream, ref includeScript);
				if(result == false)
				{
					return false;
				}
				if(build < 85)
				{
					bool skipped = false;
					result = Util.ReadBool16(stream, ref skipped);
					if(result == false)
					{
						return false;
					}
				}
				value = 0;
				result = Util.ReadInt32(stream, ref value);
				if(result == false)
				{
					return false;
				}
				serverEvents = (ServerEventsConstants)value;
				result = Util.ReadBool16(stream, ref overlayIEObjects);
				if(result == false)
				{
					return false;
				}
				result = buttonFont.Load(stream);
				if(result == false)
				{
					return false;
				}
				result = menuBar.LoadMenuBarStream(stream);
				if(result == false)
				{
					return false;
				}
			}

			// The generated prefix, mouse-out hiding and the groups counter exist from build 65.
			// The counter is stored in the groups collection rather than in a field of this class.
			if(build < 65)
			{
				generatedPrefix = "cswm";
				hideOnMouseOut = true;
				groups.Counter = 0;
			}
			else
			{
				result = Util.ReadString(stream, ref generatedPrefix);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadBool16(stream, ref hideOnMouseOut);
				if(result == false)
				{
					return false;
				}
				int counter = 0;
				result = Util.ReadInt32(stream, ref counter);
				if(result == false)
				{
					return false;
				}
				groups.Counter = counter;
			}

			// Scroll images and the local URL path exist from build 70. Builds 70 to 105 carry one
			// more string after them, which is discarded.
			if(build < 70)
			{
				scrollEnabled = false;
				scrollUpEnabledImage = null;
				scrollUpActiveImage = null;
				scrollDownEnabledImage = null;
				scrollDownActiveImage = null;
				localURLPath = null;
			}
			else
			{
				result = Util.ReadBool16(stream, ref scrollEnabled);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadString(stream, ref scrollUpEnabledImage);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadString(stream, ref scrollUpActiveImage);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadString(stream, ref scrollDownEnabledImage);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadString(stream, ref scrollDownActiveImage);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadString(stream, ref localURLPath);
				if(result == false)
				{
					return false;
				}
				if(build < 106)
				{
					string obsolete = "";
					result = Util.ReadString(stream, ref obsolete);
					if(result == false)
					{
						return false;
					}
				}
			}

			// Builds below 78 get DocTypeConstants.None, not the HTML5 that Reset assigns, so a
			// control loaded from such a stream differs from a fresh one here.
			if(build < 78)
			{
				docType = DocTypeConstants.None;
			}
			else
			{
				value = 0;
				result = Util.ReadInt32(stream, ref value);
				if(result == false)
				{
					return false;
				}
				docType = (DocTypeConstants)value;
			}

			// Selected-state colors and the selected background image exist from build 79; older
			// streams leave them null, as Reset does.
			if(build < 79)
			{
				selectedHighlightColor = null;
				selectedShadowColor = null;
				selectedBackgroundImage = null;
			}
			else
			{
				result = Util.ReadString(stream, ref selectedHighlightColor);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadString(stream, ref selectedShadowColor);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadString(stream, ref selectedBackgroundImage);
				if(result == false)
				{
					return false;
				}
			}

			// Builds 83 to 105 have one extra string at this point, which is skipped.
			if(build >= 83 && build < 106)
			{
				string obsolete = "";
				result = Util.ReadString(stream, ref obsolete);
				if(result == false)
				{
					return false;
				}
			}

			// The accessor key and modifier exist from build 84. The modifier is cast directly, so
			// the 0 to 7 check in its setter does not apply to loaded values.
			if(build < 84)
			{
				accessorKeyCode = 0;
				accessorModifier = AccessorModifierConstants.None;
			}
			else
			{
				result = Util.ReadInt32(stream, ref accessorKeyCode);
				if(result == false)
				{
					return false;
				}
				value = 0;
				result = Util.ReadInt32(stream, ref value);
				if(result == false)
				{
					return false;
				}
				accessorModifier = (AccessorModifierConstants)value;
			}

			// DataSourceID exists from build 87; older streams get an empty string, not null.
			if(build < 87)
			{
				dataSourceID = "";
			}
			else
			{
				result = Util.ReadString(stream, ref dataSourceID);
				if(result == false)
				{
					return false;
				}
			}

			// Builds 91 to 105 carry two strings here, both discarded.
			if(build >= 91 && build < 106)
			{
				string obsolete = "";
				result = Util.ReadString(stream, ref obsolete);
				if(result == false)
				{
					return false;
				}
				string obsolete2 = "";
				result = Util.ReadString(stream, ref obsolete2);
				if(result == false)
				{
					return false;
				}
			}

			// The mouse cursor exists from build 94, with default as its fallback. ReadString
			// stores it directly, so an empty stored value gets past the setter's non-empty rule.
			// Builds 94 to 105 add one trailing string, which is skipped.
			if(build < 94)
			{
				mouseCursor = "default";
			}
			else
			{
				result = Util.ReadString(stream, ref mouseCursor);
				if(result == false)
				{
					return false;
				}
				if(build < 106)
				{
					string obsolete = "";
					result = Util.ReadString(stream, ref obsolete);
					if(result == false)
					{
						return false;
					}
				}
			}
			
			// The popup mode and selected group exist from build 97. The mode is cast without the
			// setter's 0 to 1 check, and builds 97 to 105 carry one extra string.
			if(build < 97)
			{
				popupMode = PopupModeConstants.Vertical;
				groupSelected = "";
			}
			else
			{
				value = 0;
				result = Util.ReadInt32(stream, ref value);
				if(result == false)
				{
					return false;
				}
				popupMode = (PopupModeConstants)value;
				result = Util.ReadString(stream, ref groupSelected);
				if(result == false)
				{
					return false;
				}
				if(build < 106)
				{
					string obsolete = "";
					result = Util.ReadString(stream, ref obsolete);
					if(result == false)
					{
						return false;
					}
				}
			}

			// The control name exists from build 100, with WebMenu1 as the fallback. The
			// whitespace check in the Name setter does not apply here.
			if(build < 100)
			{
				name = "WebMenu1";
			}
			else
			{
				result = Util.ReadString(stream, ref name);
				if(result == false)
				{
					return false;
				}
				if(build < 106)
				{
					string obsolete = "";
					result = Util.ReadString(stream, ref obsolete);
					if(result == false)
					{
						return false;
					}
				}
			}

			// Builds 101 to 105 have one more string here, which is skipped.
			if(build >= 101 && build < 106)
			{
				string obsolete = "";
				result = Util.ReadString(stream, ref obsolete);
				if(result == false)
				{
					return false;
				}
			}

			// The three script file names and the instance-script flag exist only from build 106,
			// the full layout that WriteState writes. For builds 106 and later none of the
			// range-limited skips above apply.
			if(build < 106)
			{
				basicHTMLFile = "basic.js";
				modernDHTMLFile = "modern.js";
				coreLibraryFile = "webmenu.js";
				instanceScript = false;
			}
			else
			{
				result = Util.ReadString(stream, ref basicHTMLFile);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadString(stream, ref modernDHTMLFile);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadString(stream, ref coreLibraryFile);
				if(result == false)
				{
					return false;
				}
				result = Util.ReadBool16(stream, ref instanceScript);
				if(result == false)
				{
					return false;
				}
			}

			// Loaded successfully
			return true;
		}

		/// <summary>
		/// Writes the full current layout with no conditional fields: a header with one of the
		/// accepted signatures and Util's version numbers, then every field in the order ReadState
		/// expects for its newest build. UserAgent, UserData and InsertHandlers are not written. It
		/// returns false at the first failed write, leaving whatever was already written in the
		/// stream.
		/// </summary>
		private bool WriteState(Stream stream)
		{
			// Save control signature
			bool result = Util.WriteHeader(stream, 315853902, Util.VersionMajor, Util.VersionMinor);
			if(result == false)
			{
				return false;
			}

			// Save members
			result = itemFont.Save(stream);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32(stream, (int)effect);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32(stream, zIndex);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32(stream, maxTextLength);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32(stream, borderSize);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32(stream, hideTimer);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, outerHighlightColor);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, outerShadowColor);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, innerHighlightColor);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, innerShadowColor);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, backgroundColor);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, clearPixelImage);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, selectedColor);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, selectedTextColor);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, popupIcon);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, selectedPopupIcon);
			if(result == false)
			{
				return false;
			}
			// Each group writes its own data, then the trimmed item count, then its items. This is
			// the stream overload of Group.Serialize, not the XmlTextWriter overload the XML
			// writers use.
			int groupCount = groups.Count;
			result = Util.WriteInt32(stream, groupCount);
			if(result == false)
			{
				return false;
			}
			for(int groupIndex = 0; groupIndex < groupCount; groupIndex++)
			{
				Group group = groups[groupIndex];
				result = group.Serialize(stream);
				if(result == false)
				{
					return false;
				}
				Items items = group.Items;
				int itemCount = items.Count;
				// Counts down past trailing items flagged by SetProcessed, such as those
				// ApplyLicense appends, so they are not saved. For example, items A, B, P1 and P2,
				// with P1 and P2 processed, take itemCount from 4 to 3 to 2, and only A and B are
				// written. A processed item followed by an ordinary one is kept, because the scan
				// stops at the first unprocessed item from the end.
				for( ; itemCount > 0 && items[itemCount - 1].IsProcessed(); itemCount--)
				{
				}
				result = Util.WriteInt32(stream, itemCount);
				if(result == false)
				{
					return false;
				}
				for(int itemIndex = 0; itemIndex < itemCount; itemIndex++)
				{
					Item item = items[itemIndex];
					result = item.WriteBinary(stream);
					if(result == false)
					{
						return false;
					}
				}
			}
			result = Util.WriteString(stream, backgroundImage);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, disabledTextColor);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteBool16(stream, hideSelectBoxes);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteBool16(stream, shadowEnabled);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32(stream, shadowStrength);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32(stream, shadowXOffset);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32(stream, shadowYOffset);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, shadowColor);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, onShow);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, onHide);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, localImagePath);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, serverImagePath);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, localCompilePath);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, serverIncludePath);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, loaderFile);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, snippetsFile);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32(stream, (int)behaviorFlags);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32(stream, showTimer);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteBool16(stream, includeScript);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32(stream, (int)serverEvents);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteBool16(stream, overlayIEObjects);
			if(result == false)
			{
				return false;
			}
			result = buttonFont.Save(stream);
			if(result == false)
			{
				return false;
			}
			result = menuBar.SaveMenuBarStream(stream);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, generatedPrefix);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteBool16(stream, hideOnMouseOut);
			if(result == false)
			{
				return false;
			}
			// The counter belongs to the groups collection and is written at this point so it
			// matches where ReadState reads it, in its build-65 block.
			int counter = groups.Counter;
			result = Util.WriteInt32(stream, counter);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteBool16(stream, scrollEnabled);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, scrollUpEnabledImage);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, scrollUpActiveImage);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, scrollDownEnabledImage);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, scrollDownActiveImage);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, localURLPath);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32(stream, (int)docType);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, selectedHighlightColor);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, selectedShadowColor);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, selectedBackgroundImage);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32(stream, accessorKeyCode);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32(stream, (int)accessorModifier);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, dataSourceID);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, mouseCursor);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32(stream, (int)popupMode);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, groupSelected);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, name);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, basicHTMLFile);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, modernDHTMLFile);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteString(stream, coreLibraryFile);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteBool16(stream, instanceScript);
			if(result == false)
			{
				return false;
			}

			// Saved successfully
			return true;
		}

		// XML METHODS ============================================================
		private void SetProperty(string propertyName, string propertyValue)
		{
			// Maps one XML attribute name to a property. A null name or value is ignored. The
			// first character picks a case, exact case-sensitive comparisons pick the property,
			// and unknown names are skipped silently. Most assignments go through the public
			// setters, so their range and format checks still throw, and ReadXml catches those per
			// attribute. An empty name throws IndexOutOfRangeException at propertyName[0], which
			// ReadXml also catches.
			if(propertyName != null)
			{
				if(propertyValue != null)
				{
					switch(propertyName[0])
					{
						case 'A':
							if(propertyName == "AccessorKeyCode")
							{
								// Convert.ToInt32 throws FormatException for non-numeric text and
								// OverflowException for values beyond the int range; nothing in
								// this method catches either.
								AccessorKeyCode = Convert.ToInt32(propertyValue);
							}
							else if(propertyName == "AccessorModifier")
							{
								// Enum.Parse is case-sensitive here and also accepts a numeric
								// string, such as 3. The setter's 0 to 7 check then decides
								// whether the value is kept.
								AccessorModifier = (AccessorModifierConstants)Enum.Parse(accessorModifier.GetType(), propertyValue);
							}
						break;
						case 'B':
							if(propertyName == "BackgroundColor")
							{
								BackgroundColor = propertyValue;
							}
							else if(propertyName == "BackgroundImage")
							{
								BackgroundImage = propertyValue;
							}
							else if(propertyName == "BasicHTMLFile")
							{
								BasicHTMLFile = propertyValue;
							}
							else if(propertyName == "BehaviorFlags")
							{
								// Enum.Parse combines a comma-separated list of names into one
								// value, and the BehaviorFlags setter applies no range check to
								// the result.
								BehaviorFlags = (BehaviorConstants)Enum.Parse(behaviorFlags.GetType(), propertyValue);
							}
							else if(propertyName == "BorderSize")
							{
								BorderSize = Convert.ToInt32(propertyValue);
							}
						break;
						case 'C':
							if(propertyName == "CoreLibraryFile")
							{
								CoreLibraryFile = propertyValue;
							}
						break;
						case 'D':
							if(propertyName == "DataSourceID")
							{
								// DataSourceID is assigned directly, without going through
								// Util.NormalizeBlank.
								dataSourceID = propertyValue;
							}
							else if(propertyName == "DisabledTextColor")
							{
								DisabledTextColor = propertyValue;
							}
							else if(propertyName == "DocType")
							{
								// The parsed value then goes through the DocType setter, which
								// rejects anything outside 0 to 6.
								DocType = (DocTypeConstants)Enum.Parse(docType.GetType(), propertyValue);
							}
						break;
						case 'E':
							if(propertyName == "Effect")
							{
								Effect = (EffectConstants)Enum.Parse(effect.GetType(), propertyValue);
							}
						break;
						case 'G':
							if(propertyName == "GeneratedPrefix")
							{
								GeneratedPrefix = propertyValue;
							}
							else if(propertyName == "GroupSelected")
							{
								GroupSelected = propertyValue;
							}
						break;
						case 'H':
							if(propertyName == "HideOnMouseOut")
							{
								// Convert.ToBoolean accepts True or False in any letter case, with
								// surrounding whitespace; any other text throws FormatException.
								HideOnMouseOut = System.Convert.ToBoolean(propertyValue);
							}
							else if(propertyName == "HideSelectBoxes")
							{
								HideSelectBoxes = Convert.ToBoolean(propertyValue);
							}
							else if(propertyName == "HideTimer")
							{
								HideTimer = Convert.ToInt32(propertyValue);
							}
						break;
						case 'I':
							if(propertyName == "IncludeScript")
							{
								IncludeScript = Convert.ToBoolean(propertyValue);
							}
							else if(propertyName == "InnerHighlightColor")
							{
								InnerHighlightColor = propertyValue;
							}
							else if(propertyName == "InnerShadowColor")
							{
								InnerShadowColor = propertyValue;
							}
							else if(propertyName == "InsertHandlers")
							{
								InsertHandlers = Convert.ToBoolean(propertyValue);
							}
							else if(propertyName == "InstanceScript")
							{
								InstanceScript = Convert.ToBoolean(propertyValue);
							}
						break;
						case 'L':
							if(propertyName == "LoaderFile")
							{
								LoaderFile = propertyValue;
							}
							else if(propertyName == "LocalCompilePath")
							{
								LocalCompilePath = propertyValue;
							}
							else if(propertyName == "LocalImagePath")
							{
								LocalImagePath = propertyValue;
							}
							else if(propertyName == "LocalURLPath")
							{
								LocalURLPath = propertyValue;
							}
						break;
						case 'M':
							if(propertyName == "MaxTextLength")
							{
								MaxTextLength = Convert.ToInt32(propertyValue);
							}
							else if(propertyName == "ModernDHTMLFile")
							{
								ModernDHTMLFile = propertyValue;
							}
							else if(propertyName == "MouseCursor")
							{
								MouseCursor = propertyValue;
							}
						break;
						case 'N':
							if(propertyName == "Name")
							{
								// The Name setter rejects empty values and values containing
								// whitespace, so such an attribute leaves the previous name in
								// place once ReadXml swallows the exception.
								Name = propertyValue;
							}
						break;
						case 'O':
							if(propertyName == "OnHide")
							{
								OnHide = propertyValue;
							}
							else if(propertyName == "OnShow")
							{
								OnShow = propertyValue;
							}
							else if(propertyName == "OuterHighlightColor")
							{
								OuterHighlightColor = propertyValue;
							}
							else if(propertyName == "OuterShadowColor")
							{
								OuterShadowColor = propertyValue;
							}
							else if(propertyName == "OverlayIEObjects")
							{
								OverlayIEObjects = Convert.ToBoolean(propertyValue);
							}
						break;
						case 'P':
							if(propertyName == "PopupIcon")
							{
								PopupIcon = propertyValue;
							}
							else if(propertyName == "PopupMode")
							{
								PopupMode = (PopupModeConstants)Enum.Parse(popupMode.GetType(), propertyValue);
							}
						break;
						case 'S':
							if(propertyName == "ScrollDownActiveImage")
							{
								ScrollDownActiveImage = propertyValue;
							}
							else if(propertyName == "ScrollDownEnabledImage")
							{
								ScrollDownEnabledImage = propertyValue;
							}
							else if(propertyName == "ScrollEnabled")
							{
								ScrollEnabled = Convert.ToBoolean(propertyValue);
							}
							else if(propertyName == "ScrollUpActiveImage")
							{
								ScrollUpActiveImage = propertyValue;
							}
							else if(propertyName == "ScrollUpEnabledImage")
							{
								ScrollUpEnabledImage = propertyValue;
							}
							else if(propertyName == "SelectedBackgroundImage")
							{
								SelectedBackgroundImage = propertyValue;
							}
							else if(propertyName == "SelectedColor")
							{
								SelectedColor = propertyValue;
							}
							else if(propertyName == "SelectedHighlightColor")
							{
								SelectedHighlightColor = propertyValue;
							}
							else if(propertyName == "SelectedPopupIcon")
							{
								SelectedPopupIcon = propertyValue;
							}
							else if(propertyName == "SelectedShadowColor")
							{
								SelectedShadowColor = propertyValue;
							}
							else if(propertyName == "SelectedTextColor")
							{
								SelectedTextColor = propertyValue;
							}
							else if(propertyName == "ServerEvents")
							{
								// Assigned to the field directly, so no setter validation applies
								// to this value.
								serverEvents = (ServerEventsConstants)Enum.Parse(serverEvents.GetType(), propertyValue);
							}
							else if(propertyName == "ServerImagePath")
							{
								ServerImagePath = propertyValue;
							}
							else if(propertyName == "ServerIncludePath")
							{
								ServerIncludePath = propertyValue;
							}
							else if(propertyName == "ShadowColor")
							{
								ShadowColor = propertyValue;
							}
							else if(propertyName == "ShadowEnabled")
							{
								ShadowEnabled = Convert.ToBoolean(propertyValue);
							}
							else if(propertyName == "ShadowStrength")
							{
								ShadowStrength = Convert.ToInt32(propertyValue);
							}
							else if(propertyName == "ShadowXOffset")
							{
								ShadowXOffset = Convert.ToInt32(propertyValue);
							}
							else if(propertyName == "ShadowYOffset")
							{
								ShadowYOffset = Convert.ToInt32(propertyValue);
							}
							else if(propertyName == "ShowTimer")
							{
								ShowTimer = Convert.ToInt32(propertyValue);
							}
							else if(propertyName == "SnippetsFile")
							{
								SnippetsFile = propertyValue;
							}
						break;
						case 'Z':
							if(propertyName == "ZIndex")
							{
								// ZIndex has no range check, so any int that parses is stored,
								// including negative values.
								ZIndex = Convert.ToInt32(propertyValue);
							}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Reads Item elements for one group until the matching Group end tag. Each Item start tag
		/// adds an item and applies its attributes one at a time, swallowing failures so one bad
		/// attribute does not stop the rest. If the element has content, the reader is handed to
		/// Item.ReadGroup for the nested content. Returns false only when an item cannot be added
		/// or ReadGroup fails.
		/// </summary>
		private bool ReadItems(XmlTextReader reader, Group group)
		{
			while(reader.Read())
			{	
				if(reader.IsStartElement("Item"))
				{
					// IsEmptyElement must be read before moving to the attributes, because on an
					// attribute node it reports false.
					bool isEmpty = reader.IsEmptyElement;
					Items items = group.Items;
					Item item = items.Add();
					if(item == null)
					{
						return false;
					}
					while(reader.MoveToNextAttribute())
					{
						try
						{
							item.SetAttribute(reader.Name, reader.Value);
						}
						catch
						{
						}
					}
					if(isEmpty == false)
					{
						bool itemResult = item.ReadGroup(reader);
						if(itemResult == false)
						{
							return false;
						}
					}
				}
				// The end-tag test runs on every node, including the one just handled. The loop
				// also ends when the input runs out, and that still counts as success.
				if(Util.IsEndElement(reader, "Group"))
				{
					break;
				}
			}
			return true;
		}

		/// <summary>
		/// Reads Group elements until the WebMenu end tag. Each group gets its attributes the same
		/// forgiving way as items, and its Item children are read by ReadItems when the element is
		/// not empty.
		/// </summary>
		private bool ReadGroups(XmlTextReader reader)
		{
			while(reader.Read())
			{	
				if(reader.IsStartElement("Group"))
				{
					bool isEmpty = reader.IsEmptyElement;
					Group group = groups.Add();
					if(group == null)
					{
						return false;
					}
					while(reader.MoveToNextAttribute())
					{
						try
						{
							group.SetAttribute(reader.Name, reader.Value);
						}
						catch
						{
						}
					}
					if(isEmpty == false)
					{
						bool itemsResult = ReadItems(reader, group);
						if(itemsResult == false)
						{
							return false;
						}
					}
				}
				if(Util.IsEndElement(reader, "WebMenu"))
				{
					break;
				}
			}
			return true;
		}

		/// <summary>
		/// Scans for the WebMenu element, routes its attributes and then reads its Group children.
		/// Attributes starting with MenuBar-, ButtonFont- or ItemFont- lose that prefix and go to
		/// the matching object, so ItemFont-Size reaches itemFont as Size. Groups-Counter is held
		/// in a local, and every other attribute goes to SetProperty. Each attribute has its own
		/// try, so a bad value is skipped, and groups are appended without clearing the collection
		/// first.
		/// </summary>
		private bool ReadXml(XmlTextReader reader)
		{
			int counter = 0;
			while(reader.Read())
			{	
				if(reader.IsStartElement("WebMenu"))
				{
					bool isEmpty = reader.IsEmptyElement;
					while(reader.MoveToNextAttribute())
					{
						try
						{
							string propertyName = reader.Name;
							if(propertyName.StartsWith("MenuBar-"))
							{
								// Substring(8) drops the eight characters of MenuBar-. The 11 and
								// 9 below match ButtonFont- and ItemFont- the same way, so
								// renaming a prefix means changing its count too.
								menuBar.ProcessSpecificMenuBarProperty(propertyName.Substring(8), reader.Value);
							}
							else if(propertyName.StartsWith("ButtonFont-"))
							{
								buttonFont.SetProperty(propertyName.Substring(11), reader.Value);
							}
							else if(propertyName.StartsWith("ItemFont-"))
							{
								itemFont.SetProperty(propertyName.Substring(9), reader.Value);
							}
							else if(propertyName == "Groups-Counter")
							{
								counter = Convert.ToInt32(reader.Value);
							}
							else
							{
								SetProperty(propertyName, reader.Value);
							}
						}
						catch
						{
						}
					}
					// An empty WebMenu element has no groups to read, so the scan ends here.
					if(isEmpty == true)
					{
						break;
					}
					bool groupsResult = ReadGroups(reader);
					if(groupsResult == false)
					{
						return false;
					}
				}
				if(Util.IsEndElement(reader, "WebMenu"))
				{
					break;
				}
			}
			// Applied after all groups are read. When no WebMenu element or no Groups-Counter
			// attribute is found, the counter becomes 0, not its previous value.
			groups.Counter = counter;
			return true;
		}

		/// <summary>
		/// Writes a complete XML document: one WebMenu element whose attributes hold the scalar
		/// settings in alphabetical order, then the menu bar, button font and item font attributes
		/// and Groups-Counter. A Group element follows for each top-level group, with an Item
		/// element for each kept item. Each Util attribute helper receives the value, the attribute
		/// name and a default value. ClearPixelImage, UserAgent and UserData are not written.
		/// </summary>
		private bool WriteXml(XmlTextWriter writer)
		{
			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument();
			writer.WriteStartElement("WebMenu");
			bool result = Util.WriteInt32Attribute(writer, accessorKeyCode, "AccessorKeyCode", 0);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, accessorModifier.ToString(), "AccessorModifier", "None");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, backgroundColor, "BackgroundColor", "#d4d0c8");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, backgroundImage, "BackgroundImage", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, basicHTMLFile, "BasicHTMLFile", "basic.js");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, behaviorFlags.ToString(), "BehaviorFlags", "None");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32Attribute(writer, borderSize, "BorderSize", 2);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, coreLibraryFile, "CoreLibraryFile", "webmenu.js");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, dataSourceID, "DataSourceID", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, disabledTextColor, "DisabledTextColor", "#808080");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, docType.ToString(), "DocType", "HTML5");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, effect.ToString(), "Effect", "None");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, generatedPrefix, "GeneratedPrefix", "cswm");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, groupSelected, "GroupSelected", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteBoolAttribute(writer, hideOnMouseOut, "HideOnMouseOut", true);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteBoolAttribute(writer, hideSelectBoxes, "HideSelectBoxes", false);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32Attribute(writer, hideTimer, "HideTimer", 350);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteBoolAttribute(writer, includeScript, "IncludeScript", false);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, innerHighlightColor, "InnerHighlightColor", "#ffffff");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, innerShadowColor, "InnerShadowColor", "#808080");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteBoolAttribute(writer, insertHandlers, "InsertHandlers", true);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteBoolAttribute(writer, instanceScript, "InstanceScript", false);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, loaderFile, "LoaderFile", "loader.js");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, localCompilePath, "LocalCompilePath", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, localImagePath, "LocalImagePath", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, localURLPath, "LocalURLPath", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32Attribute(writer, maxTextLength, "MaxTextLength", 0);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, modernDHTMLFile, "ModernDHTMLFile", "modern.js");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, mouseCursor, "MouseCursor", "default");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, name, "Name", "WebMenu1");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, onHide, "OnHide", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, onShow, "OnShow", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, outerHighlightColor, "OuterHighlightColor", "#d4d0c8");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, outerShadowColor, "OuterShadowColor", "#404040");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteBoolAttribute(writer, overlayIEObjects, "OverlayIEObjects", true);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, popupIcon, "PopupIcon", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, popupMode.ToString(), "PopupMode", "Vertical");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, scrollDownActiveImage, "ScrollDownActiveImage", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, scrollDownEnabledImage, "ScrollDownEnabledImage", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteBoolAttribute(writer, scrollEnabled, "ScrollEnabled", false);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, scrollUpActiveImage, "ScrollUpActiveImage", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, scrollUpEnabledImage, "ScrollUpEnabledImage", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, selectedBackgroundImage, "SelectedBackgroundImage", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, selectedColor, "SelectedColor", "#0a246a");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, selectedHighlightColor, "SelectedHighlightColor", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, selectedPopupIcon, "SelectedPopupIcon", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, selectedShadowColor, "SelectedShadowColor", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, selectedTextColor, "SelectedTextColor", "#ffffff");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, serverEvents.ToString(), "ServerEvents", "Automatic");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, serverImagePath, "ServerImagePath", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, serverIncludePath, "ServerIncludePath", "");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, shadowColor, "ShadowColor", "#000000");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteBoolAttribute(writer, shadowEnabled, "ShadowEnabled", false);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32Attribute(writer, shadowStrength, "ShadowStrength", 6);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32Attribute(writer, shadowXOffset, "ShadowXOffset", 4);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32Attribute(writer, shadowYOffset, "ShadowYOffset", 4);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32Attribute(writer, showTimer, "ShowTimer", 350);
			if(result == false)
			{
				return false;
			}
			result = Util.WriteStringAttribute(writer, snippetsFile, "SnippetsFile", "snippets.txt");
			if(result == false)
			{
				return false;
			}
			result = Util.WriteInt32Attribute(writer, zIndex, "ZIndex", 999);
			if(result == false)
			{
				return false;
			}
			result = menuBar.SaveSpecificMenuBarProperties(writer);
			if(result == false)
			{
				return false;
			}
			result = buttonFont.WriteAttributes(writer);
			if(result == false)
			{
				return false;
			}
			result = itemFont.WriteAttributes(writer);
			if(result == false)
			{
				return false;
			}
			int counter = groups.Counter;
			result = Util.WriteInt32Attribute(writer, counter, "Groups-Counter", 0);
			if(result == false)
			{
				return false;
			}
			int groupCount = groups.Count;
			int groupIndex;
			for(groupIndex = 0; groupIndex < groupCount; groupIndex++)
			{
				writer.WriteStartElement("Group");
				Group group = groups[groupIndex];
				// A null prefix means plain element and attribute handling; WriteGroupsXml passes
				// its own prefix here instead.
				result = group.Serialize(writer, null);
				if(result == false)
				{
					return false;
				}
				Items items = group.Items;
				int itemCount = items.Count;
				// Trailing processed items are dropped here exactly as in WriteState, so items
				// added by ApplyLicense never appear in saved XML.
				for( ; itemCount > 0 && items[itemCount - 1].IsProcessed(); itemCount--)
				{
				}
				int itemIndex;
				for(itemIndex = 0; itemIndex < itemCount; itemIndex++)
				{
					writer.WriteStartElement("Item");
					Item item = items[itemIndex];
					result = item.WriteXml(writer, null);
					if(result == false)
					{
						return false;
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.WriteEndDocument();
			return true;
		}

		// PRIVATE METHODS ========================================================
		private void ApplyLicense()
		{
			// Adjusts the menu to the license state just before output. A licensed instance loses
			// its license when Util.LicenseMode is 0, and its counter is forced to 60 so the
			// replacement branch below runs in the same call. For an unlicensed instance,
			// evaluationCounter decides: 60 or more replaces the items, 30 to 59 or exactly -1
			// appends items, and any other value changes nothing. Only top-level groups are
			// touched, and every added item is flagged processed.
			if(isLicensed == true)
			{
				if(Util.LicenseMode == 0)
				{
					isLicensed = false;
					evaluationCounter = 60;
				}
			}
			if(isLicensed == false)
			{
				if(evaluationCounter >= 60)
				{
					// The replacement clears each group's own items, so they are gone from this
					// instance and a later save writes none of them. Mode 0 gives each group three
					// processed items, the second with a URL, and any other mode gives two.
					// Captions and the URL are decoded from encoded strings by Util.ShiftDecode at
					// run time.
					if(Util.LicenseMode == 0)
					{
						int index;
						for(index = 0; index < groups.Count; index++)
						{
							Group group = groups[index];
							group.Items.Clear();
							Item item = group.Items.Add();
							item.SetProcessed();
							item.Caption = Util.ShiftDecode("Uif!fwbmvbujpo!qfsjpe=cs?ibt!foefe-!qmfbtf!wjtju;");
							item = group.Items.Add();
							item.SetProcessed();
							item.Caption = Util.ShiftDecode("xxx/dpbmftzt/dpn");
							item.URL = Util.ShiftDecode("iuuq;00xxx/dpbmftzt/dpn");
							item = group.Items.Add();
							item.SetProcessed();
							item.Caption = Util.ShiftDecode("XfcNfov!ibt!tupqqfe=cs?gvodujpojoh/");
						}
					}
					else
					{
						int index;
						for(index = 0; index < groups.Count; index++)
						{
							Group group = groups[index];
							group.Items.Clear();
							Item item = group.Items.Add();
							item.SetProcessed();
							item.Caption = Util.ShiftDecode("Op!Mjdfotf");
							item = group.Items.Add();
							item.SetProcessed();
							item.Caption = Util.ShiftDecode("Qmfbtf!tff!zpvs=cs!0?sfhjtusbujpo!f.nbjm/");
						}
					}
				}
				else if(evaluationCounter >= 30)
				{
					int index;
					for(index = 0; index < groups.Count; index++)
					{
						// Testing the last item keeps repeated calls from stacking items: once a
						// group ends with a processed item nothing is added, and an empty group
						// always gets them. For example, a group with items A and B gains two
						// items on the first call and none on the second.
						if(groups[index].Items.Count == 0 || groups[index].Items[groups[index].Items.Count - 1].IsProcessed() == false)
						{
							Group group = groups[index];
							Item item = group.Items.Add();
							item.SetProcessed();
							item.Caption = Util.ShiftDecode("Uif!fwbmvbujpo!qfsjpe=cs?ibt!foefe-!qmfbtf!wjtju;");
							item = group.Items.Add();
							item.SetProcessed();
							item.Caption = Util.ShiftDecode("xxx/dpbmftzt/dpn");
							item.URL = Util.ShiftDecode("iuuq;00xxx/dpbmftzt/dpn");
						}
					}
				}
				else if(evaluationCounter == -1)
				{
					int index;
					for(index = 0; index < groups.Count; index++)
					{
						// Same guard as the branch above; only the first caption differs.
						if(groups[index].Items.Count == 0 || groups[index].Items[groups[index].Items.Count - 1].IsProcessed() == false)
						{
							Group group = groups[index];
							Item item = group.Items.Add();
							item.SetProcessed();
							item.Caption = Util.ShiftDecode("Fwbmvbujpo!Wfstjpo");
							item = group.Items.Add();
							item.SetProcessed();
							item.Caption = Util.ShiftDecode("xxx/dpbmftzt/dpn");
							item.URL = Util.ShiftDecode("iuuq;00xxx/dpbmftzt/dpn");
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets userDataKeyMatched when UserData is a string equal to a value decoded by
		/// Util.ShiftDecode. User data that is not a string is never compared, and a mismatch
		/// leaves the flag as it was.
		/// </summary>
		private void CheckUserData()
		{
			if(userData is string)
			{
				string key = Util.ShiftDecode("IjefCsboejoh");
				if(userData.ToString() == key)
				{
					userDataKeyMatched = true;
				}
			}
		}

		/// <summary>
		/// Refines an output type from userAgent. With no user agent the caller's type is left as
		/// passed. Otherwise, MSIE versions 7 to 10 or any Gecko or Presto token give ModernDHTML,
		/// and every other agent gives BasicHTML, overriding whatever the caller asked for.
		/// </summary>
		private void DetectBrowser(ref GenerateConstants type)
		{
			if(Util.IsNullOrEmpty(userAgent))
			{
				return;
			}
			int msie = userAgent.IndexOf("MSIE");
			int gecko = userAgent.IndexOf("Gecko");
			int presto = userAgent.IndexOf("Presto");
			// msie + 5 skips the four letters of MSIE and the character after them. For an agent
			// where MSIE 8.0 starts at index 25, index 30 holds 8. The length test keeps that
			// index inside the string, and IE10 needs one more character, hence the test against
			// 6. MSIE 6 matches none of these tests and ends as BasicHTML unless Gecko or Presto
			// also appears.
			if(msie != -1 && userAgent.Length - msie > 5 && userAgent[msie + 5] == '7')
			{
				// IE7
				type = GenerateConstants.ModernDHTML;
				return;
			}
			if(msie != -1 && userAgent.Length - msie > 5 && userAgent[msie + 5] == '8')
			{
				// IE8
				type = GenerateConstants.ModernDHTML;
				return;
			}
			if(msie != -1 && userAgent.Length - msie > 5 && userAgent[msie + 5] == '9')
			{
				// IE9
				type = GenerateConstants.ModernDHTML;
				return;
			}
			if(msie != -1 && userAgent.Length - msie > 6 && userAgent[msie + 5] == '1' && userAgent[msie + 6] == '0')
			{
				// IE10
				type = GenerateConstants.ModernDHTML;
				return;
			}
			if(gecko != -1 || presto != -1)
			{
				// FireFox, Safari, or Opera
				type = GenerateConstants.ModernDHTML;
				return;
			}
			type = GenerateConstants.BasicHTML;
		}

		/// <summary>
		/// Produces JavaScript that writes the markup on the browser side: the style sheet inside
		/// one document.write call, the loader unless instance is true, then the menu inside a
		/// second document.write call. Escaping is on only while Generator writes into the quoted
		/// JavaScript string and off for the wrapper text. Each SetEscape(true) must stay paired
		/// with its SetEscape(false), or later output would be escaped or left raw by mistake.
		/// </summary>
		private void GenerateScript(GenerateConstants type, bool instance, ScriptBuilder writer)
		{
			// Generate style sheet
			writer.Write("document.write(\"<style type=\\\"text/css\\\">");
			writer.SetEscape(true);
			Generator.GenerateStyleSheet(this, writer);
			writer.SetEscape(false);
			writer.Write("</style>\");\r\n");
			
			// Generate loader
			if(!instance)
			{
				Generator.GenerateLoader(this, type, writer);
			}

			// Generate WebMenu
			writer.Write("\r\ndocument.write(\"");
			writer.SetEscape(true);
			Generator.GenerateMenu(this, type, writer);
			writer.SetEscape(false);
			writer.Write("\");\r\n");
		}

		/// <summary>
		/// Builds the full output for RenderControl. The type starts as BasicHTML and DetectBrowser
		/// may change it, and ApplyLicense runs before any generation so its added items appear in
		/// the output. instanceScript wins over includeScript, and with neither set the style
		/// element and the menu markup are written directly, without a script wrapper.
		/// </summary>
		private void Render(ScriptBuilder writer)
		{
			// Detect browser
			GenerateConstants type = GenerateConstants.BasicHTML;
			DetectBrowser(ref type);

			// Check license
			ApplyLicense();

			// Generate WebMenu
			if(instanceScript)
			{
				GenerateScript(type, true, writer);
				return;
			}
			if(includeScript)
			{
				GenerateScript(type, false, writer);
				return;
			}
			writer.Write("\r\n<style type=\"text/css\">");
			Generator.GenerateStyleSheet(this, writer);
			writer.Write("</style>");
			Generator.GenerateMenu(this, type, writer);
		}

		/// <summary>
		/// Depth-first search that tests the parent's ID, then recurses into the sub-group of each
		/// item in order, returning the first match. IDs are compared with ordinal string equality,
		/// and null IDs never match. A group two levels down is found only if no earlier branch
		/// holds a group with the same ID.
		/// </summary>
		private Group FindGroupIn(Group parent, string identifier)
		{
			// Check parameters
			if(parent == null || identifier == null)
			{
				return null;
			}
			
			// Check parent group
			string id = parent.ID;
			if(id != null)
			{
				if(id == identifier)
				{
					return parent;
				}
			}

			// Check child groups
			Items items = parent.Items;
			int count = items.Count;
			int index;
			for(index = 0; index < count; index++)
			{
				Item item = items[index];
				Group childGroup = item.Group;
				if(childGroup != null)
				{
					Group found = FindGroupIn(childGroup, identifier);
					if(found != null)
					{
						return found;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Pre-order search: each item's own ID is tested before its sub-group is searched, so a
		/// matching item wins over any match inside its children or in later siblings. The ID of
		/// the parent group itself is never compared.
		/// </summary>
		private Item FindItemIn(Group parent, string identifier)
		{
			// Check parameters
			if(parent == null || identifier == null)
			{
				return null;
			}
			
			// Check child items
			Items items = parent.Items;
			int count = items.Count;
			int index;
			for(index = 0; index < count; index++)
			{
				Item item = items[index];
				string id = item.ID;
				if(id != null)
				{
					if(id == identifier)
					{
						return item;
					}
				}
				Group childGroup = item.Group;
				if(childGroup != null)
				{
					Item found = FindItemIn(childGroup, identifier);
					if(found != null)
					{
						return found;
					}
				}
			}
			return null;
		}

		// INTERNAL METHODS =======================================================
		internal bool IsDesignerHost()
		{
			// Always false in this class, so DetectedBrowser always goes through DetectBrowser.
			return false;
		}

		internal bool IsLicensed()
		{
			// Check license
			return isLicensed;
		}

		internal bool IsUserDataKeyMatched()
		{
			return userDataKeyMatched;
		}

		internal bool IsDesignerPreview()
		{
			return false;
		}

		internal bool IsDesignerStudio()
		{
			return false;
		}

		/// <summary>
		/// Hashes two strings into a 31-bit value returned through keyValue; CheckLicense passes
		/// this method as a StringPairValidator. The machine key must be at least three UTF-8
		/// bytes, or false is returned and keyValue is left unchanged; the control key may be
		/// empty. For each byte, the hash is multiplied by a factor chosen by the byte's parity and
		/// XORed with a constant, and an odd hash gets a small addend. The products leave the int
		/// range, so the result relies on unchecked wrap-around. The final mask clears the sign
		/// bit.
		/// </summary>
		internal bool ComputeKey1(string machineKey, string controlKey, ref uint keyValue)
		{
			// Check parameters
			if(machineKey == null || controlKey == null)
			{
				return false;
			}

			// Check machine key
			byte[] bytes = Encoding.UTF8.GetBytes(machineKey);
			int length = bytes.Length;
			if(length < 3)
			{
				return false;
			}
			int hash = 525169288;
			int index;
			for(index = 0; index < length; index++)
			{
				byte value = bytes[index];
				if(value % 2 != 0)
				{
					// For example, byte 0x41 is odd, so the hash is multiplied by 53 + 65 = 118.
					// Byte 0x42 is even and multiplies it by 143 - 66 = 77. Even bytes above 143
					// give a negative factor, and since 143 is odd the even factor is never zero.
					hash *= 53 + value;
					hash ^= 1059264871;
				}
				else
				{
					hash *= 143 - value;
					hash ^= 763942038;
				}
				if(hash % 2 != 0)
				{
					hash += 61;
				}
			}

			// Check control key
			bytes = Encoding.UTF8.GetBytes(controlKey);
			length = bytes.Length;
			for(index = 0; index < length; index++)
			{
				byte value = bytes[index];
				if(value % 2 != 0)
				{
					hash *= 153 + value;
					hash ^= 781295474;
				}
				else
				{
					hash *= 25 + value;
					hash ^= 662792891;
				}
				if(hash % 2 != 0)
				{
					hash += 107;
				}
			}

			// Generated successfully
			keyValue = (uint)(hash & 2147483647);
			return true;
		}

		/// <summary>
		/// Same scheme as ComputeKey1, with a different seed, factors, XOR constants and odd-hash
		/// addends. The same three-byte minimum on the machine key applies, and the result is
		/// masked to 31 bits.
		/// </summary>
		internal bool ComputeKey2(string machineKey, string controlKey, ref uint keyValue)
		{
			// Check parameters
			if(machineKey == null || controlKey == null)
			{
				return false;
			}

			// Check machine key
			byte[] bytes = Encoding.UTF8.GetBytes(machineKey);
			int length = bytes.Length;
			if(length < 3)
			{
				return false;
			}
			int hash = 1375122682;
			int index;
			for(index = 0; index < length; index++)
			{
				byte value = bytes[index];
				if(value % 2 != 0)
				{
					hash *= 199 + value;
					hash ^= 640283208;
				}
				else
				{
					hash *= 209 - value;
					hash ^= 866729983;
				}
				if(hash % 2 != 0)
				{
					hash += 163;
				}
			}

			// Check control key
			bytes = Encoding.UTF8.GetBytes(controlKey);
			length = bytes.Length;
			for(index = 0; index < length; index++)
			{
				byte value = bytes[index];
				if(value % 2 != 0)
				{
					hash *= 89 + value;
					hash ^= 1523736462;
				}
				else
				{
					hash *= 149 + value;
					hash ^= 1173232044;
				}
				if(hash % 2 != 0)
				{
					hash += 209;
				}
			}

			// Generated successfully
			keyValue = (uint)(hash & 2147483647);
			return true;
		}

		/// <summary>
		/// Adds a fixed offset after ComputeKey2's 31-bit mask, so results run from 2045429412 up
		/// to 2147483647 + 2045429412 = 4192913059, which still fits in a uint without wrapping. If
		/// ComputeKey2 fails, keyValue is left unchanged.
		/// </summary>
		internal bool ComputeKey2Offset(string machineKey, string controlKey, ref uint keyValue)
		{
			bool result = ComputeKey2(machineKey, controlKey, ref keyValue);
			if(result == false)
			{
				return false;
			}
			keyValue += 2045429412;
			return true;
		}

		/// <summary>
		/// Like ComputeKey1, but each byte is reinterpreted as an sbyte, so UTF-8 bytes of 128 and
		/// up become negative. C# keeps the sign in %, so an odd negative value gives -1, which
		/// still counts as odd. For example, byte 0xC3 becomes -61, takes the odd branch and
		/// multiplies the hash by 87 - 61 = 26.
		/// </summary>
		internal bool ComputeKey3(string machineKey, string controlKey, ref uint keyValue)
		{
			// Check parameters
			if(machineKey == null || controlKey == null)
			{
				return false;
			}

			// Check machine key
			byte[] bytes = Encoding.UTF8.GetBytes(machineKey);
			int length = bytes.Length;
			if(length < 3)
			{
				return false;
			}
			int hash = 1576706602;
			int index;
			for(index = 0; index < length; index++)
			{
				sbyte value = (sbyte)bytes[index];
				if(value % 2 != 0)
				{
					hash *= 87 + value;
					hash ^= 2109194237;
				}
				else
				{
					hash *= 99 - value;
					hash ^= 2004794237;
				}
				if(hash % 2 != 0)
				{
					hash += 31;
				}
			}

			// Check control key
			bytes = Encoding.UTF8.GetBytes(controlKey);
			length = bytes.Length;
			for(index = 0; index < length; index++)
			{
				sbyte value = (sbyte)bytes[index];
				if(value % 2 != 0)
				{
					hash *= 197 + value;
					hash ^= 2004803319;
				}
				else
				{
					hash *= 11 + value;
					hash ^= 2104999645;
				}
				if(hash % 2 != 0)
				{
					hash += 55;
				}
			}

			// Generated successfully
			keyValue = (uint)(hash & 2147483647);
			return true;
		}

		/// <summary>
		/// Uses an unsigned hash and no final mask, so keyValue can use all 32 bits. Each factor is
		/// computed as an int and then cast to uint. For an even byte above 67, such as 100, 67 -
		/// 100 = -33 becomes 4294967263 through the unchecked cast.
		/// </summary>
		internal bool ComputeKey4(string machineKey, string controlKey, ref uint keyValue)
		{
			// Check parameters
			if(machineKey == null || controlKey == null)
			{
				return false;
			}

			// Check machine key
			byte[] bytes = Encoding.UTF8.GetBytes(machineKey);
			int length = bytes.Length;
			if(length < 3)
			{
				return false;
			}
			uint hash = 895916090;
			int index;
			for(index = 0; index < length; index++)
			{
				sbyte value = (sbyte)bytes[index];
				if(value % 2 != 0)
				{
					hash *= (uint)(151 + value);
					hash ^= 3957059583;
				}
				else
				{
					hash *= (uint)(67 - value);
					hash ^= 3219906027;
				}
				if(hash % 2 != 0)
				{
					hash += 81;
				}
			}

			// Check control key
			bytes = Encoding.UTF8.GetBytes(controlKey);
			length = bytes.Length;
			for(index = 0; index < length; index++)
			{
				sbyte value = (sbyte)bytes[index];
				if(value % 2 != 0)
				{
					hash *= (uint)(221 + value);
					hash ^= 3741040603;
				}
				else
				{
					hash *= (uint)(179 + value);
					hash ^= 3688857047;
				}
				if(hash % 2 != 0)
				{
					hash += 19;
				}
			}

			// Generated successfully
			keyValue = hash;
			return true;
		}

		/// <summary>
		/// Unsigned like ComputeKey4, but the addend is applied when the hash is even, not odd.
		/// Because 33 and 87 are odd, the hash is odd after every byte, and since the machine key
		/// has at least three bytes the result is always odd. Even bytes from 12 to 126 make 11 -
		/// value negative, which the cast turns into a large unsigned factor.
		/// </summary>
		internal bool ComputeKey5(string machineKey, string controlKey, ref uint keyValue)
		{
			// Check parameters
			if(machineKey == null || controlKey == null)
			{
				return false;
			}

			// Check machine key
			byte[] bytes = Encoding.UTF8.GetBytes(machineKey);
			int length = bytes.Length;
			if(length < 3)
			{
				return false;
			}
			uint hash = 2842787963;
			int index;
			for(index = 0; index < length; index++)
			{
				sbyte value = (sbyte)bytes[index];
				if(value % 2 != 0)
				{
					hash *= (uint)(235 + value);
					hash ^= 3690978747;
				}
				else
				{
					hash *= (uint)(11 - value);
					hash ^= 4025413367;
				}
				if(hash % 2 == 0)
				{
					hash += 33;
				}
			}

			// Check control key
			bytes = Encoding.UTF8.GetBytes(controlKey);
			length = bytes.Length;
			for(index = 0; index < length; index++)
			{
				sbyte value = (sbyte)bytes[index];
				if(value % 2 != 0)
				{
					hash *= (uint)(11 + value);
					hash ^= 3958226365;
				}
				else
				{
					hash *= (uint)(141 + value);
					hash ^= 2075638719;
				}
				if(hash % 2 == 0)
				{
					hash += 87;
				}
			}

			// Generated successfully
			keyValue = hash;
			return true;
		}

		/// <summary>
		/// Adds the offset with unsigned wrap-around. ComputeKey5's result is always odd and the
		/// offset is even, so the sum is always odd too. CheckLicense tries this validator first.
		/// </summary>
		internal bool ComputeKey5Offset(string machineKey, string controlKey, ref uint keyValue)
		{
			bool result = ComputeKey5(machineKey, controlKey, ref keyValue);
			if(result == false)
			{
				return false;
			}
			keyValue += 1313287794;
			return true;
		}

		/// <summary>
		/// Repeats ComputeKey1's hashing but adds its offset before the 31-bit mask. Unlike
		/// ComputeKey2Offset and ComputeKey5Offset, the result therefore stays within 0 to
		/// 2147483647; the addition may wrap past the int range first, and the mask absorbs that.
		/// </summary>
		internal bool ComputeKey1Offset(string machineKey, string controlKey, ref uint keyValue)
		{
			// Check parameters
			if(machineKey == null || controlKey == null)
			{
				return false;
			}

			// Check machine key
			byte[] bytes = Encoding.UTF8.GetBytes(machineKey);
			int length = bytes.Length;
			if(length < 3)
			{
				return false;
			}
			int hash = 525169288;
			int index;
			for(index = 0; index < length; index++)
			{
				byte value = bytes[index];
				if(value % 2 != 0)
				{
					hash *= 53 + value;
					hash ^= 1059264871;
				}
				else
				{
					hash *= 143 - value;
					hash ^= 763942038;
				}
				if(hash % 2 != 0)
				{
					hash += 61;
				}
			}

			// Check control key
			bytes = Encoding.UTF8.GetBytes(controlKey);
			length = bytes.Length;
			for(index = 0; index < length; index++)
			{
				byte value = bytes[index];
				if(value % 2 != 0)
				{
					hash *= 153 + value;
					hash ^= 781295474;
				}
				else
				{
					hash *= 25 + value;
					hash ^= 662792891;
				}
				if(hash % 2 != 0)
				{
					hash += 107;
				}
			}

			// Convert machine key
			hash += 774499044;

			// Generated successfully
			keyValue = (uint)(hash & 2147483647);
			return true;
		}

		/// <summary>
		/// Tries four key names, each decoded by Util.ShiftDecode and paired with a validator, in a
		/// fixed order: ComputeKey5Offset, ComputeKey2Offset, ComputeKey1, then ComputeKey1Offset.
		/// It stops at the first pair that Util.IsLicensed accepts with the current userData, and a
		/// success sets isLicensed and zeroes evaluationCounter. If all four fail, a counter of 0
		/// is kept as is and any other value is replaced by Util.GetTrialDays. An instance that is
		/// already licensed returns at once, so a later UserData change cannot revoke the license
		/// here.
		/// </summary>
		internal void CheckLicense()
		{
			if(isLicensed == true)
			{
				return;
			}
			string registryKey;
			StringPairValidator handler;
			registryKey = Util.ShiftDecode("Tpguxbsf]Dpbmftzt]DTXfcNfov/NWD");
			handler = new StringPairValidator(ComputeKey5Offset);
			bool result = Util.IsLicensed(registryKey, 7, userData, handler);
			if(result == false)
			{
				registryKey = Util.ShiftDecode("Tpguxbsf]Dpbmftzt]VJFohjoft/NWD");
				handler = new StringPairValidator(ComputeKey2Offset);
				result = Util.IsLicensed(registryKey, 7, userData, handler);
			}
			if(result == false)
			{
				registryKey = Util.ShiftDecode("Tpguxbsf]Dpbmftzt]VJFohjoft/Dpnqmfuf");
				handler = new StringPairValidator(ComputeKey1);
				result = Util.IsLicensed(registryKey, 7, userData, handler);
			}
			if(result == false)
			{
				registryKey = Util.ShiftDecode("Tpguxbsf]Dpbmftzt]XNDpnqmfuf");
				handler = new StringPairValidator(ComputeKey1Offset);
				result = Util.IsLicensed(registryKey, 7, userData, handler);
			}
			if(result == false)
			{
				if(evaluationCounter == 0)
				{
					return;
				}
				string evaluationKey = Util.ShiftDecode("Mjdfotft]7497CC31.1768.9CC:.D11E.7:9:6BE7::16");
				evaluationCounter = Util.GetTrialDays(evaluationKey, 117);
				return;
			}
			isLicensed = true;
			evaluationCounter = 0;
		}

		/// <summary>
		/// Writes only Group and Item elements, without the enclosing WebMenu element or its
		/// attributes, to the caller's writer with an optional name prefix. With no groups it
		/// returns false before writing anything, the same value it gives for a failed group or
		/// item, so false covers both cases.
		/// </summary>
		internal bool WriteGroupsXml(XmlTextWriter writer, string prefix)
		{
			// Check groups collection
			int groupCount = groups.Count;
			if(groupCount == 0)
			{
				return false;
			}

			// Prepare element name
			string groupElement = "Group";
			// The prefix is prepended as is: prefix wm gives the elements wmGroup and wmItem, and
			// a null or empty prefix leaves Group and Item. The same prefix is passed to each
			// group's Serialize and each item's WriteXml.
			if(Util.IsNullOrEmpty(prefix) == false)
			{
				groupElement = prefix + groupElement;
			}
			string itemElement = "Item";
			if(Util.IsNullOrEmpty(prefix) == false)
			{
				itemElement = prefix + itemElement;
			}

			// Save groups collection
			int groupIndex;
			for(groupIndex = 0; groupIndex < groupCount; groupIndex++)
			{
				writer.WriteStartElement(groupElement);
				Group group = groups[groupIndex];
				bool result = group.Serialize(writer, prefix);
				if(result == false)
				{
					return false;
				}
				Items items = group.Items;
				int itemCount = items.Count;
				for( ; itemCount > 0 && items[itemCount - 1].IsProcessed(); itemCount--)
				{
				}
				int itemIndex;
				for(itemIndex = 0; itemIndex < itemCount; itemIndex++)
				{
					writer.WriteStartElement(itemElement);
					Item item = items[itemIndex];
					result = item.WriteXml(writer, prefix);
					if(result == false)
					{
						return false;
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}

			// Saved successfully
			return true;
		}

		/// <summary>
		/// Returns the About text as HTML, turning each CRLF into a br tag. MvcHtmlString.Create
		/// marks the result as already encoded, so a Razor view writes it without further escaping.
		/// </summary>
		[System.ComponentModel.Description("Renders the about information for this control.")]
		public System.Web.Mvc.MvcHtmlString RenderAbout()
		{
			return System.Web.Mvc.MvcHtmlString.Create(this.About.Replace("\r\n", "<br />"));
		}

		/// <summary>
		/// Entry point for a view. A ScriptBuilder created with a null first argument and the
		/// generated prefix collects Render's output, which is returned as an MvcHtmlString so the
		/// markup is not HTML-encoded again.
		/// </summary>
		[System.ComponentModel.Description("Renders the required code for this control instance.")]
		public System.Web.Mvc.MvcHtmlString RenderControl()
		{
			// Generate string buffer
			ScriptBuilder buffer = new ScriptBuilder(null, generatedPrefix);

			// Generate WebMenu
			Render(buffer);
			return System.Web.Mvc.MvcHtmlString.Create(buffer.GetOutput());
		}

		// PUBLIC MEMBERS =========================================================
		public WebMenu()
		{
			// Reset runs first because it does not touch isLicensed, evaluationCounter or
			// userDataKeyMatched, which are set next. evaluationCounter starts at 30, which is not
			// 0, so CheckLicense replaces it with Util.GetTrialDays when no validator succeeds.
			Reset();
			isLicensed = false;
			evaluationCounter = 30;
			userDataKeyMatched = false;
			CheckLicense();
		}

		/// <summary>
		/// Builds a four-line text. The status text is chosen from isLicensed, an evaluationCounter
		/// of 0 or -1 and Util.LicenseMode, each decoded by Util.ShiftDecode. The bit width comes
		/// from IntPtr.Size, where 8 means a 64-bit process. The lines are joined with CRLF, which
		/// RenderAbout turns into br tags.
		/// </summary>
		[Description("Returns about information for the webmenu control.")]
		[Browsable(false)]
		public virtual string About
		{
			get
			{
				string status;
				if(isLicensed == false)
				{
					if(evaluationCounter == 0)
					{
						status = Util.ShiftDecode("Fwbmvbujpo");
					}
					else if(evaluationCounter == -1)
					{
						status = Util.ShiftDecode("Usjbm");
					}
					else if(Util.LicenseMode == 0)
					{
						status = Util.ShiftDecode("Fyqjsfe");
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
				string framework = "MVC 3";
				string bits = "32";
				if(IntPtr.Size == 8)
				{
					bits = "64";
				}
				string format = "Norsarex WebMenu for {0}\r\nVersion {1}.{2} - Build {3} ({4})\r\nDesigned for ASP.NET {5} ({6}-bit)\r\nCopyright (c) 2000-2024 Norsarex, Inc.";
				object[] arguments = new object[7];
				arguments[0] = "ASP.NET MVC";
				arguments[1] = (ushort)7;
				arguments[2] = (ushort)0;
				arguments[3] = (ushort)130;
				arguments[4] = status;
				arguments[5] = framework;
				arguments[6] = bits;
				return string.Format(format, arguments);
			}
		}

		/// <summary>
		/// Setting the user data runs CheckLicense with the new value, then CheckUserData; the
		/// getter returns the object as stored. An instance that is already licensed stays licensed
		/// whatever is set.
		/// </summary>
		[Description("Returns/sets the user data of the webmenu control.")]
		[Browsable(false)]
		public virtual object UserData
		{
			get
			{
				return userData;
			}
			set
			{
				userData = value;
				CheckLicense();
				CheckUserData();
			}
		}

		[Browsable(false)]
		[Description("Returns the groups collection object.")]
		public virtual Groups Groups
		{
			get
			{
				return groups;
			}
		}

		[Description("Returns the item font object.")]
		[Category("Objects")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual ItemFont ItemFont
		{
			get
			{
				return itemFont;
			}
		}

		[Category("Behavior")]
		[DefaultValue(true)]
		[Description("Returns/sets whether a mouse out hides the webmenu control.")]
		public virtual bool HideOnMouseOut
		{
			get
			{
				return hideOnMouseOut;
			}
			set
			{
				hideOnMouseOut = value;
			}
		}

		[Category("Behavior")]
		[DefaultValue(EffectConstants.None)]
		[Description("Returns/sets the display effect for the webmenu control.")]
		public virtual EffectConstants Effect
		{
			get
			{
				return effect;
			}
			set
			{
				// Only 0 to 4 are accepted. SetProperty goes through this setter, so an
				// out-of-range XML value is rejected there, while ReadState bypasses the check.
				if((int)value < 0 || (int)value > 4)
				{
					throw new Exception("Invalid property value");
				}
				effect = value;
			}
		}

		[Description("Returns/sets the z-index position of the webmenu control.")]
		[DefaultValue(999)]
		[Category("Layout")]
		public virtual int ZIndex
		{
			get
			{
				return zIndex;
			}
			set
			{
				zIndex = value;
			}
		}

		[Description("Returns/sets the maximum text length for the item captions.")]
		[DefaultValue(0)]
		[Category("Appearance")]
		public virtual int MaxTextLength
		{
			get
			{
				return maxTextLength;
			}
			set
			{
				// Negative lengths throw. Zero is allowed and is the default.
				if(value < 0)
				{
					throw new Exception("Invalid property value");
				}
				maxTextLength = value;
			}
		}

		[Category("Layout")]
		[DefaultValue(2)]
		[Description("Returns/sets the border size for the webmenu control.")]
		public virtual int BorderSize
		{
			get
			{
				return borderSize;
			}
			set
			{
				// Accepts only 0, 1 or 2; any other value throws and leaves the current size.
				if(value < 0 || value > 2)
				{
					throw new Exception("Invalid property value");
				}
				borderSize = value;
			}
		}

		[Description("Returns/sets the hide timer for the webmenu control.")]
		[Category("Behavior")]
		[DefaultValue(350)]
		public virtual int HideTimer
		{
			get
			{
				return hideTimer;
			}
			set
			{
				hideTimer = value;
			}
		}

		[Description("Returns/sets the outer highlight color of the webmenu control.")]
		[Category("Appearance")]
		[DefaultValue("#d4d0c8")]
		public virtual string OuterHighlightColor
		{
			get
			{
				return outerHighlightColor;
			}
			set
			{
				outerHighlightColor = Util.NormalizeBlank(value);
			}
		}

		[Category("Appearance")]
		[Description("Returns/sets the outer shadow color of the webmenu control.")]
		[DefaultValue("#404040")]
		public virtual string OuterShadowColor
		{
			get
			{
				return outerShadowColor;
			}
			set
			{
				outerShadowColor = Util.NormalizeBlank(value);
			}
		}

		[Description("Returns/sets the inner highlight color of the webmenu control.")]
		[Category("Appearance")]
		[DefaultValue("#ffffff")]
		public virtual string InnerHighlightColor
		{
			get
			{
				return innerHighlightColor;
			}
			set
			{
				innerHighlightColor = Util.NormalizeBlank(value);
			}
		}

		[Category("Appearance")]
		[DefaultValue("#808080")]
		[Description("Returns/sets the inner shadow color of the webmenu control.")]
		public virtual string InnerShadowColor
		{
			get
			{
				return innerShadowColor;
			}
			set
			{
				innerShadowColor = Util.NormalizeBlank(value);
			}
		}

		[Description("Returns/sets the background color of the webmenu control.")]
		[Category("Appearance")]
		[DefaultValue("#d4d0c8")]
		public virtual string BackgroundColor
		{
			get
			{
				return backgroundColor;
			}
			set
			{
				backgroundColor = Util.NormalizeBlank(value);
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual string ClearPixelImage
		{
			get
			{
				return clearPixelImage;
			}
			set
			{
				clearPixelImage = Util.NormalizeBlank(value);
			}
		}

		[Description("Returns/sets the selected color of the webmenu control.")]
		[Category("Appearance")]
		[DefaultValue("#0a246a")]
		public virtual string SelectedColor
		{
			get
			{
				return selectedColor;
			}
			set
			{
				selectedColor = Util.NormalizeBlank(value);
			}
		}

		[DefaultValue("#ffffff")]
		[Category("Appearance")]
		[Description("Returns/sets the selected text color of the webmenu control.")]
		public virtual string SelectedTextColor
		{
			get
			{
				return selectedTextColor;
			}
			set
			{
				selectedTextColor = Util.NormalizeBlank(value);
			}
		}

		[Description("Returns/sets the popup icon for the webmenu control.")]
		[Category("Appearance")]
		[DefaultValue("")]
		public virtual string PopupIcon
		{
			get
			{
				return popupIcon;
			}
			set
			{
				popupIcon = Util.NormalizeBlank(value);
			}
		}

		[Category("Appearance")]
		[DefaultValue("")]
		[Description("Returns/sets the selected popup icon for the webmenu control.")]
		public virtual string SelectedPopupIcon
		{
			get
			{
				return selectedPopupIcon;
			}
			set
			{
				selectedPopupIcon = Util.NormalizeBlank(value);
			}
		}

		[Description("Generates webmenu source code.")]
		public virtual string GenerateWebMenu(GenerateConstants type)
		{
			// ApplyLicense runs before the parameter check, so a call that then throws for an
			// invalid type may already have changed the groups. Only 0 and 1 are accepted, and a
			// non-empty UserAgent then overrides the value through DetectBrowser.
			ApplyLicense();
			if((int)type < 0 || (int)type > 1)
			{
				throw new Exception("Invalid parameter value");
			}
			DetectBrowser(ref type);
			ScriptBuilder buffer = new ScriptBuilder(null, generatedPrefix);
			Generator.GenerateMenu(this, type, buffer);
			return buffer.GetOutput();
		}

		[Description("Generates style sheet source code.")]
		public virtual string GenerateStyleSheet()
		{
			// ApplyLicense runs here too, so calling this method alone may still add processed
			// items to the groups.
			ApplyLicense();
			ScriptBuilder buffer = new ScriptBuilder(null, generatedPrefix);
			Generator.GenerateStyleSheet(this, buffer);
			return buffer.GetOutput();
		}

		[Description("Generates java script source code.")]
		public virtual string GenerateJavaScript(GenerateConstants type)
		{
			// Same checks as GenerateWebMenu, but only the loader script is produced, without
			// style or menu markup.
			ApplyLicense();
			if((int)type < 0 || (int)type > 1)
			{
				throw new Exception("Invalid parameter value");
			}
			DetectBrowser(ref type);
			ScriptBuilder buffer = new ScriptBuilder(null, generatedPrefix);
			Generator.GenerateLoader(this, type, buffer);
			return buffer.GetOutput();
		}

		[Description("Generates on-resize event source code.")]
		public virtual string GenerateOnResizeEvent()
		{
			// Generator returns the finished string itself; no ScriptBuilder or prefix is involved
			// here.
			ApplyLicense();
			return Generator.GenerateOnResizeEvent(this);
		}

		[Description("Loads the webmenu state from the specified file.")]
		public virtual void LoadState(string file)
		{
			// The file is opened read-only but shared for reading and writing. The first int must
			// equal StateHeader. If it does not, or if ReadState fails, a generic Exception is
			// thrown after the using block disposes the stream. Fields read before a failure keep
			// their new values.
			using(FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				int header = 0;
				bool result = Util.ReadInt32(stream, ref header);
				if(result == true && header == StateHeader)
				{
					result = ReadState(stream);
				}
				else
				{
					result = false;
				}
				if(result == false)
				{
					throw new Exception("File I/O error occurred");
				}
			}
		}

		[Description("Loads the webmenu state from the specified stream.")]
		public virtual void LoadState(Stream stream)
		{
			// Reads from the stream's current position and does not close it; the caller owns the
			// stream.
			int header = 0;
			bool result = Util.ReadInt32(stream, ref header);
			if(result == true && header == StateHeader)
			{
				result = ReadState(stream);
			}
			else
			{
				result = false;
			}
			if(result == false)
			{
				throw new Exception("Stream I/O error occurred");
			}
		}

		[Description("Saves the webmenu state to the specified file.")]
		public virtual void SaveState(string file)
		{
			// FileMode.Create truncates an existing file. A failed write throws after part of the
			// file has been written.
			using(FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
			{
				bool result = Util.WriteInt32(stream, StateHeader);
				if(result == true)
				{
					result = WriteState(stream);
				}
				if(result == false)
				{
					throw new Exception("File I/O error occurred");
				}
			}
		}

		[Description("Saves the webmenu state to the specified stream.")]
		public virtual void SaveState(Stream stream)
		{
			// Writes at the stream's current position and leaves the stream open for the caller.
			bool result = Util.WriteInt32(stream, StateHeader);
			if(result == true)
			{
				result = WriteState(stream);
			}
			if(result == false)
			{
				throw new Exception("Stream I/O error occurred");
			}
		}

		[Description("Resets the webmenu control to the default state.")]
		public virtual void Reset()
		{
			// Restores every setting, including new groups, font and menu bar objects, but leaves
			// the license fields and userDataKeyMatched as they are. userData is cleared here
			// without rerunning CheckLicense. For the fields ReadState fills with defaults on old
			// builds, these values match, apart from docType and the menu bar display mode that
			// ReadState sets.
			userData = null;
			groups = new Groups();
			itemFont = new ItemFont();
			hideOnMouseOut = true;
			effect = EffectConstants.None;
			zIndex = 999;
			maxTextLength = 0;
			borderSize = 2;
			hideTimer = 350;
			outerHighlightColor = "#d4d0c8";
			outerShadowColor = "#404040";
			innerHighlightColor = "#ffffff";
			innerShadowColor = "#808080";
			backgroundColor = "#d4d0c8";
			clearPixelImage = null;
			selectedColor = "#0a246a";
			selectedTextColor = "#ffffff";
			popupIcon = null;
			selectedPopupIcon = null;
			userAgent = null;
			backgroundImage = null;
			disabledTextColor = "#808080";
			hideSelectBoxes = false;
			shadowEnabled = false;
			shadowStrength = 6;
			shadowXOffset = 4;
			shadowYOffset = 4;
			shadowColor = "#000000";
			onShow = null;
			onHide = null;
			behaviorFlags = BehaviorConstants.None;
			showTimer = 350;
			overlayIEObjects = true;
			buttonFont = new ButtonFont();
			menuBar = new MenuBar();
			generatedPrefix = "cswm";
			scrollEnabled = false;
			scrollUpEnabledImage = null;
			scrollUpActiveImage = null;
			scrollDownEnabledImage = null;
			scrollDownActiveImage = null;
			docType = DocTypeConstants.HTML5;
			selectedHighlightColor = null;
			selectedShadowColor = null;
			selectedBackgroundImage = null;
			accessorKeyCode = 0;
			accessorModifier = AccessorModifierConstants.None;
			insertHandlers = true;
			mouseCursor = "default";
			popupMode = PopupModeConstants.Vertical;
			groupSelected = "";
			name = "WebMenu1";
			includeScript = false;
			instanceScript = false;
			serverEvents = ServerEventsConstants.Automatic;
			dataSourceID = "";
			localImagePath = null;
			serverImagePath = null;
			localURLPath = null;
			localCompilePath = null;
			serverIncludePath = null;
			loaderFile = "loader.js";
			snippetsFile = "snippets.txt";
			basicHTMLFile = "basic.js";
			modernDHTMLFile = "modern.js";
			coreLibraryFile = "webmenu.js";
		}

		[Description("Loads the webmenu xml from the specified file.")]
		public virtual void LoadXml(string file)
		{
			XmlTextReader reader = new XmlTextReader(file);
			// DTD content is ignored and no resolver is set, so no external DTD or entity is
			// fetched while parsing. The reader is closed in finally even when ReadXml throws, and
			// a false result then becomes an Exception.
			reader.DtdProcessing = DtdProcessing.Ignore;
			reader.XmlResolver = null;
			bool result;
			try
			{
				result = ReadXml(reader);
			}
			finally
			{
				reader.Close();
			}
			if(result == false)
			{
				throw new Exception("File I/O error occurred");
			}
		}

		[Description("Loads the webmenu xml from the specified reader.")]
		public virtual void LoadXml(XmlTextReader reader)
		{
			// Reads from the caller's reader without closing it. The reader must be positioned at
			// or before the WebMenu element, since ReadXml only scans forward for it.
			bool result = ReadXml(reader);
			if(result == false)
			{
				throw new Exception("XmlTextReader I/O error occurred");
			}
		}

		[Description("Saves the webmenu xml to the specified file.")]
		public virtual void SaveXml(string file)
		{
			// A null encoding makes XmlTextWriter write UTF-8. The file is created, or overwritten
			// if it exists.
			XmlTextWriter writer = new XmlTextWriter(file, null);
			bool result = WriteXml(writer);
			writer.Close();
			if(result == false)
			{
				throw new Exception("File I/O error occurred");
			}
		}

		[Description("Saves the webmenu xml to the specified writer.")]
		public virtual void SaveXml(XmlTextWriter writer)
		{
			// WriteXml starts and ends a whole document on this writer and sets its Formatting to
			// Indented; the writer is not closed.
			bool result = WriteXml(writer);
			if(result == false)
			{
				throw new Exception("XmlTextWriter I/O error occurred");
			}
		}

		[Description("Returns/sets the user agent for the webmenu control.")]
		[Browsable(false)]
		public virtual string UserAgent
		{
			get
			{
				return userAgent;
			}
			set
			{
				userAgent = Util.NormalizeBlank(value);
			}
		}

		[Description("Returns/sets the background image for the webmenu control.")]
		[Category("Appearance")]
		[DefaultValue("")]
		public virtual string BackgroundImage
		{
			get
			{
				return backgroundImage;
			}
			set
			{
				backgroundImage = Util.NormalizeBlank(value);
			}
		}

		[Category("Appearance")]
		[Description("Returns/sets the disabled text color of the webmenu control.")]
		[DefaultValue("#808080")]
		public virtual string DisabledTextColor
		{
			get
			{
				return disabledTextColor;
			}
			set
			{
				disabledTextColor = Util.NormalizeBlank(value);
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool HideSelectBoxes
		{
			get
			{
				return hideSelectBoxes;
			}
			set
			{
				hideSelectBoxes = value;
			}
		}

		[Description("Returns/sets the enabled state of the shadow effect.")]
		[Category("Appearance")]
		[DefaultValue(false)]
		public virtual bool ShadowEnabled
		{
			get
			{
				return shadowEnabled;
			}
			set
			{
				shadowEnabled = value;
			}
		}

		[Description("Returns/sets the shadow strength for the webmenu control.")]
		[Category("Appearance")]
		[DefaultValue(6)]
		public virtual int ShadowStrength
		{
			get
			{
				return shadowStrength;
			}
			set
			{
				// Only 1 to 100 inclusive are accepted here; ReadState is not bound by this range.
				if(value < 1 || value > 100)
				{
					throw new Exception("Invalid property value");
				}
				shadowStrength = value;
			}
		}

		[DefaultValue(4)]
		[Category("Appearance")]
		[Description("Returns/sets the shadow x-offset for the webmenu control.")]
		public virtual int ShadowXOffset
		{
			get
			{
				return shadowXOffset;
			}
			set
			{
				shadowXOffset = value;
			}
		}

		[Category("Appearance")]
		[DefaultValue(4)]
		[Description("Returns/sets the shadow y-offset for the webmenu control.")]
		public virtual int ShadowYOffset
		{
			get
			{
				return shadowYOffset;
			}
			set
			{
				shadowYOffset = value;
			}
		}

		[Category("Appearance")]
		[Description("Returns/sets the shadow color of the webmenu control.")]
		[DefaultValue("#000000")]
		public virtual string ShadowColor
		{
			get
			{
				return shadowColor;
			}
			set
			{
				shadowColor = Util.NormalizeBlank(value);
			}
		}

		[DefaultValue("")]
		[Category("Browser")]
		[Description("Returns/sets the on-show action for the webmenu control.")]
		public virtual string OnShow
		{
			get
			{
				return onShow;
			}
			set
			{
				onShow = Util.NormalizeBlank(value);
			}
		}

		[Category("Browser")]
		[DefaultValue("")]
		[Description("Returns/sets the on-hide action for the webmenu control.")]
		public virtual string OnHide
		{
			get
			{
				return onHide;
			}
			set
			{
				onHide = Util.NormalizeBlank(value);
			}
		}

		[Description("Generates include script source code.")]
		public virtual string GenerateIncludeScript(GenerateConstants type)
		{
			// Same checks as GenerateWebMenu, then the full script form, including the loader.
			ApplyLicense();
			if((int)type < 0 || (int)type > 1)
			{
				throw new Exception("Invalid parameter value");
			}
			DetectBrowser(ref type);
			ScriptBuilder buffer = new ScriptBuilder(null, generatedPrefix);
			GenerateScript(type, false, buffer);
			return buffer.GetOutput();
		}

		[Description("Returns the detected web browser.")]
		[Browsable(false)]
		public virtual GenerateConstants DetectedBrowser
		{
			get
			{
				// Starts from -1 cast to GenerateConstants, which is what the getter returns when
				// UserAgent is empty, since DetectBrowser then leaves the value alone.
				GenerateConstants type = (GenerateConstants)(-1);
				bool designer = IsDesignerHost();
				if(designer == true)
				{
					type = GenerateConstants.ModernDHTML;
				}
				else
				{
					DetectBrowser(ref type);
				}
				return type;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual BehaviorConstants BehaviorFlags
		{
			get
			{
				return behaviorFlags;
			}
			set
			{
				behaviorFlags = value;
			}
		}

		[Category("Behavior")]
		[DefaultValue(350)]
		[Description("Returns/sets the show timer for the webmenu control.")]
		public virtual int ShowTimer
		{
			get
			{
				return showTimer;
			}
			set
			{
				showTimer = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public virtual bool OverlayIEObjects
		{
			get
			{
				return overlayIEObjects;
			}
			set
			{
				overlayIEObjects = value;
			}
		}

		[Category("Objects")]
		[Description("Returns the button font object.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual ButtonFont ButtonFont
		{
			get
			{
				return buttonFont;
			}
		}

		[Category("Objects")]
		[Description("Returns the menubar object.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual MenuBar MenuBar
		{
			get
			{
				return menuBar;
			}
		}

		[Description("Generates on-load event source code.")]
		public virtual string GenerateOnLoadEvent()
		{
			ApplyLicense();
			return Generator.GenerateOnLoadEvent(this);
		}

		[Description("Returns/sets the generated prefix for the webmenu source code.")]
		[Category("Behavior")]
		[DefaultValue("cswm")]
		public virtual string GeneratedPrefix
		{
			get
			{
				return generatedPrefix;
			}
			set
			{
				// A null value throws NullReferenceException at value.Length. An empty value, or
				// one containing any whitespace character such as a space inside cs wm, throws the
				// generic Exception.
				if(value.Length == 0)
				{
					throw new Exception("Invalid property value");
				}
				for(int index = 0; index < value.Length; index++)
				{
					if(char.IsWhiteSpace(value[index]))
					{
						throw new Exception("Invalid property value");
					}
				}
				generatedPrefix = Util.NormalizeBlank(value);
			}
		}

		[Description("Finds the group object with the specified identifier.")]
		public virtual Group FindGroup(string identifier)
		{
			// Searches the top-level groups in order with FindGroupIn and throws instead of
			// returning null when nothing matches.
			if(identifier == null)
			{
				throw new Exception("Identifier is null");
			}
			int count = groups.Count;
			for(int index = 0; index < count; index++)
			{
				Group group = groups[index];
				Group found = FindGroupIn(group, identifier);
				if(found != null)
				{
					return found;
				}
			}
			throw new Exception("Group not found");
		}

		[DefaultValue(false)]
		[Category("Appearance")]
		[Description("Returns/sets whether the webmenu control supports scrolling.")]
		public virtual bool ScrollEnabled
		{
			get
			{
				return scrollEnabled;
			}
			set
			{
				scrollEnabled = value;
			}
		}

		[DefaultValue("")]
		[Category("Appearance")]
		[Description("Returns/sets the scroll up enabled image for the webmenu control.")]
		public virtual string ScrollUpEnabledImage
		{
			get
			{
				return scrollUpEnabledImage;
			}
			set
			{
				scrollUpEnabledImage = Util.NormalizeBlank(value);
			}
		}

		[Category("Appearance")]
		[DefaultValue("")]
		[Description("Returns/sets the scroll up active image for the webmenu control.")]
		public virtual string ScrollUpActiveImage
		{
			get
			{
				return scrollUpActiveImage;
			}
			set
			{
				scrollUpActiveImage = Util.NormalizeBlank(value);
			}
		}

		[Category("Appearance")]
		[Description("Returns/sets the scroll down enabled image for the webmenu control.")]
		[DefaultValue("")]
		public virtual string ScrollDownEnabledImage
		{
			get
			{
				return scrollDownEnabledImage;
			}
			set
			{
				scrollDownEnabledImage = Util.NormalizeBlank(value);
			}
		}

		[DefaultValue("")]
		[Category("Appearance")]
		[Description("Returns/sets the scroll down active image for the webmenu control.")]
		public virtual string ScrollDownActiveImage
		{
			get
			{
				return scrollDownActiveImage;
			}
			set
			{
				scrollDownActiveImage = Util.NormalizeBlank(value);
			}
		}

		[Description("Finds the item object with the specified identifier.")]
		public virtual Item FindItem(string identifier)
		{
			// Searches the top-level groups in order with FindItemIn, which also descends into
			// sub-groups, and throws when no item has the identifier.
			if(identifier == null)
			{
				throw new Exception("Identifier is null");
			}
			int count = groups.Count;
			for(int index = 0; index < count; index++)
			{
				Group group = groups[index];
				Item found = FindItemIn(group, identifier);
				if(found != null)
				{
					return found;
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
				return docType;
			}
			set
			{
				// Only 0 to 6 are accepted; ReadState casts its stored value without this check.
				if((int)value < 0 || (int)value > 6)
				{
					throw new Exception("Invalid property value");
				}
				docType = value;
			}
		}

		[Description("Returns/sets the selected highlight color of the webmenu control.")]
		[Category("Appearance")]
		[DefaultValue("")]
		public virtual string SelectedHighlightColor
		{
			get
			{
				return selectedHighlightColor;
			}
			set
			{
				selectedHighlightColor = Util.NormalizeBlank(value);
			}
		}

		[Description("Returns/sets the selected shadow color of the webmenu control.")]
		[DefaultValue("")]
		[Category("Appearance")]
		public virtual string SelectedShadowColor
		{
			get
			{
				return selectedShadowColor;
			}
			set
			{
				selectedShadowColor = Util.NormalizeBlank(value);
			}
		}

		[Description("Returns/sets the selected background image for the webmenu control.")]
		[Category("Appearance")]
		[DefaultValue("")]
		public virtual string SelectedBackgroundImage
		{
			get
			{
				return selectedBackgroundImage;
			}
			set
			{
				selectedBackgroundImage = Util.NormalizeBlank(value);
			}
		}

		[DefaultValue(0)]
		[Category("Behavior")]
		[Description("Returns/sets the accessor key code for the webmenu control.")]
		public virtual int AccessorKeyCode
		{
			get
			{
				return accessorKeyCode;
			}
			set
			{
				accessorKeyCode = value;
			}
		}

		[DefaultValue(AccessorModifierConstants.None)]
		[Category("Behavior")]
		[Description("Returns/sets the accessor modifier for the webmenu control.")]
		public virtual AccessorModifierConstants AccessorModifier
		{
			get
			{
				return accessorModifier;
			}
			set
			{
				// Only 0 to 7 are accepted. SetProperty parses the name or number first, then this
				// check applies.
				if((int)value < 0 || (int)value > 7)
				{
					throw new Exception("Invalid property value");
				}
				accessorModifier = value;
			}
		}

		[Description("Returns/sets whether the webmenu automatically inserts event handlers.")]
		[Browsable(false)]
		[Category("Behavior")]
		[DefaultValue(true)]
		public virtual bool InsertHandlers
		{
			get
			{
				return insertHandlers;
			}
			set
			{
				insertHandlers = value;
			}
		}

		[Description("Returns/sets the mouse cursor for the webmenu control.")]
		[Category("Appearance")]
		[DefaultValue("default")]
		public virtual string MouseCursor
		{
			get
			{
				return mouseCursor;
			}
			set
			{
				// Only an empty string is rejected. Whitespace is allowed, unlike in Name and
				// GeneratedPrefix, and null throws at value.Length.
				if(value.Length == 0)
				{
					throw new Exception("Invalid property value");
				}
				mouseCursor = Util.NormalizeBlank(value);
			}
		}

		[DefaultValue(PopupModeConstants.Vertical)]
		[Category("Layout")]
		[Description("Returns/sets the popup mode for the webmenu control.")]
		public virtual PopupModeConstants PopupMode
		{
			get
			{
				return popupMode;
			}
			set
			{
				// Only 0 and 1 are accepted; any other value throws.
				if((int)value < 0 || (int)value > 1)
				{
					throw new Exception("Invalid property value");
				}
				popupMode = value;
			}
		}

		[Category("Appearance")]
		[DefaultValue("")]
		[Description("Returns/sets the group selected in the webmenu control.")]
		public virtual string GroupSelected
		{
			get
			{
				return groupSelected;
			}
			set
			{
				groupSelected = Util.NormalizeBlank(value);
			}
		}

		[DefaultValue("WebMenu1")]
		[Category("Behavior")]
		[Description("Returns/sets the control name for the webmenu source code.")]
		public virtual string Name
		{
			get
			{
				return name;
			}
			set
			{
				// Same rules as GeneratedPrefix: null fails at value.Length, and empty values or
				// values containing whitespace throw.
				if(value.Length == 0)
				{
					throw new Exception("Invalid property value");
				}
				for(int index = 0; index < value.Length; index++)
				{
					if(char.IsWhiteSpace(value[index]))
					{
						throw new Exception("Invalid property value");
					}
				}
				name = Util.NormalizeBlank(value);
			}
		}

		[Description("Generates instance script source code.")]
		public virtual string GenerateInstanceScript(GenerateConstants type)
		{
			// Same checks as GenerateWebMenu. The instance form leaves out the loader that
			// GenerateIncludeScript adds.
			ApplyLicense();
			if((int)type < 0 || (int)type > 1)
			{
				throw new Exception("Invalid parameter value");
			}
			DetectBrowser(ref type);
			ScriptBuilder buffer = new ScriptBuilder(null, generatedPrefix);
			GenerateScript(type, true, buffer);
			return buffer.GetOutput();
		}

		[Category("DotNet")]
		[DefaultValue(false)]
		[Description("Returns/sets whether the webmenu renders include script source code.")]
		public virtual bool IncludeScript
		{
			get
			{
				return includeScript;
			}
			set
			{
				includeScript = value;
			}
		}

		[Category("DotNet")]
		[DefaultValue(false)]
		[Description("Returns/sets whether the webmenu renders instance script source code.")]
		public virtual bool InstanceScript
		{
			get
			{
				return instanceScript;
			}
			set
			{
				instanceScript = value;
			}
		}

		[Category("Studio")]
		[DefaultValue("")]
		[Description("Returns/sets the local image path for the webmenu control.")]
		public virtual string LocalImagePath
		{
			get
			{
				return localImagePath;
			}
			set
			{
				localImagePath = Util.NormalizeBlank(value);
			}
		}

		[Category("Studio")]
		[Description("Returns/sets the server image path for the webmenu control.")]
		[DefaultValue("")]
		public virtual string ServerImagePath
		{
			get
			{
				return serverImagePath;
			}
			set
			{
				serverImagePath = Util.NormalizeBlank(value);
			}
		}

		[Description("Returns/sets the local url path for the webmenu control.")]
		[Category("Studio")]
		[DefaultValue("")]
		public virtual string LocalURLPath
		{
			get
			{
				return localURLPath;
			}
			set
			{
				localURLPath = Util.NormalizeBlank(value);
			}
		}

		[Description("Returns/sets the local compile path for the webmenu control.")]
		[Category("Studio")]
		[DefaultValue("")]
		public virtual string LocalCompilePath
		{
			get
			{
				return localCompilePath;
			}
			set
			{
				localCompilePath = Util.NormalizeBlank(value);
			}
		}

		[Description("Returns/sets the server include path for the webmenu control.")]
		[Category("Studio")]
		[DefaultValue("")]
		public virtual string ServerIncludePath
		{
			get
			{
				return serverIncludePath;
			}
			set
			{
				serverIncludePath = Util.NormalizeBlank(value);
			}
		}

		[Category("Studio")]
		[Description("Returns/sets the loader file for the webmenu control.")]
		[DefaultValue("loader.js")]
		public virtual string LoaderFile
		{
			get
			{
				return loaderFile;
			}
			set
			{
				loaderFile = Util.NormalizeBlank(value);
			}
		}

		[Description("Returns/sets the snippets file for the webmenu control.")]
		[Category("Studio")]
		[DefaultValue("snippets.txt")]
		public virtual string SnippetsFile
		{
			get
			{
				return snippetsFile;
			}
			set
			{
				snippetsFile = Util.NormalizeBlank(value);
			}
		}

		[DefaultValue("basic.js")]
		[Description("Returns/sets the basic html file for the webmenu control.")]
		[Category("Studio")]
		public virtual string BasicHTMLFile
		{
			get
			{
				return basicHTMLFile;
			}
			set
			{
				basicHTMLFile = Util.NormalizeBlank(value);
			}
		}

		[Category("Studio")]
		[Description("Returns/sets the modern dhtml file for the webmenu control.")]
		[DefaultValue("modern.js")]
		public virtual string ModernDHTMLFile
		{
			get
			{
				return modernDHTMLFile;
			}
			set
			{
				modernDHTMLFile = Util.NormalizeBlank(value);
			}
		}

		[Description("Returns/sets the core library file for the webmenu control.")]
		[Category("Studio")]
		[DefaultValue("webmenu.js")]
		public virtual string CoreLibraryFile
		{
			get
			{
				return coreLibraryFile;
			}
			set
			{
				coreLibraryFile = Util.NormalizeBlank(value);
			}
		}

		[DefaultValue(0)]
		[Category("Objects")]
		[Description("Returns/sets the counter for the groups object.")]
		public virtual int GroupsCounter
		{
			get
			{
				// Reads and writes the counter stored on the groups collection. Reset replaces
				// that collection, so after Reset the value is whatever a new Groups instance
				// holds.
				return groups.Counter;
			}
			set
			{
				groups.Counter = value;
			}
		}
	}
}
