/*
 * Holds the settings of one menu group and moves them between three forms: a versioned binary
 * stream, markup attributes, and typed properties. Deserialize reads a header, accepts only a
 * fixed set of tags, then reads fields in a fixed order. For each field that a stream with a lower
 * build number lacks, it assigns a default. Serialize(Stream) writes every field in that same
 * order. SetAttribute maps attribute name and value text onto the property setters, and
 * Serialize(XmlTextWriter, string) writes the fields back as attributes, passing each one's
 * default. The constructor sets the same defaults the binary reader uses for old streams for every
 * field but caption.
 */
using System;
using System.Xml;
using System.IO;
using System.ComponentModel;

namespace Norsarex.WebMenu.Mvc
{
    /// <exclude/>
    internal class Group
    {
        /// <summary>
        /// name is set only through the Name property; neither Serialize method, Deserialize nor
        /// SetAttribute touches it.
        /// </summary>
        string name;
        /// <summary>
        /// userData can hold any object through UserData, but only a non-empty string survives
        /// serialization: anything else is written as a null string in the binary form and left out
        /// of the markup.
        /// </summary>
        object userData;
        /// <summary>
        /// items is created once in the constructor and exposed read-only through Items; neither
        /// Serialize method in this class writes it.
        /// </summary>
        Items items;
        /// <summary>
        /// identifier backs the ID property and is the first string after the header in the binary
        /// form. Deserialize stores it as read, so the whitespace check in the ID setter does not
        /// run on it.
        /// </summary>
        string identifier;

        //Appearance
        string outerHighlightColor;
        /// <summary>
        /// The seven appearance strings default to the literal "Inherited", both in the constructor
        /// and in Deserialize for streams with build below 43, and the markup writer passes
        /// "Inherited" as their default.
        /// </summary>
        string outerShadowColor;
        string innerHighlightColor;
        string innerShadowColor;
        string backgroundColor;
        string selectedColor;
        string backgroundImage;
        /// <summary>
        /// caption starts as null in the constructor, but Deserialize sets it to the identifier for
        /// streams with build below 64.
        /// </summary>
        string caption;

        //Behavior
        string downLevelURL;
        /// <summary>
        /// showMenuBarItem is read only from streams with build 66 or higher; the four fields below
        /// it are read only from build 79 or higher.
        /// </summary>
        bool showMenuBarItem;
        string selectedHighlightColor;
        string selectedShadowColor;
        string selectedBackgroundImage;
        string onMenuBarClick;

        //Layout
        int iconWidth;
        /// <summary>
        /// The three icon integers are stored exactly as given, with no range check; markup text
        /// for them goes through Convert.ToInt32 in SetAttribute.
        /// </summary>
        int iconHeight;
        int iconPaddingRight;
        string iconImage;
        string iconToolTip;

        //Behavior
        bool clickOnMouseDown;
        
        //Appearance
        string htmlAboveItems;
        /// <summary>
        /// Both html strings are read only from streams with build 106 or higher and default to
        /// null otherwise.
        /// </summary>
        string htmlBelowItems;
        //Behavior
        bool enabled;
        /// <summary>
        /// disabledIconImage and enabled are the last fields of the binary form and are read only
        /// from build 107 or higher.
        /// </summary>
        string disabledIconImage;

        /// <summary>
        /// TemplateGroupId is not part of either serialized form and is reached only through the
        /// two accessor methods below.
        /// </summary>
        private string TemplateGroupId;

        internal string GetTemplateGroupId()
        {
            // Returns the value last passed to SetTemplateGroupId, or null if it was never called.
            return TemplateGroupId;
        }

        internal void SetTemplateGroupId(string value)
        {
            TemplateGroupId = value;
        }
    
      

