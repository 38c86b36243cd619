using System;
using System.Xml;
using System.ComponentModel;

namespace Norsarex.WebMenu.Core 
{
	// Group class
	public class Group 
	{
		//---------------------------------------------------------
		// Read a group object from the stream reader
		// object
		internal bool Read(System.IO.Stream stream) 
		{
			// Read header
			uint signature = 0;
			ushort majorVersion = 0;
			ushort minorVersion = 0;
			ushort buildNumber = 0;
			// A failed header read returns false with no fields changed. A failure partway through
			// the member reads also returns false, but the fields already read stay assigned, so
			// the group is then partly updated.
			if (!Util.ReadHeader(stream, ref  signature, ref  majorVersion, ref  minorVersion, ref  buildNumber)) return false;

			// Check that we recognise the file
			switch (signature)	
			{
				// Any of these file identifiers is accepted and all are parsed with the same field
				// layout; only the build number changes which fields are present. Any other
				// identifier makes Read return false before any member is touched.
				case 315395146u:			
				case 315853899u:	
                case 316574795u:	
                case 316968011u:	
                case 317361227u:	
                    break;												
				default:						
					return false;				
			}

			// Read members
			if (!Util.ReadString(stream, ref identifier)) return false;
            // Each block below is gated on the build number from the header alone, so a stream
            // from an older build reads only the fields that existed then and the rest get the
            // defaults set here. A new field must be appended at the end of Write and read here
            // under a new, higher build threshold, or older streams will be read out of step.
            if ( buildNumber < 43 )
            {
			    // These defaults are the same values the constructor sets, so a group loaded from
			    // an old stream looks the same as a newly built one.
			    outerHighlightColor = "Inherited"; outerShadowColor = "Inherited"; innerHighlightColor = "Inherited"; innerShadowColor = "Inherited"; 
			    backgroundColor = "Inherited"; selectedColor = "Inherited"; backgroundImage = "Inherited";
            }
            else
            {
			    if (!Util.ReadString(stream, ref outerHighlightColor))
				    return false;
			    if (!Util.ReadString(stream, ref outerShadowColor))
				    return false;
			    if (!Util.ReadString(stream, ref innerHighlightColor))
				    return false;
			    if (!Util.ReadString(stream, ref innerShadowColor))
				    return false;
			    if (!Util.ReadString(stream, ref backgroundColor))
				    return false;
			    if (!Util.ReadString(stream, ref selectedColor))
				    return false;
			    if (!Util.ReadString(stream, ref backgroundImage))
				    return false;
            }
            if ( buildNumber < 64 )
            {
                // Before caption existed in the stream, the identifier also served as the caption,
                // so an old group keeps showing the same text.
                caption = identifier;
                downLevelURL = null;
            }
            else
            {
			    if (!Util.ReadString(stream, ref caption))
				    return false;
			    if (!Util.ReadString(stream, ref downLevelURL))
				    return false;
            }
			if (buildNumber < 66 )
			{
				showMenuBarItem = true;
			}
			else if (!Util.ReadBool16(stream, ref showMenuBarItem))
			    return false;
			if (buildNumber < 71)
				userData = null;
			else
			{
				string userDataStr = null;
				if (!Util.ReadString(stream, ref userDataStr))
					return false;
				// An empty stored string is read back as no user data, which matches what Write
				// stores for missing or non-string data.
				if (userDataStr == null || userDataStr.Length == 0)
					userData = null;
				else
					userData = userDataStr;
			}
			if (buildNumber < 79)
			{
				selectedHighlightColor = "Inherited"; selectedShadowColor = "Inherited"; selectedBackgroundImage = "Inherited";
				onMenuBarClick = null;
			}
			else
			{
			    if (!Util.ReadString(stream, ref selectedHighlightColor))
				    return false;
			    if (!Util.ReadString(stream, ref selectedShadowColor))
				    return false;
			    if (!Util.ReadString(stream, ref selectedBackgroundImage))
				    return false;
			    if (!Util.ReadString(stream, ref onMenuBarClick))
				    return false;
			}
			if (buildNumber < 94)
			{
				iconWidth = 0; iconHeight = 0; iconPaddingRight = 0; iconImage = null; iconToolTip = null;
				// Before build 94 click-on-mouse-down did not exist in the stream, and true
				// matches the constructor default.
				clickOnMouseDown = true;
			}
			else
			{
			    if (!Util.ReadInt32(stream, ref iconWidth))
				    return false;
			    if (!Util.ReadInt32(stream, ref iconHeight))
				    return false;
			    if (!Util.ReadInt32(stream, ref iconPaddingRight))
				    return false;
			    if (!Util.ReadString(stream, ref iconImage))
				    return false;
			    if (!Util.ReadString(stream, ref iconToolTip))
				    return false;
			    if (!Util.ReadBool16(stream, ref clickOnMouseDown))
				    return false;
			}
			if (buildNumber < 106)
			{
				htmlAboveItems = null; htmlBelowItems = null;
			}
			else
			{
				if (!Util.ReadString(stream, ref htmlAboveItems))
					return false;
				if (!Util.ReadString(stream, ref htmlBelowItems))
					return false;
			}
			if (buildNumber < 107)
			{
				// Groups from before build 107 are read as enabled with no disabled icon.
				enabled = true; disabledIconImage = null;
			}
			else
			{
				if (!Util.ReadBool16(stream, ref enabled))
					return false;
				if (!Util.ReadString(stream, ref disabledIconImage))
					return false;
			}
			return true;
		}

