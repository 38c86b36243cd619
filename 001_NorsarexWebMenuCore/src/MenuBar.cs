/*
 * Holds the settings for one menu bar: drag and dock flags, screen position, border size, display
 * mode and style, colour strings for the normal, selected and hover states, and three browser
 * script strings. The constructor seeds the same defaults that the DefaultValue attributes and the
 * XML writer state. Settings move in three ways. The public properties apply range checks and
 * blank normalising. LoadMenuBarStream and SaveMenuBarStream share a fixed binary field order.
 * ProcessSpecificMenuBarProperty takes one name and value string at a time, and
 * SaveSpecificMenuBarProperties writes every setting as an XML attribute. A stream load writes the
 * fields directly, so its values skip the setters' checks.
 */
#region Using directives

using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.ViewFeatures;

using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Xml;

#endregion

namespace Norsarex.WebMenu.Core
{
    /// <summary>
    /// Every field is private, so only this class's own members read or write it directly. The
    /// properties are virtual, so a subclass can change what the public setters do, but the stream
    /// loader and the constructor go around them.
    /// </summary>
    public class MenuBar
    {
        /// <summary>
        /// Each value here must match the DefaultValue attribute on its property and the default
        /// argument passed for it in SaveSpecificMenuBarProperties. Keep all three in step when a
        /// default changes. The three script fields and userData are not set here, so they start as
        /// null, which matches DefaultValue((string)null) on the script properties.
        /// </summary>
        public MenuBar()
        {
            absoluteDragEnabled = true;
            absoluteDockEnabled = true;
            absoluteDockPaddingAdjust = true;
            // The enum and colour fields are assigned directly, not through the setters, so no
            // range check or NormalizeBlank call runs at construction.
            displayMode = DisplayModeConstants.Horizontal;
            absoluteDockState = AbsoluteDockStateConstants.UnDocked;
            // 2 is the top of the 0 to 2 range that the BorderSize setter allows.
            borderSize = 2;
            absoluteLeft = 10;
            absoluteTop = 10;
            outerHighlightColor = "#d4d0c8";
            outerShadowColor = "#404040";
            innerHighlightColor = "#ffffff";
            innerShadowColor = "#808080";
            backgroundColor = "#d4d0c8";
            selectedColor = "#d4d0c8";
            selectedTextColor = "#000000";
            selectedHighlightColor = "#808080";
            selectedShadowColor = "#ffffff";
            hoverColor = "#d4d0c8";
            hoverTextColor = "#000000";
            hoverHighlightColor = "#ffffff";
            hoverShadowColor = "#808080";
            showOnMouseOver = false;
            shiftWhenSelected = true;
            displayStyle = DisplayStyleConstants.Normal;
        }
        /// <summary>
        /// Opaque caller data that no serialiser here touches. LoadMenuBarStream, SaveMenuBarStream
        /// and the XML writer all skip it, and ProcessSpecificMenuBarProperty has no name for it,
        /// so it does not survive a save and reload.
        /// </summary>
        private object userData;
        [Browsable(false)]
        [Description("Returns/sets the user data of the menubar object.")]
        public virtual object UserData
        {
            get
            {
                return userData;
            }
            set
            {
                userData = value;
            }
        }
        /// <summary>
        /// Plain flag with no validation. It is the first field after the header in the binary
        /// stream, stored as a 16-bit boolean.
        /// </summary>
        private bool absoluteDragEnabled;
        [Category("Behavior")]
        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        [Description("Returns/sets the absolute drag enabled state of the menubar object.")]
        public virtual bool AbsoluteDragEnabled
        {
            get
            {
                return absoluteDragEnabled;
            }
            set
            {
                absoluteDragEnabled = value;
            }
        }
        private bool absoluteDockEnabled;
        [Category("Behavior")]
        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        [Description("Returns/sets the absolute dock enabled state of the menubar object.")]
        public virtual bool AbsoluteDockEnabled
        {
            get
            {
                return absoluteDockEnabled;
            }
            set
            {
                absoluteDockEnabled = value;
            }
        }
        private bool absoluteDockPaddingAdjust;
        [Category("Behavior")]
        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        [Description("Returns/sets the absolute dock padding adjust of the menubar object.")]
        public virtual bool AbsoluteDockPaddingAdjust
        {
            get
            {
                return absoluteDockPaddingAdjust;
            }
            set
            {
                absoluteDockPaddingAdjust = value;
            }
        }
        /// <summary>
        /// Stored as an Int32 in the binary stream and as the member name in XML.
        /// </summary>
        private DisplayModeConstants displayMode;
        [Category("Behavior")]
        [NotifyParentProperty(true)]
        [DefaultValue(DisplayModeConstants.Horizontal)]
        [Description("Returns/sets the display mode of the menubar object.")]
        public virtual DisplayModeConstants DisplayMode
        {
            get
            {
                return displayMode;
            }
            set
            {
                // The check tests the underlying integer, not whether the value is a defined
                // member. A cast value of 0, 1 or 2 passes, while -1 or 3 throws System.Exception.
                if ((Int32)value < 0 || (Int32)value > 2)
                    throw new Exception("Invalid property value");
                displayMode = value;
            }
        }
        private AbsoluteDockStateConstants absoluteDockState;
        [Category("Behavior")]
        [NotifyParentProperty(true)]
        [DefaultValue(AbsoluteDockStateConstants.UnDocked)]
        [Description("Returns/sets the absolute dock state of the menubar object.")]
        public virtual AbsoluteDockStateConstants AbsoluteDockState
        {
            get
            {
                return absoluteDockState;
            }
            set
            {
                // Same 0 to 2 integer test as DisplayMode. A stream load writes the field directly
                // and skips this check.
                if ((Int32)value < 0 || (Int32)value > 2)
                    throw new Exception("Invalid property value");
                absoluteDockState = value;
            }
        }
        private Int32 borderSize;
        [Category("Layout")]
        [NotifyParentProperty(true)]
        [DefaultValue(2)]
        [Description("Returns/sets the border size for the menubar object.")]
        public virtual int BorderSize
        {
            get
            {
                return borderSize;
            }
            set
            {
                // Accepts only 0, 1 or 2. For example, BorderSize = 3 throws, and so does
                // ProcessSpecificMenuBarProperty("BorderSize", "3").
                if (value < 0 || value > 2)
                    throw new Exception("Invalid property value");
                borderSize = value;
            }
        }
        /// <summary>
        /// No range check, so negative positions are stored as given. It is written after
        /// borderSize in the binary stream.
        /// </summary>
        private Int32 absoluteLeft;
        [Category("Layout")]
        [NotifyParentProperty(true)]
        [DefaultValue(10)]
        [Description("Returns/sets the absolute left position of the menubar object.")]
        public virtual int AbsoluteLeft
        {
            get
            {
                return absoluteLeft;
            }
            set
            {
                absoluteLeft = value;
            }
        }
        /// <summary>
        /// Like AbsoluteLeft, any Int32 is accepted.
        /// </summary>
        private Int32 absoluteTop;
        [Category("Layout")]
        [NotifyParentProperty(true)]
        [DefaultValue(10)]
        [Description("Returns/sets the absolute top position of the menubar object.")]
        public virtual int AbsoluteTop
        {
            get
            {
                return absoluteTop;
            }
            set
            {
                absoluteTop = value;
            }
        }
        /// <summary>
        /// The colour is free text. Nothing checks that it is a valid colour.
        /// </summary>
        private String outerHighlightColor;
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [DefaultValue("#d4d0c8")]
        [Description("Returns/sets the outer highlight color of the menubar object.")]
        public virtual string OuterHighlightColor
        {
            get
            {
                return outerHighlightColor;
            }
            set
            {
                // Every colour and script setter passes the value through NormalizeBlank, so a lone
                // space is stored as "".
                outerHighlightColor = Util.NormalizeBlank(value);
            }
        }
        private String outerShadowColor;
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [DefaultValue("#404040")]
        [Description("Returns/sets the outer shadow color of the menubar object.")]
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
        private String innerHighlightColor;
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [DefaultValue("#ffffff")]
        [Description("Returns/sets the inner highlight color of the menubar object.")]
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
        private String innerShadowColor;
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [DefaultValue("#808080")]
        [Description("Returns/sets the inner shadow color of the menubar object.")]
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
        private String backgroundColor;
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [DefaultValue("#d4d0c8")]
        [Description("Returns/sets the background color of the menubar object.")]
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
        private String selectedColor;
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [DefaultValue("#d4d0c8")]
        [Description("Returns/sets the selected color of the menubar object.")]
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
        private String selectedTextColor;
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [DefaultValue("#000000")]
        [Description("Returns/sets the selected text color of the menubar object.")]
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
        private String selectedHighlightColor;
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [DefaultValue("#808080")]
        [Description("Returns/sets the selected highlight color of the menubar object.")]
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
        private String selectedShadowColor;
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [DefaultValue("#ffffff")]
        [Description("Returns/sets the selected shadow color of the menubar object.")]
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
        private String hoverColor;
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [DefaultValue("#d4d0c8")]
        [Description("Returns/sets the hover color of the menubar object.")]
        public virtual string HoverColor
        {
            get
            {
                return hoverColor;
            }
            set
            {
                hoverColor = Util.NormalizeBlank(value);
            }
        }
        private String hoverTextColor;
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [DefaultValue("#000000")]
        [Description("Returns/sets the hover text color of the menubar object.")]
        public virtual string HoverTextColor
        {
            get
            {
                return hoverTextColor;
            }
            set
            {
                hoverTextColor = Util.NormalizeBlank(value);
            }
        }
        private String hoverHighlightColor;
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [DefaultValue("#ffffff")]
        [Description("Returns/sets the hover highlight color of the menubar object.")]
        public virtual string HoverHighlightColor
        {
            get
            {
                return hoverHighlightColor;
            }
            set
            {
                hoverHighlightColor = Util.NormalizeBlank(value);
            }
        }
        private String hoverShadowColor;
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [DefaultValue("#808080")]
        [Description("Returns/sets the hover shadow color of the menubar object.")]
        public virtual string HoverShadowColor
        {
            get
            {
                return hoverShadowColor;
            }
            set
            {
                hoverShadowColor = Util.NormalizeBlank(value);
            }
        }
        /// <summary>
        /// Defaults to null. The XML writer passes "" as this attribute's default instead.
        /// </summary>
        private String onDragEnd;
        [Category("Browser")]
        [NotifyParentProperty(true)]
        [DefaultValue((string)null)]
        [Description("Returns/sets the on-drag end action for the menubar object.")]
        public virtual string OnDragEnd
        {
            get
            {
                return onDragEnd;
            }
            set
            {
                onDragEnd = Util.NormalizeBlank(value);
            }
        }
        private String onDock;
        [Category("Browser")]
        [NotifyParentProperty(true)]
        [DefaultValue((string)null)]
        [Description("Returns/sets the on-dock action for the menubar object.")]
        public virtual string OnDock
        {
            get
            {
                return onDock;
            }
            set
            {
                onDock = Util.NormalizeBlank(value);
            }
        }
        private String onUnDock;
        [Category("Browser")]
        [NotifyParentProperty(true)]
        [DefaultValue((string)null)]
        [Description("Returns/sets the on-undock action for the menubar object.")]
        public virtual string OnUnDock
        {
            get
            {
                return onUnDock;
            }
            set
            {
                onUnDock = Util.NormalizeBlank(value);
            }
        }
        /// <summary>
        /// A stream whose release is below 66 has no slot for this field, and the loader sets it to
        /// false.
        /// </summary>
        private bool showOnMouseOver;
        [Category("Behavior")]
        [NotifyParentProperty(true)]
        [DefaultValue(false)]
        [Description("Returns/sets whether a mouse over shows the group objects.")]
        public virtual bool ShowOnMouseOver
        {
            get
            {
                return showOnMouseOver;
            }
            set
            {
                showOnMouseOver = value;
            }
        }
        private DisplayStyleConstants displayStyle;
        [Category("Behavior")]
        [NotifyParentProperty(true)]
        [DefaultValue(DisplayStyleConstants.Normal)]
        [Description("Returns/sets the display style of the menubar object.")]
        public virtual DisplayStyleConstants DisplayStyle
        {
            get
            {
                return displayStyle;
            }
            set
            {
                // Only integer values 0 and 1 pass. This is a narrower range than DisplayMode and
                // AbsoluteDockState, which allow 0 to 2.
                if ((Int32)value < 0 || (Int32)value > 1)
                    throw new Exception("Invalid property value");
                displayStyle = value;
            }
        }
        /// <summary>
        /// A stream whose release is below 106 has no slot for this field, and the loader sets it
        /// to true.
        /// </summary>
        private bool shiftWhenSelected;
        [Category("Behavior")]
        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        [Description("Returns/sets whether the menubar buttons shift when they are selected.")]
        public virtual bool ShiftWhenSelected
        {
            get
            {
                return shiftWhenSelected;
            }
            set
            {
                shiftWhenSelected = value;
            }
        }
        /// <summary>
        /// Reads the fields in exactly the order SaveMenuBarStream writes them, and the two must be changed
        /// together. There is no field tag or length in the stream, so a field that is added,
        /// dropped or reordered on one side shifts every field after it. Returns false as soon as
        /// any read fails. Fields read before the failure keep their new values, so the object can
        /// be left partly loaded.
        /// </summary>
        internal bool LoadMenuBarStream(Stream stream)
        {
            // These locals must be assigned before they are passed by ref. ReadHeader fills all
            // four.
            uint token = 0;
            UInt16 majorVersion = 0;
            UInt16 minorVersion = 0;
            UInt16 releaseVersion = 0;
            // Only the release part of the version is compared below. The major and minor parts
            // are read and then unused in this method.
            if (!Util.ReadHeader(stream, ref token, ref majorVersion, ref minorVersion, ref releaseVersion))
                return false;
            // Four tokens are accepted, so streams tagged with any of them load through this one
            // reader. SaveMenuBarStream always writes the first token, so a reload of saved data passes
            // this check.
            if ((token != 0x12d38c4d) && (token != 0x12de8c4d) && (token != 0x12e48c4d) && (token != 0x12ea8c4d))
                return false;
            // The three flags are read in this order: drag, dock, then dock padding.
            // SaveMenuBarStream writes them in the same order.
            if (!Util.ReadBool16(stream, ref absoluteDragEnabled))
                return false;
            if (!Util.ReadBool16(stream, ref absoluteDockEnabled))
                return false;
            if (!Util.ReadBool16(stream, ref absoluteDockPaddingAdjust))
                return false;
            // An enum field cannot be passed as ref Int32, so the value is read into a local and
            // then cast. The cast does no range check, so a stored 5 becomes
            // (DisplayModeConstants)5 without error.
            Int32 displayMode = 0;
            if (!Util.ReadInt32(stream, ref displayMode))
                return false;
            this.displayMode = (DisplayModeConstants)displayMode;
            Int32 absoluteDockState = 0;
            if (!Util.ReadInt32(stream, ref absoluteDockState))
                return false;
            this.absoluteDockState = (AbsoluteDockStateConstants)absoluteDockState;
            // These three integers are read straight into their fields. A stream border size of 7
            // is kept even though the BorderSize setter would reject it.
            if (!Util.ReadInt32(stream, ref borderSize))
                return false;
            if (!Util.ReadInt32(stream, ref absoluteLeft))
                return false;
            if (!Util.ReadInt32(stream, ref absoluteTop))
                return false;
            // Colour and script strings go straight to the fields. They skip the NormalizeBlank
            // call that the property setters make.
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
            if (!Util.ReadString(stream, ref selectedTextColor))
                return false;
            if (!Util.ReadString(stream, ref selectedHighlightColor))
                return false;
            if (!Util.ReadString(stream, ref selectedShadowColor))
                return false;
            if (!Util.ReadString(stream, ref hoverColor))
                return false;
            if (!Util.ReadString(stream, ref hoverTextColor))
                return false;
            if (!Util.ReadString(stream, ref hoverHighlightColor))
                return false;
            if (!Util.ReadString(stream, ref hoverShadowColor))
                return false;
            // Each of the three script strings takes whatever value ReadString yields, null
            // included.
            if (!Util.ReadString(stream, ref onDragEnd))
                return false;
            if (!Util.ReadString(stream, ref onDock))
                return false;
            if (!Util.ReadString(stream, ref onUnDock))
                return false;
            // Streams from before release 66 end after onUnDock, so nothing more is read from
            // them. For example, at release 50 this sets the flag false, the next two checks set
            // Normal and true, and the method returns true without reading further.
            if (releaseVersion < 66)
                showOnMouseOver = false;
            else
            {
                if (!Util.ReadBool16(stream, ref showOnMouseOver))
                    return false;
            }
            // For example, release 80 reads showOnMouseOver from the stream but takes this default
            // for displayStyle and the next default for shiftWhenSelected.
            if (releaseVersion < 97)
                displayStyle = DisplayStyleConstants.Normal;
            else
            {
                // Read into a local and cast, like displayMode, with no 0 to 1 check on the
                // result.
                Int32 displayStyle = 0;
                if (!Util.ReadInt32(stream, ref displayStyle))
                    return false;
                this.displayStyle = (DisplayStyleConstants)displayStyle;
            }
            // Only a stream of release 106 or later holds all 27 fields after the header.
            if (releaseVersion < 106)
                shiftWhenSelected = true;
            else
            {
                if (!Util.ReadBool16(stream, ref shiftWhenSelected))
                    return false;
            }
            // Reaching here means the whole layout for this release was read. Bytes left in the
            // stream are not checked.
            return true;
        }
        /// <summary>
        /// Writes the binary layout that LoadMenuBarStream reads back, field for field. New fields must go at
        /// the end and be paired with a release check in LoadMenuBarStream, so that older streams, which stop
        /// earlier, still load.
        /// </summary>
        internal bool SaveMenuBarStream(Stream stream)
        {
            // This token is one of the four LoadMenuBarStream accepts. The numbers passed here become the
            // version info that LoadMenuBarStream later compares with its release thresholds.
            if (!Util.WriteHeader(stream, 0x12d38c4d, Util.FormatMajorVersion, Util.FormatMinorVersion))
                return false;
            // The order below is the contract with LoadMenuBarStream: three flags, five integers,
            // sixteen strings, then the three later fields.
            if (!Util.WriteBool16(stream, absoluteDragEnabled))
                return false;
            if (!Util.WriteBool16(stream, absoluteDockEnabled))
                return false;
            if (!Util.WriteBool16(stream, absoluteDockPaddingAdjust))
                return false;
            // Enums are written as their underlying Int32, so the numbering of enum members is
            // part of the stored format.
            if (!Util.WriteInt32(stream, (Int32)displayMode))
                return false;
            if (!Util.WriteInt32(stream, (Int32)absoluteDockState))
                return false;
            // borderSize, absoluteLeft and absoluteTop follow the two enums, in that order.
            if (!Util.WriteInt32(stream, borderSize))
                return false;
            if (!Util.WriteInt32(stream, absoluteLeft))
                return false;
            if (!Util.WriteInt32(stream, absoluteTop))
                return false;
            // The thirteen colour strings are written in constructor order: outer, inner,
            // background, selected, then hover.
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
            if (!Util.WriteString(stream, selectedTextColor))
                return false;
            if (!Util.WriteString(stream, selectedHighlightColor))
                return false;
            if (!Util.WriteString(stream, selectedShadowColor))
                return false;
            if (!Util.WriteString(stream, hoverColor))
                return false;
            if (!Util.WriteString(stream, hoverTextColor))
                return false;
            if (!Util.WriteString(stream, hoverHighlightColor))
                return false;
            if (!Util.WriteString(stream, hoverShadowColor))
                return false;
            // The three script fields may still be null if they were never set. They are passed on
            // as they are.
            if (!Util.WriteString(stream, onDragEnd))
                return false;
            if (!Util.WriteString(stream, onDock))
                return false;
            if (!Util.WriteString(stream, onUnDock))
                return false;
            // The last three fields are written unconditionally. LoadMenuBarStream reads them only when the
            // stream's release is at least 66, 97 and 106.
            if (!Util.WriteBool16(stream, showOnMouseOver))
                return false;
            if (!Util.WriteInt32(stream, (Int32)displayStyle))
                return false;
            if (!Util.WriteBool16(stream, shiftWhenSelected))
                return false;
            // True only after all 27 fields and the header were written. Any earlier false can
            // leave a partial record in the stream.
            return true;
        }
        /// <summary>
        /// Sets a property by its plain name, such as "BorderSize", from a string value. A null
        /// name or value is ignored. Names that are not matched leave the object unchanged and
        /// raise no error. Assignment goes through the public setters, so their range checks and
        /// blank normalising apply. Convert and Enum.Parse throw on text they cannot parse.
        /// </summary>
        internal void ProcessSpecificMenuBarProperty(String name, String value)
        {
            // An empty name passes this test, but then name[0] below throws
            // IndexOutOfRangeException.
            if (name == null || value == null)
                return;
            // The switch on the first letter narrows the string comparisons. All matching is
            // case-sensitive, so "borderSize" falls into no case and is ignored.
            switch (name[0])
            {
                case 'A':
                    // Convert.ToBoolean accepts "true" or "false" in any letter case and throws
                    // FormatException on other text such as "1" or "yes".
                    if (name == "AbsoluteDockEnabled")
                        this.AbsoluteDockEnabled = Convert.ToBoolean(value);
                    else if (name == "AbsoluteDockPaddingAdjust")
                        this.AbsoluteDockPaddingAdjust = Convert.ToBoolean(value);
                    else if (name == "AbsoluteDockState")
                        this.AbsoluteDockState = (AbsoluteDockStateConstants)Enum.Parse(absoluteDockState.GetType(), value);
                    else if (name == "AbsoluteDragEnabled")
                        this.AbsoluteDragEnabled = Convert.ToBoolean(value);
                    else if (name == "AbsoluteLeft")
                        this.AbsoluteLeft = Convert.ToInt32(value);
                    else if (name == "AbsoluteTop")
                        this.AbsoluteTop = Convert.ToInt32(value);
                    break;
                // The colour assignments go through the setters, so a lone space arrives as "" and
                // other text is stored as it is.
                case 'B':
                    if (name == "BackgroundColor")
                        this.BackgroundColor = value;
                    else if (name == "BorderSize")
                        this.BorderSize = Convert.ToInt32(value);
                    break;
                // DisplayStyle's setter allows only 0 and 1, so "2" parses but then throws.
                case 'D':
                    if (name == "DisplayMode")
                        this.DisplayMode = (DisplayModeConstants)Enum.Parse(displayMode.GetType(), value);
                    else if (name == "DisplayStyle")
                        this.DisplayStyle = (DisplayStyleConstants)Enum.Parse(displayStyle.GetType(), value);
                    break;
                case 'H':
                    if (name == "HoverColor")
                        this.HoverColor = value;
                    else if (name == "HoverHighlightColor")
                        this.HoverHighlightColor = value;
                    else if (name == "HoverShadowColor")
                        this.HoverShadowColor = value;
                    else if (name == "HoverTextColor")
                        this.HoverTextColor = value;
                    break;
                case 'I':
                    if (name == "InnerHighlightColor")
                        this.InnerHighlightColor = value;
                    else if (name == "InnerShadowColor")
                        this.InnerShadowColor = value;
                    break;
                // The three script names and the two outer colours all start with 'O' and share
                // this branch.
                case 'O':
                    if (name == "OnDock")
                        this.OnDock = value;
                    else if (name == "OnDragEnd")
                        this.OnDragEnd = value;
                    else if (name == "OnUnDock")
                        this.OnUnDock = value;
                    else if (name == "OuterHighlightColor")
                        this.OuterHighlightColor = value;
                    else if (name == "OuterShadowColor")
                        this.OuterShadowColor = value;
                    break;
                // This branch holds six names: four selected colours and two behaviour flags.
                case 'S':
                    if (name == "SelectedColor")
                        this.SelectedColor = value;
                    else if (name == "SelectedHighlightColor")
                        this.SelectedHighlightColor = value;
                    else if (name == "SelectedShadowColor")
                        this.SelectedShadowColor = value;
                    else if (name == "SelectedTextColor")
                        this.SelectedTextColor = value;
                    else if (name == "ShiftWhenSelected")
                        this.ShiftWhenSelected = Convert.ToBoolean(value);
                    else if (name == "ShowOnMouseOver")
                        this.ShowOnMouseOver = Convert.ToBoolean(value);
                    // There is no case for 'U', so UserData cannot be set by name.
                    break;
            }
        }
        /// <summary>
        /// Writes each setting as an XML attribute named "MenuBar-" followed by the property name.
        /// The last argument of each call is the same default the constructor sets.
        /// ProcessSpecificMenuBarProperty expects the name without the prefix, so any caller that reads these
        /// attributes back has to strip "MenuBar-" first. Stops at the first failed write and
        /// returns false.
        /// </summary>
        internal bool SaveSpecificMenuBarProperties(XmlTextWriter writer)
        {
            // Attributes are written in alphabetical order of property name, not in stream order.
            // Each of the 27 names here matches a branch in ProcessSpecificMenuBarProperty once
            // the prefix is removed.
            if (!Util.WriteBoolAttribute(writer, absoluteDockEnabled, "MenuBar-AbsoluteDockEnabled", true))
                return false;
            if (!Util.WriteBoolAttribute(writer, absoluteDockPaddingAdjust, "MenuBar-AbsoluteDockPaddingAdjust", true))
                return false;
            // Enums are written through ToString, giving the member name. This is the form that
            // Enum.Parse in ProcessSpecificMenuBarProperty reads back.
            if (!Util.WriteStringAttribute(writer, absoluteDockState.ToString(), "MenuBar-AbsoluteDockState", "UnDocked"))
                return false;
            if (!Util.WriteBoolAttribute(writer, absoluteDragEnabled, "MenuBar-AbsoluteDragEnabled", true))
                return false;
            // Integers use the Int32 writer with the constructor default of 10.
            if (!Util.WriteInt32Attribute(writer, absoluteLeft, "MenuBar-AbsoluteLeft", 10))
                return false;
            if (!Util.WriteInt32Attribute(writer, absoluteTop, "MenuBar-AbsoluteTop", 10))
                return false;
            if (!Util.WriteStringAttribute(writer, backgroundColor, "MenuBar-BackgroundColor", "#d4d0c8"))
                return false;
            // Border size is written with its default of 2. Reading it back through
            // ProcessSpecificMenuBarProperty applies the setter's 0 to 2 check again.
            if (!Util.WriteInt32Attribute(writer, borderSize, "MenuBar-BorderSize", 2))
                return false;
            // An undefined enum value gives a numeric string from ToString, which Enum.Parse also
            // accepts on the way back in.
            if (!Util.WriteStringAttribute(writer, displayMode.ToString(), "MenuBar-DisplayMode", "Horizontal"))
                return false;
            if (!Util.WriteStringAttribute(writer, displayStyle.ToString(), "MenuBar-DisplayStyle", "Normal"))
                return false;
            if (!Util.WriteStringAttribute(writer, hoverColor, "MenuBar-HoverColor", "#d4d0c8"))
                return false;
            if (!Util.WriteStringAttribute(writer, hoverHighlightColor, "MenuBar-HoverHighlightColor", "#ffffff"))
                return false;
            if (!Util.WriteStringAttribute(writer, hoverShadowColor, "MenuBar-HoverShadowColor", "#808080"))
                return false;
            if (!Util.WriteStringAttribute(writer, hoverTextColor, "MenuBar-HoverTextColor", "#000000"))
                return false;
            if (!Util.WriteStringAttribute(writer, innerHighlightColor, "MenuBar-InnerHighlightColor", "#ffffff"))
                return false;
            if (!Util.WriteStringAttribute(writer, innerShadowColor, "MenuBar-InnerShadowColor", "#808080"))
                return false;
            // The three script attributes pass "" as their default, while the fields themselves
            // start as null.
            if (!Util.WriteStringAttribute(writer, onDock, "MenuBar-OnDock", ""))
                return false;
            if (!Util.WriteStringAttribute(writer, onDragEnd, "MenuBar-OnDragEnd", ""))
                return false;
            if (!Util.WriteStringAttribute(writer, onUnDock, "MenuBar-OnUnDock", ""))
                return false;
            if (!Util.WriteStringAttribute(writer, outerHighlightColor, "MenuBar-OuterHighlightColor", "#d4d0c8"))
                return false;
            if (!Util.WriteStringAttribute(writer, outerShadowColor, "MenuBar-OuterShadowColor", "#404040"))
                return false;
            if (!Util.WriteStringAttribute(writer, selectedColor, "MenuBar-SelectedColor", "#d4d0c8"))
                return false;
            if (!Util.WriteStringAttribute(writer, selectedHighlightColor, "MenuBar-SelectedHighlightColor", "#808080"))
                return false;
            if (!Util.WriteStringAttribute(writer, selectedShadowColor, "MenuBar-SelectedShadowColor", "#ffffff"))
                return false;
            if (!Util.WriteStringAttribute(writer, selectedTextColor, "MenuBar-SelectedTextColor", "#000000"))
                return false;
            // ShiftWhenSelected defaults to true, but ShowOnMouseOver on the next call defaults to
            // false. Each default matches the constructor.
            if (!Util.WriteBoolAttribute(writer, shiftWhenSelected, "MenuBar-ShiftWhenSelected", true))
                return false;
            if (!Util.WriteBoolAttribute(writer, showOnMouseOver, "MenuBar-ShowOnMouseOver", false))
                return false;
            // True after all 27 attributes were written. UserData is never written.
            return true;
        }
    }
}