        /// <exclude/>
        internal bool Deserialize(System.IO.Stream stream)
        {
            // Returns false as soon as the header or any field cannot be read. Fields assigned
            // before that point keep their new values, so a failed call can leave the group partly
            // updated.
            uint signature = 0;
            UInt16 majorVersion = 0;
            UInt16 minorVersion = 0;
            UInt16 build = 0;

            // Util.ReadHeader fills the four locals by reference; the signature and build decide
            // what is read next.
            bool result = Util.ReadHeader(
                stream,
                ref signature,
                ref majorVersion,
                ref minorVersion,
                ref build);
            if (!result)
            {
                return false;
            }

            // Five tag values are accepted, and Serialize(Stream) writes the second of them. Any
            // other tag returns false before any field of the group is assigned.
            switch (signature)
            {
                case 315395146:
                case 315853899:
                case 316574795:
                case 316968011:
                case 317361227:
                    break;
                default:
                    return false;

            }

            // The identifier follows the header for every accepted tag, whatever the build.
            result = Util.ReadString(stream, ref identifier);
            if (!result)
            {
                return false;
            }

            // Each "build < N" block is one step of the format: a stream whose build is below N
            // lacks those fields, so defaults are assigned and nothing is read. The thresholds
            // rise in order (43, 64, 66, 71, 79, 94, 106, 107). For example, build 70 reads the
            // identifier, the seven appearance strings, caption, downLevelURL and showMenuBarItem,
            // then takes defaults for everything else.
            if (build < 43)
            {
                outerHighlightColor = "Inherited";
                outerShadowColor = "Inherited";
                innerHighlightColor = "Inherited";
                innerShadowColor = "Inherited";
                backgroundColor = "Inherited";
                selectedColor = "Inherited";
                backgroundImage = "Inherited";
            }
            else
            {
                // The read order must match the write order in Serialize(Stream): outer highlight,
                // outer shadow, inner highlight, inner shadow, background color, selected color,
                // background image. Swapping two lines would silently exchange their values.
                result = Util.ReadString(stream, ref outerHighlightColor);
                if (!result)
                {
                    return false;
                }

                result = Util.ReadString(stream, ref outerShadowColor);
                if (!result)
                {
                    return false;
                }

                result = Util.ReadString(stream, ref innerHighlightColor);
                if (!result)
                {
                    return false;
                }

                result = Util.ReadString(stream, ref innerShadowColor);
                if (!result)
                {
                    return false;
                }

                result = Util.ReadString(stream, ref backgroundColor);
                if (!result)
                {
                    return false;
                }

                result = Util.ReadString(stream, ref selectedColor);
                if (!result)
                {
                    return false;
                }

                result = Util.ReadString(stream, ref backgroundImage);
                if (!result)
                {
                    return false;
                }
            }

            if (build < 64)
            {
                // Streams before build 64 carry no caption, so the identifier doubles as the
                // caption text, unlike the constructor, which leaves caption null.
                caption = identifier;
                downLevelURL = null;
            }
            else
            {
                result = Util.ReadString(stream, ref caption);
                if (!result)
                {
                    return false;
                }

                // downLevelURL sits directly after caption in the stream; both are absent before
                // build 64.
                result = Util.ReadString(stream, ref downLevelURL);
                if (!result)
                {
                    return false;
                }
            }

            if (build < 66)
            {
                showMenuBarItem = true;
            }
            else
            {
                // ReadBool16 pairs with WriteBool16 in Serialize(Stream); every boolean in this
                // format uses that pair.
                result = Util.ReadBool16(stream, ref showMenuBarItem);
                if (!result)
                {
                    return false;
                }
            }

            if (build < 71)
            {
                userData = null;
            }
            else
            {
                // User data travels as a string. Empty or missing text becomes null, mirroring
                // Serialize(Stream), which writes null for anything other than a non-empty string.
                // Only the text is restored; any other object type is not.
                string userDataString = null;

                result = Util.ReadString(stream, ref userDataString);
                if (!result)
                {
                    return false;
                }

                if (userDataString == null || userDataString.Length == 0)
                {
                    userData = null;
                }
                else
                {
                    userData = userDataString;
                }
            }

            if (build < 79)
            {
                selectedHighlightColor = "Inherited";
                selectedShadowColor = "Inherited";
                selectedBackgroundImage = "Inherited";
                // onMenuBarClick defaults to null here and in the constructor, while the three
                // selected appearance strings default to "Inherited".
                onMenuBarClick = null;
            }
            else
            {
                result = Util.ReadString(stream, ref selectedHighlightColor);
                if (!result)
                {
                    return false;
                }

                result = Util.ReadString(stream, ref selectedShadowColor);
                if (!result)
                {
                    return false;
                }

                result = Util.ReadString(stream, ref selectedBackgroundImage);
                if (!result)
                {
                    return false;
                }

                result = Util.ReadString(stream, ref onMenuBarClick);
                if (!result)
                {
                    return false;
                }
            }

            if (build < 94)
            {
                iconWidth = 0;
                iconHeight = 0;
                iconPaddingRight = 0;
                iconImage = null;
                iconToolTip = null;
                // For streams before build 94, clickOnMouseDown defaults to true, as in the
                // constructor, and the icon size and padding default to 0.
                clickOnMouseDown = true;
            }
            else
            {
                // The icon integers are read with ReadInt32 in width, height, padding order,
                // matching the WriteInt32 calls in Serialize(Stream).
                result = Util.ReadInt32(stream, ref iconWidth);
                if (!result)
                {
                    return false;
                }

                result = Util.ReadInt32(stream, ref iconHeight);
                if (!result)
                {
                    return false;
                }

                result = Util.ReadInt32(stream, ref iconPaddingRight);
                if (!result)
                {
                    return false;
                }

                result = Util.ReadString(stream, ref iconImage);
                if (!result)
                {
                    return false;
                }

                result = Util.ReadString(stream, ref iconToolTip);
                if (!result)
                {
                    return false;
                }

                // clickOnMouseDown is the last field of the build-94 group, so its position ahead
                // of htmlAboveItems must be kept on both sides.
                result = Util.ReadBool16(stream, ref clickOnMouseDown);
                if (!result)
                {
                    return false;
                }
            }

            if (build < 106)
            {
                htmlAboveItems = null;
                htmlBelowItems = null;
            }
            else
            {
                result = Util.ReadString(stream, ref htmlAboveItems);
                if (!result)
                {
                    return false;
                }

                result = Util.ReadString(stream, ref htmlBelowItems);
                if (!result)
                {
                    return false;
                }
            }

            if (build < 107)
            {
                // enabled defaults to true for streams before build 107, which matches the
                // constructor and the markup default.
                enabled = true;
                disabledIconImage = null;
            }
            else
            {
                result = Util.ReadBool16(stream, ref enabled);
                if (!result)
                {
                    return false;
                }

                result = Util.ReadString(stream, ref disabledIconImage);
                if (!result)
                {
                    return false;
                }
            }

            // Reaching here means every field present for this build was read; the stream is left
            // positioned just after the last field.
            return true;
        }