		//---------------------------------------------------------
		// Write a group object to the stream writer
		// ojbect
		internal bool Write(System.IO.Stream stream) 
		{
			// Write header
			if (!Util.WriteHeader(stream, 315853899u, Util.FormatMajorVersion, Util.FormatMinorVersion))
				return false;

			// Write members
			if (!Util.WriteString(stream, identifier))
				return false;
			if (!Util.WriteString(stream, outerHighlightColor))
				return false;
			if (!Util.WriteString(stream, outerShadowColor))
				return false;
			if (!Util.WriteString(stream, innerHighlightColor))
				return false;
			if (!Util.WriteString(stream, innerShadowColor))
				return false;
			if (!Util.WriteString(stream, backgroundColor))
				return false;
			if (!Util.WriteString(stream, selectedColor))
				return false;
			if (!Util.WriteString(stream, backgroundImage))
				return false;
			if (!Util.WriteString(stream, caption))
				return false;
			if (!Util.WriteString(stream, downLevelURL))
				return false;
			if (!Util.WriteBool16(stream, showMenuBarItem))
				return false;
			// Only a non-empty string user data goes to the stream; any other object, or an empty
			// string, is written as null. Read turns a null or empty string back into null, so
			// non-string user data does not survive a round trip.
			string userDataStr = null;
			if (userData is string && ((string)userData).Length > 0)
				userDataStr = (string)userData;
			if (!Util.WriteString(stream, userDataStr))
				return false;
			if (!Util.WriteString(stream, selectedHighlightColor))
				return false;
			if (!Util.WriteString(stream, selectedShadowColor))
				return false;
			if (!Util.WriteString(stream, selectedBackgroundImage))
				return false;
			if (!Util.WriteString(stream, onMenuBarClick))
				return false;
			if (!Util.WriteInt32(stream, iconWidth))
				return false;
			if (!Util.WriteInt32(stream, iconHeight))
				return false;
			if (!Util.WriteInt32(stream, iconPaddingRight))
				return false;
			if (!Util.WriteString(stream, iconImage))
				return false;
			if (!Util.WriteString(stream, iconToolTip))
				return false;
			if (!Util.WriteBool16(stream, clickOnMouseDown))
				return false;
			if (!Util.WriteString(stream, htmlAboveItems))
				return false;
			if (!Util.WriteString(stream, htmlBelowItems))
				return false;
			if (!Util.WriteBool16(stream, enabled))
				return false;
			if (!Util.WriteString(stream, disabledIconImage))
				return false;
			return true;
		}
		//---------------------------------------------------------
		// Set a group object's property from an XML attribute
		internal void SetAttribute(string name, string value) 
		{
			if (name == null || value == null)
				return;
			// This switch matches on the upper-cased first letter, but the comparisons inside are
			// case-sensitive except "ID". For example "caption" reaches case 'C' and matches
			// nothing, while "id" and "Id" both set ID. An empty name throws here because name[0]
			// does not exist, and unknown names are ignored silently.
			switch (Char.ToUpper(name[0]))
			{
				case 'B':
					if (name == "BackgroundColor")
						BackgroundColor = value;
					else if (name == "BackgroundImage")
						BackgroundImage = value;
					break;
				case 'C':
					if (name == "Caption")
						Caption = value;
					else if (name == "ClickOnMouseDown")
						ClickOnMouseDown = Convert.ToBoolean(value);
					break;
				case 'D':
					if (name == "DisabledIconImage")
						DisabledIconImage = value;
					else if (name == "DownLevelURL")
						DownLevelURL = value;
					break;
				case 'E':
					if (name == "Enabled")
						Enabled = Convert.ToBoolean(value);
					break;
				case 'H':
					if (name == "HtmlAboveItems")
						HtmlAboveItems = value;
					else if (name == "HtmlBelowItems")
						HtmlBelowItems = value;
					break;
				case 'I':
					if (name == "IconHeight")
						IconHeight = Convert.ToInt32(value);
					else if (name == "IconImage")
						IconImage = value;
					else if (name == "IconPaddingRight")
						IconPaddingRight = Convert.ToInt32(value);
					else if (name == "IconToolTip")
						IconToolTip = value;
					else if (name == "IconWidth")
						IconWidth = Convert.ToInt32(value);
					else if (name.ToUpper() == "ID")
						ID = value;
					else if (name == "InnerHighlightColor")
						InnerHighlightColor = value;
					else if (name == "InnerShadowColor")
						InnerShadowColor = value;
					break;
				case 'O':
					if (name == "OnMenuBarClick")
						OnMenuBarClick = value;
					else if (name == "OuterHighlightColor")
						OuterHighlightColor = value;
					else if (name == "OuterShadowColor")
						OuterShadowColor = value;
					break;
				case 'S':
					if (name == "SelectedBackgroundImage")
						SelectedBackgroundImage = value;
					else if (name == "SelectedColor")
						SelectedColor = value;
					else if (name == "SelectedHighlightColor")
						SelectedHighlightColor = value;
					else if (name == "SelectedShadowColor")
						SelectedShadowColor = value;
					else if (name == "ShowMenuBarItem")
						ShowMenuBarItem = Convert.ToBoolean(value);
					break;
				case 'U':
					// Only the string form of user data can be set from an attribute. It passes
					// through the UserDataString setter, which stores null for an empty result.
					if (name == "UserDataString")
						UserDataString = value;
					break;
			}
		}