        /// <exclude/>
        internal bool Serialize(System.IO.Stream stream)
        {
            // The tag written here is one that Deserialize accepts. The order of the write calls
            // below must match the order of the reads in Deserialize, because the binary format
            // has no field names.
            bool result = Util.WriteHeader(stream,
                315853899u,
                Util.VersionMajor,
                Util.VersionMinor);
            // Returns false on the first failed write; whatever was already written stays in the
            // stream.
            if (!result)
            {
                return false;
            }

            // Every field is written unconditionally. Deserialize reads the later ones only when
            // the header's build passes each threshold, so the build read back must be at least
            // 107 for everything written here to return.
            result = Util.WriteString(stream, identifier);
            if (!result)
            {
                return false;
            }

            result = Util.WriteString(stream, outerHighlightColor);
            if (!result)
            {
                return false;
            }

            result = Util.WriteString(stream, outerShadowColor);
            if (!result)
            {
                return false;
            }

            result = Util.WriteString(stream, innerHighlightColor);
            if (!result)
            {
                return false;
            }

            result = Util.WriteString(stream, innerShadowColor);
            if (!result)
            {
                return false;
            }

            result = Util.WriteString(stream, backgroundColor);
            if (!result)
            {
                return false;
            }

            result = Util.WriteString(stream, selectedColor);
            if (!result)
            {
                return false;
            }

            result = Util.WriteString(stream, backgroundImage);
            if (!result)
            {
                return false;
            }

            // caption and downLevelURL are written even when null; Deserialize reads them back as
            // one pair.
            result = Util.WriteString(stream, caption);
            if (!result)
            {
                return false;
            }

            result = Util.WriteString(stream, downLevelURL);
            if (!result)
            {
                return false;
            }

            result = Util.WriteBool16(stream, showMenuBarItem);
            if (!result)
            {
                return false;
            }

            // Only a non-empty string user object is written as text. A null, an empty string or
            // any non-string object is written as a null string, which Deserialize turns back into
            // null user data.
            string userDataString = null;

            if (userData is string && ((string)userData).Length > 0)
            {
                userDataString = (string)userData;
            }
            result = Util.WriteString(stream, userDataString);
            if (!result)
            {
                return false;
            }

            result = Util.WriteString(stream, selectedHighlightColor);
            if (!result)
            {
                return false;
            }

            result = Util.WriteString(stream, selectedShadowColor);
            if (!result)
            {
                return false;
            }

            result = Util.WriteString(stream, selectedBackgroundImage);
            if (!result)
            {
                return false;
            }

            result = Util.WriteString(stream, onMenuBarClick);
            if (!result)
            {
                return false;
            }

            // The icon integers are written as raw Int32 values with no range check, so a negative
            // width round-trips unchanged.
            result = Util.WriteInt32(stream, iconWidth);
            if (!result)
            {
                return false;
            }

            result = Util.WriteInt32(stream, iconHeight);
            if (!result)
            {
                return false;
            }

            result = Util.WriteInt32(stream, iconPaddingRight);
            if (!result)
            {
                return false;
            }

            result = Util.WriteString(stream, iconImage);
            if (!result)
            {
                return false;
            }

            result = Util.WriteString(stream, iconToolTip);
            if (!result)
            {
                return false;
            }

            result = Util.WriteBool16(stream, clickOnMouseDown);
            if (!result)
            {
                return false;
            }

            // The two html strings and the enabled/disabled-image pair come last, in the order the
            // two highest build thresholds in Deserialize expect.
            result = Util.WriteString(stream, htmlAboveItems);
            if (!result)
            {
                return false;
            }

            result = Util.WriteString(stream, htmlBelowItems);
            if (!result)
            {
                return false;
            }

            result = Util.WriteBool16(stream, enabled);
            if (!result)
            {
                return false;
            }

            result = Util.WriteString(stream, disabledIconImage);
            if (!result)
            {
                return false;
            }

            return true;
        }

        /// <exclude/>
        internal void SetAttribute(string name, string value)
        {
            // A null name or value is ignored without error. An empty name is not checked, and
            // name[0] then throws IndexOutOfRangeException.
            if (name == null || value == null)
            {
                return;
            }

            // Dispatch uses the upper-cased first letter, but each branch compares the full name
            // case-sensitively. For example, "caption" reaches case 'C' and then matches nothing.
            // Names that match no branch are ignored.
            switch (Char.ToUpper(name[0]))
            {
                case 'B':
                    if (name == "BackgroundColor")
                    {
                        this.BackgroundColor = value;
                    }
                    else if (name == "BackgroundImage")
                    {
                        this.BackgroundImage = value;
                    }
                    break;
                case 'C':
                    if (name == "Caption")
                    {
                        this.Caption = value;
                    }
                    else if (name == "ClickOnMouseDown")
                    {
                        // Convert.ToBoolean accepts "True" or "False" in any letter case and
                        // throws FormatException on other text, which aborts the call with the
                        // property unchanged.
                        this.ClickOnMouseDown = Convert.ToBoolean(value);
                    }
                    break;
                case 'D':
                    if (name == "DisabledIconImage")
                    {
                        this.DisabledIconImage = value;
                    }
                    else if (name == "DownLevelURL")
                    {
                        this.DownLevelURL = value;
                    }
                    break;
                case 'E':
                    if (name == "Enabled")
                    {
                        // "enabled" in lower case would not match here, so the property would keep
                        // its previous value.
                        this.Enabled = Convert.ToBoolean(value);
                    }
                    break;
                case 'H':
                    if (name == "HtmlAboveItems")
                    {
                        this.HtmlAboveItems = value;
                    }
                    else if (name == "HtmlBelowItems")
                    {
                        this.HtmlBelowItems = value;
                    }
                    break;
                case 'I':
                    if (name == "IconHeight")
                    {
                        // Convert.ToInt32 throws FormatException on non-numeric text and
                        // OverflowException outside the Int32 range, so "2147483648" aborts the
                        // call.
                        this.IconHeight = Convert.ToInt32(value);
                    }
                    else if (name == "IconImage")
                    {
                        this.IconImage = value;
                    }
                    else if (name == "IconPaddingRight")
                    {
                        this.IconPaddingRight = Convert.ToInt32(value);
                    }
                    else if (name == "IconToolTip")
                    {
                        this.IconToolTip = value;
                    }
                    else if (name == "IconWidth")
                    {
                        this.IconWidth = Convert.ToInt32(value);
                    }
                    else if (name.ToUpper() == "ID")
                    {
                        this.ID = value;
                    }
                    else if (name == "InnerHighlightColor")
                    {
                        this.InnerHighlightColor = value;
                    }
                    else if (name == "InnerShadowColor")
                    {
                        this.InnerShadowColor = value;
                    }
                    break;
                case 'O':
                    if (name == "OnMenuBarClick")
                    {
                        this.OnMenuBarClick = value;
                    }
                    else if (name == "OuterHighlightColor")
                    {
                        this.OuterHighlightColor = value;
                    }
                    else if (name == "OuterShadowColor")
                    {
                        this.OuterShadowColor = value;
                    }
                    break;
                case 'S':
                    if (name == "SelectedBackgroundImage")
                    {
                        this.SelectedBackgroundImage = value;
                    }
                    else if (name == "SelectedColor")
                    {
                        this.SelectedColor = value;
                    }
                    else if (name == "SelectedHighlightColor")
                    {
                        this.SelectedHighlightColor = value;
                    }
                    else if (name == "SelectedShadowColor")
                    {
                        this.SelectedShadowColor = value;
                    }
                    else if (name == "ShowMenuBarItem")
                    {
                        // ShowMenuBarItem follows the same Convert.ToBoolean rules as the other
                        // boolean attributes.
                        this.ShowMenuBarItem = Convert.ToBoolean(value);
                    }
                    break;
                case 'U':
                    if (name == "UserDataString")
                    {
                        // This goes through the UserDataString setter, which normalises the text and
                        // turns empty text into null user data.
                        this.UserDataString = value;
                    }
                    break;
            }
        }