		//---------------------------------------------------------
		// Render the properties as attributes of the XmlTextWriter
		// writer object
		internal bool WriteAttributes(XmlTextWriter writer, string prefix) 
		{
			// Attributes are written in alphabetical order of their names. Each call gets a
			// default value, and the helper skips values equal to it.
			if (!Util.WriteStringAttribute(writer, backgroundColor, "BackgroundColor", "Inherited"))
				return false;
			if (!Util.WriteStringAttribute(writer, backgroundImage, "BackgroundImage", "Inherited"))
				return false;
			if (!Util.WriteStringAttribute(writer, caption, "Caption", ""))
				return false;
			if (!Util.WriteBoolAttribute(writer, clickOnMouseDown, "ClickOnMouseDown", true))
				return false;
			if (!Util.WriteStringAttribute(writer, disabledIconImage, "DisabledIconImage", ""))
				return false;
			if (!Util.WriteStringAttribute(writer, downLevelURL, "DownLevelURL", ""))
				return false;
			if (!Util.WriteBoolAttribute(writer, enabled, "Enabled", true))
				return false;
			if (!Util.WriteStringAttribute(writer, htmlAboveItems, "HtmlAboveItems", ""))
				return false;
			if (!Util.WriteStringAttribute(writer, htmlBelowItems, "HtmlBelowItems", ""))
				return false;
			if (!Util.WriteInt32Attribute(writer, iconHeight, "IconHeight", 0))
				return false;
			if (!Util.WriteStringAttribute(writer, iconImage, "IconImage", ""))
				return false;
			if (!Util.WriteInt32Attribute(writer, iconPaddingRight, "IconPaddingRight", 0))
				return false;
			if (!Util.WriteStringAttribute(writer, iconToolTip, "IconToolTip", ""))
				return false;
			if (!Util.WriteInt32Attribute(writer, iconWidth, "IconWidth", 0))
				return false;
			if (!Util.WriteStringAttribute(writer, identifier, "ID", ""))
				return false;
			if (!Util.WriteStringAttribute(writer, innerHighlightColor, "InnerHighlightColor", "Inherited"))
				return false;
			if (!Util.WriteStringAttribute(writer, innerShadowColor, "InnerShadowColor", "Inherited"))
				return false;
			if (!Util.WriteStringAttribute(writer, onMenuBarClick, "OnMenuBarClick", ""))
				return false;
			if (!Util.WriteStringAttribute(writer, outerHighlightColor, "OuterHighlightColor", "Inherited"))
				return false;
			if (!Util.WriteStringAttribute(writer, outerShadowColor, "OuterShadowColor", "Inherited"))
				return false;
			// The runat attribute is written only when a tag prefix is given; an empty prefix means
			// HTML. A failure writing it returns false, but an empty prefix skips it and goes on.
			if (!Util.IsNullOrEmpty(prefix) && !Util.WriteStringAttribute(writer, "server", "runat", ""))
				return false;
			if (!Util.WriteStringAttribute(writer, selectedBackgroundImage, "SelectedBackgroundImage", "Inherited"))
				return false;
			if (!Util.WriteStringAttribute(writer, selectedColor, "SelectedColor", "Inherited"))
				return false;
			if (!Util.WriteStringAttribute(writer, selectedHighlightColor, "SelectedHighlightColor", "Inherited"))
				return false;
			if (!Util.WriteStringAttribute(writer, selectedShadowColor, "SelectedShadowColor", "Inherited"))
				return false;
			if (!Util.WriteBoolAttribute(writer, showMenuBarItem, "ShowMenuBarItem", true))
				return false;
			// User data is written as an attribute only when it is a non-empty string, which
			// matches the rule Write uses for the binary stream.
			if (userData is string && ((string)userData).Length > 0)
			{
				if (!Util.WriteStringAttribute(writer, (string)userData, "UserDataString", ""))
					return false;
			}
			return true;
		}