        /// <exclude/>
        internal bool Serialize(XmlTextWriter writer, string prefix)
        {
            // Attributes are written in case-insensitive alphabetical order of their names,
            // straight from the fields rather than through the properties. Each call passes the
            // attribute's default as its last argument: "Inherited" for colors and images, empty
            // text for other strings, true for booleans and 0 for integers. Returns false on the
            // first failed write.
            bool result;
            result = Util.WriteStringAttribute(writer, this.backgroundColor, "BackgroundColor", "Inherited");
            if (!result)
            {
                return false;
            }

            result = Util.WriteStringAttribute(writer, this.backgroundImage, "BackgroundImage", "Inherited");
            if (!result)
            {
                return false;
            }

            // Caption's markup default is empty text, while the constructor leaves the field null.
            result = Util.WriteStringAttribute(writer, this.caption, "Caption", "");
            if (!result)
            {
                return false;
            }

            result = Util.WriteBoolAttribute(writer, this.clickOnMouseDown, "ClickOnMouseDown", true);
            if (!result)
            {
                return false;
            }

            result = Util.WriteStringAttribute(writer, this.disabledIconImage, "DisabledIconImage", "");
            if (!result)
            {
                return false;
            }

            result = Util.WriteStringAttribute(writer, this.downLevelURL, "DownLevelURL", "");
            if (!result)
            {
                return false;
            }

            result = Util.WriteBoolAttribute(writer, this.enabled, "Enabled", true);
            if (!result)
            {
                return false;
            }

            result = Util.WriteStringAttribute(writer, this.htmlAboveItems, "HtmlAboveItems", "");
            if (!result)
            {
                return false;
            }

            result = Util.WriteStringAttribute(writer, this.htmlBelowItems, "HtmlBelowItems", "");
            if (!result)
            {
                return false;
            }

            result = Util.WriteInt32Attribute(writer, this.iconHeight, "IconHeight", 0);
            if (!result)
            {
                return false;
            }

            result = Util.WriteStringAttribute(writer, this.iconImage, "IconImage", "");
            if (!result)
            {
                return false;
            }

            result = Util.WriteInt32Attribute(writer, this.iconPaddingRight, "IconPaddingRight", 0);
            if (!result)
            {
                return false;
            }

            result = Util.WriteStringAttribute(writer, this.iconToolTip, "IconToolTip", "");
            if (!result)
            {
                return false;
            }

            result = Util.WriteInt32Attribute(writer, this.iconWidth, "IconWidth", 0);
            if (!result)
            {
                return false;
            }

            // The stored identifier is written under the attribute name "ID", which SetAttribute
            // maps back to the ID setter.
            result = Util.WriteStringAttribute(writer, this.identifier, "ID", "");
            if (!result)
            {
                return false;
            }

            result = Util.WriteStringAttribute(writer, this.innerHighlightColor, "InnerHighlightColor", "Inherited");
            if (!result)
            {
                return false;
            }

            result = Util.WriteStringAttribute(writer, this.innerShadowColor, "InnerShadowColor", "Inherited");
            if (!result)
            {
                return false;
            }

            result = Util.WriteStringAttribute(writer, this.onMenuBarClick, "OnMenuBarClick", "");
            if (!result)
            {
                return false;
            }

            result = Util.WriteStringAttribute(writer, this.outerHighlightColor, "OuterHighlightColor", "Inherited");
            if (!result)
            {
                return false;
            }

            result = Util.WriteStringAttribute(writer, this.outerShadowColor, "OuterShadowColor", "Inherited");
            if (!result)
            {
                return false;
            }

            // runat="server" is added only when a tag prefix is given.
            if (!Util.IsNullOrEmpty(prefix))
            {
                // Its place keeps the alphabetical order: "runat" sorts after "OuterShadowColor"
                // and before "SelectedBackgroundImage" when case is ignored. The prefix affects
                // nothing else in this method.
                result = Util.WriteStringAttribute(writer, "server", "runat", "");
                if (!result)
                {
                    return false;
                }
            }

            result = Util.WriteStringAttribute(writer, this.selectedBackgroundImage, "SelectedBackgroundImage", "Inherited");
            if (!result)
            {
                return false;
            }

            result = Util.WriteStringAttribute(writer, this.selectedColor, "SelectedColor", "Inherited");
            if (!result)
            {
                return false;
            }

            result = Util.WriteStringAttribute(writer, this.selectedHighlightColor, "SelectedHighlightColor", "Inherited");
            if (!result)
            {
                return false;
            }

            result = Util.WriteStringAttribute(writer, this.selectedShadowColor, "SelectedShadowColor", "Inherited");
            if (!result)
            {
                return false;
            }

            result = Util.WriteBoolAttribute(writer, this.showMenuBarItem, "ShowMenuBarItem", true);
            if (!result)
            {
                return false;
            }

            // UserDataString is written only for non-empty string user data. SetAttribute sends it
            // back through the UserDataString setter, so a round trip keeps the text but drops any
            // non-string object.
            if (userData is string && ((string)userData).Length > 0)
            {
                result = Util.WriteStringAttribute(writer, (string)userData, "UserDataString", "");
                if (!result)
                {
                    return false;
                }
            }

            return true;
        }

        #region Public Properties

        /// <exclude/>
        public Group()
        {
            // Assigns the same defaults Deserialize uses for old streams, except caption, which
            // stays null here. Fields not set, such as name, identifier, userData, caption,
            // downLevelURL, onMenuBarClick and the icon, html and disabled-image strings, start as
            // null.
            this.items = new Items();

            this.outerHighlightColor = "Inherited";
            this.outerShadowColor = "Inherited";
            this.innerHighlightColor = "Inherited";
            this.innerShadowColor = "Inherited";
            this.backgroundColor = "Inherited";
            this.selectedColor = "Inherited";
            this.backgroundImage = "Inherited";

            this.showMenuBarItem = true;
            this.selectedHighlightColor = "Inherited";
            this.selectedShadowColor = "Inherited";
            this.selectedBackgroundImage = "Inherited";

            this.iconWidth = 0;
            this.iconHeight = 0;
            this.iconPaddingRight = 0;
            this.clickOnMouseDown = true;
            this.enabled = true;
        }

        /// <summary>Returns/sets the user data of the group object.</summary>
        [Browsable(false), Description("Returns/sets the user data of the group object.")]
        public virtual object UserData
        {
            get
            {
                // Returns whatever object was stored, including a string set through
                // UserDataString or restored by Deserialize.
                return this.userData;
            }
            set
            {
                this.userData = value;
            }
        }