		//---------------------------------------------------------

		#region Private Fields
		private object userData;
		private Items items;
		private string identifier;
		private string outerHighlightColor;
		private string outerShadowColor;
		private string innerHighlightColor;
		private string innerShadowColor;
		private string backgroundColor;
		private string selectedColor;
		private string backgroundImage;
		private string caption;
		private string downLevelURL;
		private bool showMenuBarItem;
		private string selectedHighlightColor;
		private string selectedShadowColor;
		private string selectedBackgroundImage;
		private string onMenuBarClick;
		private int iconWidth;
		private int iconHeight;
		private int iconPaddingRight;
		private string iconImage;
		private string iconToolTip;
		private bool clickOnMouseDown;
		private string htmlAboveItems;
		private string htmlBelowItems;
		private bool enabled;
		private string disabledIconImage;
		private string name;
		#endregion

		//---------------------------------------------------------
        private string internalName;
        /// <summary>
        /// This internal name is kept apart from the public Name property and is never serialized.
        /// </summary>
        internal string GetName()
        {
            return internalName;
        }
        internal void SetName(string value)
        {
            internalName = value;
        }

        #region Public Methods
        //---------------------------------------------------------
        // constructor of the Group object
        public Group()
		{
			// These defaults must stay in line with the DefaultValue attributes on the properties
			// and the fallback values in Read. Otherwise a new group, an old stream and the markup
			// output would disagree on what "unset" means. The identifier and caption start as
			// null.
			items = new Items(); outerHighlightColor = "Inherited";
			outerShadowColor = "Inherited"; innerHighlightColor = "Inherited"; innerShadowColor = "Inherited";
			backgroundColor = "Inherited"; selectedColor = "Inherited"; backgroundImage = "Inherited";
			showMenuBarItem = true; selectedHighlightColor = "Inherited"; selectedShadowColor = "Inherited"; 
			selectedBackgroundImage = "Inherited"; iconWidth = 0; iconHeight = 0; iconPaddingRight = 0;
			clickOnMouseDown = true; enabled = true; 
		}