        /// <exclude/>
        [Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string UserDataString
        {
            // Write-only. The value is passed through Util.NormalizeBlank and stored in userData
            // as a string, or as null if the result is null or empty; reading goes through
            // UserData.
            set
            {
                string str = Util.NormalizeBlank(value);
                if (str == null || str.Length == 0)
                {
                    this.userData = null;
                }
                else
                {
                    this.userData = str;
                }
            }
        }

        /// <exclude/>
        [Description("Returns the items collection object.")]
        public virtual Items Items
        {
            get
            {
                // Returns the same collection instance on every call; with no setter, callers
                // change items through this instance.
                return this.items;
            }
        }

        /// <exclude/>
        [Description("Returns/sets the identifier for the group object."),
        DefaultValue(""),
        Category("Misc")]
        public virtual string ID
        {
            get
            {
                // Returns null until an ID is set, assigned by SetAttribute or read by
                // Deserialize.
                return this.identifier;
            }
            // Assigning null throws NullReferenceException at value.Length before anything is
            // stored. For example, "my menu" throws, while "myMenu" is stored.
            set
            {
                // Whitespace anywhere in the identifier is rejected with an exception before
                // normalising. The check runs on the raw value, not on the normalised one.
                for (int i = 0; i < value.Length; i++)
                {
                    if(Char.IsWhiteSpace(value[i]))
                        throw new Exception("Invalid property value");
                }
                // The identifier is stored normalised. The markup writer emits the stored field, so a
                // value set here is written back in its normalised form.
                this.identifier = Util.NormalizeBlank(value);
            }
        }

        /// <summary>Returns/sets the outer highlight color of the group object.</summary>
        [DefaultValue("Inherited"),
        Description("Returns/sets the outer highlight color of the group object."),
        Category("Appearance")]
        public virtual string OuterHighlightColor
        {
            get
            {
                return this.outerHighlightColor;
            }
            set
            {
                // Every string setter stores the value returned by Util.NormalizeBlank. Values
                // read from a binary stream bypass the setters and are stored as read.
                this.outerHighlightColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>Returns/sets the outer shadow color of the group object.</summary>
        [Description("Returns/sets the outer shadow color of the group object."),
        Category("Appearance"),
        DefaultValue("Inherited")]
        public virtual string OuterShadowColor
        {
            get
            {
                return this.outerShadowColor;
            }
            set
            {
                this.outerShadowColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>Returns/sets the inner highlight color of the group object.</summary>
        [Description("Returns/sets the inner highlight color of the group object."),
        DefaultValue("Inherited"),
        Category("Appearance")]
        public virtual string InnerHighlightColor
        {
            get
            {
                return this.innerHighlightColor;
            }
            set
            {
                this.innerHighlightColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>Returns/sets the inner shadow color of the group object.</summary>
        [Description("Returns/sets the inner shadow color of the group object."),
        Category("Appearance"),
        DefaultValue("Inherited")]
        public virtual string InnerShadowColor
        {
            get
            {
                return this.innerShadowColor;
            }
            set
            {
                this.innerShadowColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>Returns/sets the background color of the group object.</summary>
        [Category("Appearance"),
        Description("Returns/sets the background color of the group object."),
        DefaultValue("Inherited")]
        public virtual string BackgroundColor
        {
            get
            {
                return this.backgroundColor;
            }
            set
            {
                this.backgroundColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>Returns/sets the selected color of the group object.</summary>
        [Description("Returns/sets the selected color of the group object."),
        Category("Appearance"),
        DefaultValue("Inherited")]
        public virtual string SelectedColor
        {
            get
            {
                return this.selectedColor;
            }
            set
            {
                this.selectedColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>Returns/sets the background image for the group object.</summary>
        [Category("Appearance"),
        Description("Returns/sets the background image for the group object."),
        DefaultValue("Inherited")]
        public virtual string BackgroundImage
        {
            get
            {
                return this.backgroundImage;
            }
            set
            {
                this.backgroundImage = Util.NormalizeBlank(value);
            }
        }

        /// <summary>Returns/sets the caption text of the group object in the menubar.</summary>
        [Description("Returns/sets the caption text of the group object in the menubar."),
        Category("Appearance"),
        DefaultValue("")]
        public virtual string Caption
        {
            // May return null for a new group, or the identifier for a group read from a stream
            // older than build 64.
            get
            {
                return this.caption;
            }
            set
            {
                this.caption = Util.NormalizeBlank(value);
            }
        }

        /// <summary>Returns/sets the downlevel url for the group object in the menubar.</summary>
        [Category("Behavior"),
        Description("Returns/sets the downlevel url for the group object in the menubar."),
        DefaultValue("")]
        public virtual string DownLevelURL
        {
            get
            {
                // Null until set or read from a stream of build 64 or higher.
                return this.downLevelURL;
            }
            set
            {
                this.downLevelURL = Util.NormalizeBlank(value);
            }
        }

        /// <summary>Returns/sets whether to show the group object in the menubar.</summary>
        [Description("Returns/sets whether to show the group object in the menubar."),
        Category("Behavior"),
        DefaultValue(true)]
        public virtual bool ShowMenuBarItem
        {
            // Stored as given; written with WriteBool16 in the binary form and as a boolean
            // attribute with default true in markup.
            get
            {
                return this.showMenuBarItem;
            }
            set
            {
                this.showMenuBarItem = value;
            }
        }

        /// <summary>Returns/sets the selected highlight color of the group object.</summary>
        [Category("Appearance"),
        DefaultValue("Inherited"),
        Description("Returns/sets the selected highlight color of the group object.")]
        public virtual string SelectedHighlightColor
        {
            get
            {
                // Defaults to "Inherited" and is read from the binary form only from build 79
                // onward.
                return this.selectedHighlightColor;
            }
            set
            {
                this.selectedHighlightColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>Returns/sets the selected shadow color of the group object.</summary>
        [Description("Returns/sets the selected shadow color of the group object."),
        Category("Appearance"),
        DefaultValue("Inherited")]
        public virtual string SelectedShadowColor
        {
            get
            {
                return this.selectedShadowColor;
            }
            set
            {
                this.selectedShadowColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>Returns/sets the selected background image for the group object.</summary>
        [Category("Appearance"),
        Description("Returns/sets the selected background image for the group object."),
        DefaultValue("Inherited")]
        public virtual string SelectedBackgroundImage
        {
            get
            {
                return this.selectedBackgroundImage;
            }
            set
            {
                this.selectedBackgroundImage = Util.NormalizeBlank(value);
            }
        }

        /// <summary>Returns/sets the on-menubar click action for the group object.</summary>
        [Category("Browser"),
        Description("Returns/sets the on-menubar click action for the group object."),
        DefaultValue("")]
        public virtual string OnMenuBarClick
        {
            get
            {
                // Null for a new group and for streams before build 79; otherwise the normalised
                // text last set or the text read from the stream.
                return this.onMenuBarClick;
            }
            set
            {
                this.onMenuBarClick = Util.NormalizeBlank(value);
            }
        }

        /// <summary>Returns/sets the width of the icon image.</summary>
        [Description("Returns/sets the width of the icon image."),
        DefaultValue(0),
        Category("Layout")]
        public virtual int IconWidth
        {
            get
            {
                return this.iconWidth;
            }
            // No range check is made: zero and negative widths are stored and serialized as given.
            set
            {
                this.iconWidth = value;
            }
        }

        /// <summary>Returns/sets the height of the icon image.</summary>
        [Category("Layout"),
        DefaultValue(0),
        Description("Returns/sets the height of the icon image.")]
        public virtual int IconHeight
        {
            get
            {
                return this.iconHeight;
            }
            set
            {
                // Like IconWidth, any Int32 is accepted; text input from SetAttribute is parsed
                // with Convert.ToInt32 before reaching here.
                this.iconHeight = value;
            }
        }

        /// <summary>Returns/sets the right padding for the icon image.</summary>
        [Description("Returns/sets the right padding for the icon image."),
        DefaultValue(0),
        Category("Layout")]
        public virtual int IconPaddingRight
        {
            get
            {
                return this.iconPaddingRight;
            }
            set
            {
                // Stored as given and written with WriteInt32 in the binary form and with default
                // 0 in markup.
                this.iconPaddingRight = value;
            }
        }

        /// <summary>Returns/sets the icon image for the group object.</summary>
        [Category("Appearance"),
        DefaultValue(""),
        Description("Returns/sets the icon image for the group object.")]
        public virtual string IconImage
        {
            get
            {
                return this.iconImage;
            }
            set
            {
                // Null for a new group and for streams before build 94.
                this.iconImage = Util.NormalizeBlank(value);
            }
        }

        /// <summary>Returns/sets the tooltip for the icon image.</summary>
        [Category("Behavior"),
        DefaultValue(""),
        Description("Returns/sets the tooltip for the icon image.")]
        public virtual string IconToolTip
        {
            get
            {
                return this.iconToolTip;
            }
            set
            {
                this.iconToolTip = Util.NormalizeBlank(value);
            }
        }

        /// <summary>Returns/sets whether the on-menubar click action happens on mouse-down.</summary>
        [Category("Behavior"),
        DefaultValue(true),
        Description("Returns/sets whether the on-menubar click action happens on mouse-down.")]
        public virtual bool ClickOnMouseDown
        {
            get
            {
                // Defaults to true in the constructor, for streams before build 94, and in the
                // markup writer.
                return this.clickOnMouseDown;
            }
            set
            {
                this.clickOnMouseDown = value;
            }
        }

        /// <summary>Returns/sets the html inserted above the item objects.</summary>
        [Category("Appearance"),
        DefaultValue(""),
        Description("Returns/sets the html inserted above the item objects.")]
        public virtual string HtmlAboveItems
        {
            get
            {
                return this.htmlAboveItems;
            }
            set
            {
                // Null for a new group and for streams before build 106.
                this.htmlAboveItems = Util.NormalizeBlank(value);
            }
        }

        /// <summary>Returns/sets the html inserted below the item objects.</summary>
        [Description("Returns/sets the html inserted below the item objects."),
        DefaultValue(""),
        Category("Appearance")]
        public virtual string HtmlBelowItems
        {
            get
            {
                return this.htmlBelowItems;
            }
            set
            {
                this.htmlBelowItems = Util.NormalizeBlank(value);
            }
        }

        /// <summary>Returns/sets the enabled state of the group object.</summary>
        [Category("Behavior"),
        DefaultValue(true),
        Description("Returns/sets the enabled state of the group object.")]
        public virtual bool Enabled
        {
            get
            {
                // Defaults to true; read from the binary form only from build 107 onward, together
                // with DisabledIconImage.
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }

        /// <summary>Returns/sets the disabled icon image for the group object.</summary>
        [Category("Appearance"),
        DefaultValue(""),
        Description("Returns/sets the disabled icon image for the group object.")]
        public virtual string DisabledIconImage
        {
            get
            {
                return this.disabledIconImage;
            }
            set
            {
                // Null for a new group and for streams before build 107.
                this.disabledIconImage = Util.NormalizeBlank(value);
            }
        }

        /// <exclude/>
        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string Name
        {
            // Not written by either Serialize method and not read by Deserialize or SetAttribute,
            // so the value lasts only as long as this object.
            get
            {
                return this.name;
            }
            set
            {
                this.name = Util.NormalizeBlank(value);
            }
        }

        #endregion
    }

    /// <summary>
    /// Extension methods for ASP.NET MVC.
    /// </summary>
    public static class MvcExtensions
    {
        /// <summary>
        /// Creates a <see cref="Norsarex.WebMenu.Mvc.WebMenuBuilder"/> object that can be used to configure and render the menu.
        /// </summary>
        /// <param name="helper"><see cref="System.Web.Mvc.HtmlHelper"/>.</param>
        /// <returns><see cref="Norsarex.WebMenu.Mvc.WebMenuBuilder"/> object.</returns>
        public static WebMenuBuilder Norsarex_WebMenu(this System.Web.Mvc.HtmlHelper helper)
        {
            // Creates a new builder on every call and passes it nothing from the helper, so each
            // call starts a separate menu configuration.
            return new WebMenuBuilder();
        }
    }
}