		//---------------------------------------------------------
		// Property to get and set the user data of the group object
		[
		Browsable(false),
		Description("Returns/sets the user data of the group object.")
		]
		public virtual Object UserData
		{
			set {userData = value;}
			get {return userData;}
		}
		//---------------------------------------------------------
		// Property to set the string-formatted user data of the group object
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public virtual string UserDataString
		{
			set 
			{
				// Any input that normalizes to an empty string, or to null, clears the user data,
				// so this setter cannot store an empty string.
				string tempStr = Util.NormalizeBlank(value);
				if (tempStr == null || tempStr.Length == 0)
					userData = null;
				else
					userData = tempStr;
			}
		}
		//---------------------------------------------------------
		// Property to get the items collection object
		[Description("Returns the items collection object.")]
		public virtual Items Items 
		{
			get {return items;}
		}
		//---------------------------------------------------------
		// Property to get and set the identifier for the group object
		[
		Category("Misc"),
		DefaultValue(""),
		Description("Returns/sets the identifier for the group object.")
		]
		public virtual string ID
		{
			set
			{
				// Whitespace is rejected anywhere in the identifier. A null value throws on
				// value.Length before it reaches Normalize.
				for (int i=0;i<value.Length;i++)
					if (Char.IsWhiteSpace(value[i]))
						throw new Exception("Invalid property value");
				identifier = Util.NormalizeBlank(value);
			}
			get {return identifier;}
		}
		//---------------------------------------------------------
		// Property to get and set the outer highlight color of the group object
		[
		Category("Appearance"),
		DefaultValue("Inherited"),
		Description("Returns/sets the outer highlight color of the group object.")
		]
		public virtual string OuterHighlightColor
		{
			set {outerHighlightColor = Util.NormalizeBlank(value);}
			get {return outerHighlightColor;}
		}
		//---------------------------------------------------------
		// Property to get and set the outer shadow color of the group object
		[
		Category("Appearance"),
		DefaultValue("Inherited"),
		Description("Returns/sets the outer shadow color of the group object.")
		]
		public virtual string OuterShadowColor
		{
			set {outerShadowColor = Util.NormalizeBlank(value);}
			get {return outerShadowColor;}
		}
		//---------------------------------------------------------
		// Property to get and set the inner highlight color of the group object
		[
		Category("Appearance"),
		DefaultValue("Inherited"),
		Description("Returns/sets the inner highlight color of the group object.")
		]
		public virtual string InnerHighlightColor
		{
			set {innerHighlightColor = Util.NormalizeBlank(value);}
			get {return innerHighlightColor;}
		}
		//---------------------------------------------------------
		// Property to get and set the inner shadow color of the group object
		[
		Category("Appearance"),
		DefaultValue("Inherited"),
		Description("Returns/sets the inner shadow color of the group object.")
		]
		public virtual string InnerShadowColor
		{
			set {innerShadowColor = Util.NormalizeBlank(value);}
			get {return innerShadowColor;}
		}
		//---------------------------------------------------------
		// Property to get and set the background color of the group object
		[
		Category("Appearance"),
		DefaultValue("Inherited"),
		Description("Returns/sets the background color of the group object.")
		]
		public virtual string BackgroundColor
		{
			set {backgroundColor = Util.NormalizeBlank(value);}
			get {return backgroundColor;}
		}
		//---------------------------------------------------------
		// Property to get and set the selected color of the group object
		[
		Category("Appearance"),
		DefaultValue("Inherited"),
		Description("Returns/sets the selected color of the group object.")
		]
		public virtual string SelectedColor
		{
			set {selectedColor = Util.NormalizeBlank(value);}
			get {return selectedColor;}
		}
		//---------------------------------------------------------
		// Property to get and set the background image of the group object
		[
		Category("Appearance"),
		DefaultValue("Inherited"),
		Description("Returns/sets the background image for the group object.")
		]
		public virtual string BackgroundImage
		{
			set {backgroundImage = Util.NormalizeBlank(value);}
			get {return backgroundImage;}
		}
		//---------------------------------------------------------
		// Property to get and set the caption text of the group object
		[
		Category("Appearance"),
		DefaultValue(""),
		Description("Returns/sets the caption text of the group object in the menubar.")
		]
		public virtual string Caption
		{
			set {caption = Util.NormalizeBlank(value);}
			get {return caption;}
		}
		//---------------------------------------------------------
		// Property to get and set the downlevel url of the group object
		[
		Category("Behavior"),
		DefaultValue(""),
		Description("Returns/sets the downlevel url for the group object in the menubar.")
		]
		public virtual string DownLevelURL
		{
			set {downLevelURL = Util.NormalizeBlank(value);}
			get {return downLevelURL;}
		}
		//---------------------------------------------------------
		// Property to get and set whether to show the group object in the menubar
		[
		Category("Behavior"),
		DefaultValue(true),
		Description("Returns/sets whether to show the group object in the menubar.")
		]
		public virtual bool ShowMenuBarItem
		{
			set {showMenuBarItem = value;}
			get {return showMenuBarItem;}
		}
		//---------------------------------------------------------
		// Property to get and set the selected highlight color of the group object
		[
		Category("Appearance"),
		DefaultValue("Inherited"),
		Description("Returns/sets the selected highlight color of the group object.")
		]
		public virtual string SelectedHighlightColor
		{
			set {selectedHighlightColor = Util.NormalizeBlank(value);}
			get {return selectedHighlightColor;}
		}
		//---------------------------------------------------------
		// Property to get and set the selected shadow color of the group object
		[
		Category("Appearance"),
		DefaultValue("Inherited"),
		Description("Returns/sets the selected shadow color of the group object.")
		]
		public virtual string SelectedShadowColor
		{
			set {selectedShadowColor = Util.NormalizeBlank(value);}
			get {return selectedShadowColor;}
		}
		//---------------------------------------------------------
		// Property to get and set the selected background image of the group object
		[
		Category("Appearance"),
		DefaultValue("Inherited"),
		Description("Returns/sets the selected background image for the group object.")
		]
		public virtual string SelectedBackgroundImage
		{
			set {selectedBackgroundImage = Util.NormalizeBlank(value);}
			get {return selectedBackgroundImage;}
		}
		//---------------------------------------------------------
		// Property to get and set the on-menubar click action of the group object
		[
		Category("Browser"),
		DefaultValue(""),
		Description("Returns/sets the on-menubar click action for the group object.")
		]
		public virtual string OnMenuBarClick
		{
			set {onMenuBarClick = Util.NormalizeBlank(value);}
			get {return onMenuBarClick;}
		}
		//---------------------------------------------------------
		// Property to get and set the icon width
		[
		Category("Layout"),
		DefaultValue(0),
		Description("Returns/sets the width of the icon image.")
		]
		public virtual int IconWidth
		{
			// The icon size and padding are stored as given, with no range check, so zero or
			// negative values pass through to the stream and the markup.
			set {iconWidth = value;}
			get {return iconWidth;}
		}
		//---------------------------------------------------------
		// Property to get and set the icon height
		[
		Category("Layout"),
		DefaultValue(0),
		Description("Returns/sets the height of the icon image.")
		]
		public virtual int IconHeight
		{
			set {iconHeight = value;}
			get {return iconHeight;}
		}
		//---------------------------------------------------------
		// Property to get and set the icon right-padding
		[
		Category("Layout"),
		DefaultValue(0),
		Description("Returns/sets the right padding for the icon image.")
		]
		public virtual int IconPaddingRight
		{
			set {iconPaddingRight = value;}
			get {return iconPaddingRight;}
		}
		//---------------------------------------------------------
		// Property to get and set the icon image
		[
		Category("Appearance"),
		DefaultValue(""),
		Description("Returns/sets the icon image for the group object.")
		]
		public virtual string IconImage
		{
			set {iconImage = Util.NormalizeBlank(value);}
			get {return iconImage;}
		}
		//---------------------------------------------------------
		// Property to get and set the icon tooltip
		[
		Category("Behavior"),
		DefaultValue(""),
		Description("Returns/sets the tooltip for the icon image.")
		]
		public virtual string IconToolTip
		{
			set {iconToolTip = Util.NormalizeBlank(value);}
			get {return iconToolTip;}
		}
		//---------------------------------------------------------
		// Property to get and set whether the on-menubar click action occurs on mouse-down
		[
		Category("Behavior"),
		DefaultValue(true),
		Description("Returns/sets whether the on-menubar click action happens on mouse-down.")
		]
		public virtual bool ClickOnMouseDown
		{
			set {clickOnMouseDown = value;}
			get {return clickOnMouseDown;}
		}
		//---------------------------------------------------------
		// Property to get and set the html inserted above the item objects
		[
		Category("Appearance"),
		DefaultValue(""),
		Description("Returns/sets the html inserted above the item objects.")
		]
		public virtual string HtmlAboveItems
		{
			set {htmlAboveItems = Util.NormalizeBlank(value);}
			get {return htmlAboveItems;}
		}
		//---------------------------------------------------------
		// Property to get and set the html inserted below the item objects
		[
		Category("Appearance"),
		DefaultValue(""),
		Description("Returns/sets the html inserted below the item objects.")
		]
		public virtual string HtmlBelowItems
		{
			set {htmlBelowItems = Util.NormalizeBlank(value);}
			get {return htmlBelowItems;}
		}
		//---------------------------------------------------------
		// Property to get and set the enabled state of the group object
		[
		Category("Behavior"),
		DefaultValue(true),
		Description("Returns/sets the enabled state of the group object.")
		]
		public virtual bool Enabled
		{
			set {enabled = value;}
			get {return enabled;}
		}
		//---------------------------------------------------------
		// Property to get and set the disabled icon image
		[
		Category("Appearance"),
		DefaultValue(""),
		Description("Returns/sets the disabled icon image for the group object.")
		]
		public virtual string DisabledIconImage
		{
			set {disabledIconImage = Util.NormalizeBlank(value);}
			get {return disabledIconImage;}
		}
		//---------------------------------------------------------
		// Property to get and set the name of the group object
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public virtual string Name
		{
			set {name = Util.NormalizeBlank(value);}
			get {return name;}
		}
        #endregion
    }
}
