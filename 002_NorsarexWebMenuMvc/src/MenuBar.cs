namespace Norsarex.WebMenu.Mvc
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Class that defines the properties of a menu bar object.
    /// </summary>
    /// <remarks>
    /// This maps to the VBScript function <b>mob_MenuBar</b>, and represents the
    /// menu bar object.
    /// </remarks>
    internal class MenuBar
    {
        #region Declarations

        /// <summary>
        /// Holds the user data of the menubar object.
        /// </summary>
        private object userData = null;

        /// <summary>
        /// Indicates whether or not the menubar object has absolute drag enabled.
        /// </summary>
        private bool absoluteDragEnabled = true;

        /// <summary>
        /// Indicates whether or not the menubar object has absolute dock enabled.
        /// </summary>
        private bool absoluteDockEnabled = true;

        /// <summary>
        /// Indicates whether or not the layout objects in the menubar object are
        /// adjusted for absolute dock.
        /// </summary>
        private bool absoluteDockPaddingAdjust = true;

        /// <summary>
        /// Holds the display mode of the menubar object.
        /// </summary>
        private DisplayModeConstants displayMode = DisplayModeConstants.Horizontal;

        /// <summary>
        /// Holds the absolute dock state of the menubar object.
        /// </summary>
        private AbsoluteDockStateConstants absoluteDockState = AbsoluteDockStateConstants.UnDocked;

        /// <summary>
        /// Holds the border size of the menubar object.
        /// </summary>
        private int borderSize = 2;

        /// <summary>
        /// Holds the absolute left position of the menubar object.
        /// </summary>
        private int absoluteLeft = 10;

        /// <summary>
        /// Holds the absolute top position of the menubar object.
        /// </summary>
        private int absoluteTop = 10;

        /// <summary>
        /// Holds the outer highlight color of the menubar object.
        /// </summary>
        private string outerHighlightColor = "#d4d0c8";

        /// <summary>
        /// Holds the outer shadow color of the menubar object.
        /// </summary>
        private string outerShadowColor = "#404040";

        /// <summary>
        /// Holds the inner highlight color of the menubar object.
        /// </summary>
        private string innerHighlightColor = "#ffffff";

        /// <summary>
        /// Holds the inner shadow color of the menubar object.
        /// </summary>
        private string innerShadowColor = "#808080";

        /// <summary>
        /// Holds the background color of the menubar object.
        /// </summary>
        private string backgroundColor = "#d4d0c8";

        /// <summary>
        /// Holds the selected color of the menubar object.
        /// </summary>
        private string selectedColor = "#d4d0c8";

        /// <summary>
        /// Holds the selected text color of the menubar object.
        /// </summary>
        private string selectedTextColor = "#000000";

        /// <summary>
        /// Holds the selected highlight color of the menubar object.
        /// </summary>
        private string selectedHighlightColor = "#808080";

        /// <summary>
        /// Holds the selected shadow color of the menubar object.
        /// </summary>
        private string selectedShadowColor = "#ffffff";

        /// <summary>
        /// Holds the hover color of the menubar object.
        /// </summary>
        private string hoverColor = "#d4d0c8";

        /// <summary>
        /// Holds the hover text color of the menubar object.
        /// </summary>
        private string hoverTextColor = "#000000";

        /// <summary>
        /// Holds the hover highlight color of the menubar object.
        /// </summary>
        private string hoverHighlightColor = "#ffffff";

        /// <summary>
        /// Holds the hover shadow color of the menubar object.
        /// </summary>
        private string hoverShadowColor = "#808080";

        /// <summary>
        /// Holds the on-drag end action of the menubar object.
        /// </summary>
        private string onDragEnd = null;

        /// <summary>
        /// Holds the on-dock action of the menubar object.
        /// </summary>
        private string onDock = null;

        /// <summary>
        /// Holds the on-undock action of the menubar object.
        /// </summary>
        private string onUnDock = null;

        /// <summary>
        /// Indicates whether or not a mouse over event will display the container
        /// controls for the menubar object.
        /// </summary>
        /// <remarks>
        /// This is needed for menubars containing menu objects, since menu objects
        /// do not contain content controls (display menu objects are the content
        /// controls for menu objects), and mouse over will not be triggered when
        /// this property is false.
        /// </remarks>
        private bool showOnMouseOver = false;

        /// <summary>
        /// Indicates whether or not the menubar objects shift when they are selected.
        /// </summary>
        private bool shiftWhenSelected = true;

        /// <summary>
        /// Holds the display style of the menubar object.
        /// </summary>
        private DisplayStyleConstants displayStyle = DisplayStyleConstants.Normal;

        #endregion

        #region Public methods

        /// <summary>
        /// Function that loads the menubar object from a stream.
        /// </summary>
        /// <remarks>
        /// This maps to the VBScript function <b>mob_LoadMenuBarStream</b>.
        /// </remarks>
        /// <param name="stream">The stream that contains the menubar object.</param>
        /// <returns>True if the menubar object was loaded from the specified stream.</returns>
        internal bool LoadMenuBarStream(Stream stream)
        {
            // The stream tag and its three version parts are filled in by Util.ReadHeader.
            // Only streamRevision is used afterwards, to decide which trailing fields are present.
            uint streamTag = 0;
            // The major part is read along with the tag but is never checked. Acceptance depends
            // on the tag value and, for the trailing fields, on the revision.
            ushort streamMajor = 0;
            // The minor part is likewise not checked. A stream with any minor value is accepted if
            // its tag is one of the four listed below.
            ushort streamMinor = 0;
            // streamRevision controls the trailing fields. Below 66 the show on mouse over flag is
            // absent, below 97 the display style is absent, and below 106 the shift when selected
            // flag is absent.
            ushort streamRevision = 0;

            // Get the first tag in the stream.
            bool success = Util.ReadHeader(stream, ref streamTag, ref streamMajor, ref streamMinor, ref streamRevision);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Check the tag.
            switch (streamTag)
            {
                // All four tag values are accepted and share one field layout for the fixed part.
                // Saving always writes the first of these tags. Any other tag makes the load fail
                // before a field is read, so no field changes in that case.
                case 315853901u:
                // This accepted tag is never written by SaveMenuBarStream. It is kept so that
                // streams carrying it still load.
                case 316574797u:
                // This tag is also accepted on load only. It is read with the same field order as
                // the others.
                case 316968013u:
                // This is the last accepted tag. Adding a new tag here only works if its stream
                // uses the same field order as the reads below.
                case 317361229u:

                    // Break out of the switch.
                    break;

                // Default.
                default:

                    // Return false.
                    return false;
            }

            // Read the absolute drag enabled property.
            success = Util.ReadBool16(stream, ref absoluteDragEnabled);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the absolute dock enabled property.
            success = Util.ReadBool16(stream, ref absoluteDockEnabled);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the absolute dock padding adjust property.
            success = Util.ReadBool16(stream, ref absoluteDockPaddingAdjust);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Declare some locals to hold enumerations.
            int intMode = 0;
            // The dock state is read into an int and cast without going through the
            // AbsoluteDockState setter. The 0 to 2 range check is not applied on load, so a stored
            // 5 becomes an enum value of 5. The same holds for the display mode, the display style
            // and the border size, which are all read straight into their fields.
            int intState = 0;

            // Read the display mode property.
            success = Util.ReadInt32(stream, ref intMode);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Otherwise, save the display mode property as an enumeration.
            displayMode = (DisplayModeConstants)intMode;

            // Read the absolute dock state property.
            success = Util.ReadInt32(stream, ref intState);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Otherwise, save the absolute dock state property as an enumeration.
            absoluteDockState = (AbsoluteDockStateConstants)intState;

            // Read the border size property.
            success = Util.ReadInt32(stream, ref borderSize);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the absolute left property.
            success = Util.ReadInt32(stream, ref absoluteLeft);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the absolute top property.
            success = Util.ReadInt32(stream, ref absoluteTop);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the outer highlight color property.
            success = Util.ReadString(stream, ref outerHighlightColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the outer shadow color property.
            success = Util.ReadString(stream, ref outerShadowColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the inner highlight color property.
            success = Util.ReadString(stream, ref innerHighlightColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the inner shadow color property.
            success = Util.ReadString(stream, ref innerShadowColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the background color property.
            success = Util.ReadString(stream, ref backgroundColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the selected color property.
            success = Util.ReadString(stream, ref selectedColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the selected text color property.
            success = Util.ReadString(stream, ref selectedTextColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the selected highlight color property.
            success = Util.ReadString(stream, ref selectedHighlightColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the selected shadow color property.
            success = Util.ReadString(stream, ref selectedShadowColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the hover color property.
            success = Util.ReadString(stream, ref hoverColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the hover text color property.
            success = Util.ReadString(stream, ref hoverTextColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the hover highlight color property.
            success = Util.ReadString(stream, ref hoverHighlightColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the hover shadow color property.
            success = Util.ReadString(stream, ref hoverShadowColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the on-drag end action property.
            success = Util.ReadString(stream, ref onDragEnd);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the on-dock action property.
            success = Util.ReadString(stream, ref onDock);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Read the on-undock action property.
            success = Util.ReadString(stream, ref onUnDock);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // If the streamRevision is less than 66.
            if (streamRevision < 66)
            {
                // Set the showOnMouseOver property to false (conforming to ASP version).
                showOnMouseOver = false;
            }
            else
            {
                // Read the show on mouse over property.
                success = Util.ReadBool16(stream, ref showOnMouseOver);

                // If not successful.
                if (!success)
                {
                    // Return false.
                    return false;
                }
            }

            // If the streamRevision is less than 97.
            if (streamRevision < 97)
            {
                // Set the displayStyle property to normal.
                displayStyle = DisplayStyleConstants.Normal;
            }
            else
            {
                // Declare a local to hold the enumeration.
                int intStyle = 0;

                // Read the display style property.
                success = Util.ReadInt32(stream, ref intStyle);

                // If not successful.
                if (!success)
                {
                    // Return false.
                    return false;
                }

                // Otherwise, save the display style property as an enumeration.
                displayStyle = (DisplayStyleConstants)intStyle;
            }

            // If the streamRevision is less than 106.
            if (streamRevision < 106)
            {
                // Set the shift when selected property to true (conforming to ASP version).
                shiftWhenSelected = true;
            }
            else
            {
                // Read the shift when selected property.
                success = Util.ReadBool16(stream, ref shiftWhenSelected);

                // If not successful.
                if (!success)
                {
                    // Return false.
                    return false;
                }
            }

            // Return true;
            return true;
        }

        /// <summary>
        /// Function that saves the menubar object to a stream.
        /// </summary>
        /// <remarks>
        /// This maps to the VBScript function <b>mob_SaveMenuBarStream</b>.
        /// </remarks>
        /// <param name="stream">
        /// The stream to which the menubar object will be saved.
        /// </param>
        /// <returns>True if the menubar object was saved to the specified stream.</returns>
        internal bool SaveMenuBarStream(Stream stream)
        {
            // Write the menubar tag to the stream.
            bool success = Util.WriteHeader(stream, 315853901u, Util.VersionMajor, Util.VersionMinor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the absolute drag enabled property as a boolean.
            success = Util.WriteBool16(stream, absoluteDragEnabled);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the absolute dock enabled property as a boolean.
            success = Util.WriteBool16(stream, absoluteDockEnabled);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the absolute dock padding adjust property as a boolean.
            success = Util.WriteBool16(stream, absoluteDockPaddingAdjust);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the display mode property as an Int32.
            success = Util.WriteInt32(stream, (int)displayMode);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the absolute dock state property as an Int32.
            success = Util.WriteInt32(stream, (int)absoluteDockState);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the border size property as an Int32.
            success = Util.WriteInt32(stream, borderSize);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the absolute left property as an Int32.
            success = Util.WriteInt32(stream, absoluteLeft);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the absolute top property as an Int32.
            success = Util.WriteInt32(stream, absoluteTop);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the outer highlight color property as a String.
            success = Util.WriteString(stream, outerHighlightColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the outer shadow color property as a String.
            success = Util.WriteString(stream, outerShadowColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the inner highlight color property as a String.
            success = Util.WriteString(stream, innerHighlightColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the inner shadow color property as a String.
            success = Util.WriteString(stream, innerShadowColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the background color property as a String.
            success = Util.WriteString(stream, backgroundColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the selected color property as a String.
            success = Util.WriteString(stream, selectedColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the selected text color property as a String.
            success = Util.WriteString(stream, selectedTextColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the selected highlight color property as a String.
            success = Util.WriteString(stream, selectedHighlightColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the selected shadow color property as a String.
            success = Util.WriteString(stream, selectedShadowColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the hover color property as a String.
            success = Util.WriteString(stream, hoverColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the hover text color property as a String.
            success = Util.WriteString(stream, hoverTextColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the hover highlight color property as a String.
            success = Util.WriteString(stream, hoverHighlightColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the hover shadow color property as a String.
            success = Util.WriteString(stream, hoverShadowColor);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the on-drag end action property as a String.
            success = Util.WriteString(stream, onDragEnd);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the on-dock action property as a String.
            success = Util.WriteString(stream, onDock);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the on-undock action property as a String.
            success = Util.WriteString(stream, onUnDock);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the show on mouse over property as a boolean.
            success = Util.WriteBool16(stream, showOnMouseOver);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the display style property as an Int32.
            success = Util.WriteInt32(stream, (int)displayStyle);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the shift when selected property as a boolean.
            success = Util.WriteBool16(stream, shiftWhenSelected);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Return true;
            return true;
        }

        /// <summary>
        /// Function that processes specific menubar object properties.
        /// </summary>
        /// <remarks>
        /// This maps to the VBScript function <b>mob_ProcessSpecificMenuBarProperty</b>.
        /// </remarks>
        /// <param name="propertyName">The name of the property to process.</param>
        /// <param name="propertyValue">The value of the property to set.</param>
        internal void ProcessSpecificMenuBarProperty(string propertyName, string propertyValue)
        {
            // If the property name or value is nothing.
            if ((propertyName == null) || (propertyValue == null))
            {
                // Exit the function.
                return;
            }

            // Check the property name.
            switch (propertyName[0])
            {
                // The switch is on the first character, so propertyName must not be empty. The
                // null check above lets "" through, and reading index 0 of "" throws
                // IndexOutOfRangeException. Matching is case-sensitive: "absoluteLeft" falls
                // through every case and is ignored. An unknown name under a known letter is also
                // ignored without an error.
                case 'A':

                    // Check the property name.
                    switch (propertyName)
                    {
                        // Convert.ToBoolean accepts "True" or "False" in any letter case, with
                        // surrounding spaces allowed. Anything else, such as "1" or "yes", throws
                        // FormatException.
                        case "AbsoluteDockEnabled":

                            // Set the property.
                            AbsoluteDockEnabled = Convert.ToBoolean(propertyValue);

                            // Exit the switch.
                            break;

                        // This is parsed like the other boolean values. "true" sets the flag, and
                        // "on" throws FormatException.
                        case "AbsoluteDockPaddingAdjust":

                            // Set the property.
                            AbsoluteDockPaddingAdjust = Convert.ToBoolean(propertyValue);

                            // Exit the switch.
                            break;

                        // Enum.Parse is case-sensitive here, so "undocked" throws while "UnDocked"
                        // works. A numeric string also parses: "1" gives the value 1, and "7"
                        // passes Parse but is then rejected by the setter's 0 to 2 check with an
                        // Exception.
                        case "AbsoluteDockState":

                            // Set the property.
                            AbsoluteDockState = (AbsoluteDockStateConstants)Enum.Parse(absoluteDockState.GetType(), propertyValue);

                            // Exit the switch.
                            break;

                        // This is a boolean parse. A failure throws before the field is touched,
                        // so the earlier value is kept.
                        case "AbsoluteDragEnabled":

                            // Set the property.
                            AbsoluteDragEnabled = Convert.ToBoolean(propertyValue);

                            // Exit the switch.
                            break;

                        // Convert.ToInt32 uses the current culture. "12" gives 12. "12.5" throws
                        // FormatException, and "3000000000" throws OverflowException. The setter
                        // accepts any int, negative values included.
                        case "AbsoluteLeft":

                            // Set the property.
                            AbsoluteLeft = Convert.ToInt32(propertyValue);

                            // Exit the switch.
                            break;

                        // This is parsed the same way as AbsoluteLeft. Any int, including 0 or a
                        // negative value, is stored unchecked.
                        case "AbsoluteTop":

                            // Set the property.
                            AbsoluteTop = Convert.ToInt32(propertyValue);

                            // Exit the switch.
                            break;
                    }

                    // Exit the switch.
                    break;

                // Only the two names below are handled under 'B'. Any other 'B' name is ignored.
                case 'B':

                    // Check the property name.
                    switch (propertyName)
                    {
                        // The text goes through the setter, so it is passed through
                        // Util.NormalizeBlank before it is stored. The stored value may
                        // therefore differ from propertyValue.
                        case "BackgroundColor":

                            // Set the property.
                            BackgroundColor = propertyValue;

                            // Exit the switch.
                            break;

                        // The value is parsed first and then checked by the setter. "2" is stored,
                        // while "3" or "-1" throws "Invalid property value".
                        case "BorderSize":

                            // Set the property.
                            BorderSize = Convert.ToInt32(propertyValue);

                            // Exit the switch.
                            break;
                    }

                    // Exit the switch.
                    break;

                // The two display names share the letter 'D' and are told apart by the full
                // string.
                case 'D':

                    // Check the property name.
                    switch (propertyName)
                    {
                        // Enum.Parse is case-sensitive and also takes numbers. A name or number
                        // that maps outside 0 to 2 is rejected by the setter.
                        case "DisplayMode":

                            // Set the property.
                            DisplayMode = (DisplayModeConstants)Enum.Parse(displayMode.GetType(), propertyValue);

                            // Exit the switch.
                            break;

                        // The display style setter allows only 0 and 1. A parsed value of 2 throws
                        // even though Enum.Parse accepted it.
                        case "DisplayStyle":

                            // Set the property.
                            DisplayStyle = (DisplayStyleConstants)Enum.Parse(displayStyle.GetType(), propertyValue);

                            // Exit the switch.
                            break;
                    }

                    // Exit the switch.
                    break;

                // All four hover settings are colours, and each passes through NormalizeBlank in
                // its setter.
                case 'H':

                    // Check the property name.
                    switch (propertyName)
                    {
                        // The value is stored through the setter, so the same NormalizeBlank step
                        // applies as for the other colours.
                        case "HoverColor":

                            // Set the property.
                            HoverColor = propertyValue;

                            // Exit the switch.
                            break;

                        // This is stored through the setter with the NormalizeBlank step.
                        case "HoverHighlightColor":

                            // Set the property.
                            HoverHighlightColor = propertyValue;

                            // Exit the switch.
                            break;

                        // This is stored through the setter with the NormalizeBlank step.
                        case "HoverShadowColor":

                            // Set the property.
                            HoverShadowColor = propertyValue;

                            // Exit the switch.
                            break;

                        // This is stored through the setter with the NormalizeBlank step.
                        case "HoverTextColor":

                            // Set the property.
                            HoverTextColor = propertyValue;

                            // Exit the switch.
                            break;
                    }

                    // Exit the switch.
                    break;

                // Only the inner highlight and inner shadow colours start with 'I'.
                case 'I':

                    // Check the property name.
                    switch (propertyName)
                    {
                        // This is stored through the setter with the NormalizeBlank step.
                        case "InnerHighlightColor":

                            // Set the property.
                            InnerHighlightColor = propertyValue;

                            // Exit the switch.
                            break;

                        // This is stored through the setter with the NormalizeBlank step.
                        case "InnerShadowColor":

                            // Set the property.
                            InnerShadowColor = propertyValue;

                            // Exit the switch.
                            break;
                    }

                    // Exit the switch.
                    break;

                // The 'O' group mixes the client-side actions with the outer colours. All five
                // setters run the value through Util.NormalizeBlank.
                case 'O':

                    // Check the property name.
                    switch (propertyName)
                    {
                        // The action text passes through the same NormalizeBlank call as the
                        // colours, so the stored text is whatever that call returns.
                        case "OnDock":

                            // Set the property.
                            OnDock = propertyValue;

                            // Exit the switch.
                            break;

                        // This is stored through the OnDragEnd setter, which applies
                        // NormalizeBlank.
                        case "OnDragEnd":

                            // Set the property.
                            OnDragEnd = propertyValue;

                            // Exit the switch.
                            break;

                        // This is stored through the OnUnDock setter, which applies
                        // NormalizeBlank.
                        case "OnUnDock":

                            // Set the property.
                            OnUnDock = propertyValue;

                            // Exit the switch.
                            break;

                        // This is stored through the setter with the NormalizeBlank step.
                        case "OuterHighlightColor":

                            // Set the property.
                            OuterHighlightColor = propertyValue;

                            // Exit the switch.
                            break;

                        // This is stored through the setter with the NormalizeBlank step.
                        case "OuterShadowColor":

                            // Set the property.
                            OuterShadowColor = propertyValue;

                            // Exit the switch.
                            break;
                    }

                    // Exit the switch.
                    break;

                // The 'S' group holds four colours and two booleans. Only the booleans can throw
                // FormatException here.
                case 'S':

                    // Check the property name.
                    switch (propertyName)
                    {
                        // This is stored through the setter with the NormalizeBlank step.
                        case "SelectedColor":

                            // Set the property.
                            SelectedColor = propertyValue;

                            // Exit the switch.
                            break;

                        // This is stored through the setter with the NormalizeBlank step.
                        case "SelectedHighlightColor":

                            // Set the property.
                            SelectedHighlightColor = propertyValue;

                            // Exit the switch.
                            break;

                        // This is stored through the setter with the NormalizeBlank step.
                        case "SelectedShadowColor":

                            // Set the property.
                            SelectedShadowColor = propertyValue;

                            // Exit the switch.
                            break;

                        // This is stored through the setter with the NormalizeBlank step.
                        case "SelectedTextColor":

                            // Set the property.
                            SelectedTextColor = propertyValue;

                            // Exit the switch.
                            break;

                        // This is a boolean parse. The setter stores any bool without a check.
                        case "ShiftWhenSelected":

                            // Set the property.
                            ShiftWhenSelected = Convert.ToBoolean(propertyValue);

                            // Exit the switch.
                            break;

                        // This is a boolean parse. It only sets the field. The stream keeps it
                        // only for revisions of 66 or above.
                        case "ShowOnMouseOver":

                            // Set the property.
                            ShowOnMouseOver = Convert.ToBoolean(propertyValue);

                            // Exit the switch.
                            break;
                    }

                    // Exit the switch.
                    break;
            }
        }

        /// <summary>
        /// Function that saves specific menubar object properties.
        /// </summary>
        /// <param name="writer">
        /// The xml writer for which to save the specific menubar object properties.
        /// </param>
        /// <returns>True if the specific menubar object properties were saved.</returns>
        /// <remarks>
        /// This maps to the VBScript function <b>mob_SaveSpecificMenuBarProperties</b>.
        /// </remarks>
        internal bool SaveSpecificMenuBarProperties(XmlTextWriter writer)
        {
            // Save the absolute dock enabled property in the xml string.
            bool success = Util.WriteBoolAttribute(writer, absoluteDockEnabled, "MenuBar-AbsoluteDockEnabled", true);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the absolute dock padding adjust property in the xml string.
            success = Util.WriteBoolAttribute(writer, absoluteDockPaddingAdjust, "MenuBar-AbsoluteDockPaddingAdjust", true);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the absolute dock state property in the xml string.
            success = Util.WriteStringAttribute(writer, absoluteDockState.ToString(), "MenuBar-AbsoluteDockState", "UnDocked");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the absolute drag enabled property in the xml string.
            success = Util.WriteBoolAttribute(writer, absoluteDragEnabled, "MenuBar-AbsoluteDragEnabled", true);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the absolute left property in the xml string.
            success = Util.WriteInt32Attribute(writer, absoluteLeft, "MenuBar-AbsoluteLeft", 10);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the absolute top property in the xml string.
            success = Util.WriteInt32Attribute(writer, absoluteTop, "MenuBar-AbsoluteTop", 10);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the background color property in the xml string.
            success = Util.WriteStringAttribute(writer, backgroundColor, "MenuBar-BackgroundColor", "#d4d0c8");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the border size property in the xml string.
            success = Util.WriteInt32Attribute(writer, borderSize, "MenuBar-BorderSize", 2);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the display mode property in the xml string.
            success = Util.WriteStringAttribute(writer, displayMode.ToString(), "MenuBar-DisplayMode", "Horizontal");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the display style property in the xml string.
            success = Util.WriteStringAttribute(writer, displayStyle.ToString(), "MenuBar-DisplayStyle", "Normal");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the hover color property in the xml string.
            success = Util.WriteStringAttribute(writer, hoverColor, "MenuBar-HoverColor", "#d4d0c8");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the hover highlight color property in the xml string.
            success = Util.WriteStringAttribute(writer, hoverHighlightColor, "MenuBar-HoverHighlightColor", "#ffffff");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the hover shadow color property in the xml string.
            success = Util.WriteStringAttribute(writer, hoverShadowColor, "MenuBar-HoverShadowColor", "#808080");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the hover text color property in the xml string.
            success = Util.WriteStringAttribute(writer, hoverTextColor, "MenuBar-HoverTextColor", "#000000");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the inner highlight color property in the xml string.
            success = Util.WriteStringAttribute(writer, innerHighlightColor, "MenuBar-InnerHighlightColor", "#ffffff");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the inner shadow color property in the xml string.
            success = Util.WriteStringAttribute(writer, innerShadowColor, "MenuBar-InnerShadowColor", "#808080");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the on-dock action property in the xml string.
            success = Util.WriteStringAttribute(writer, onDock, "MenuBar-OnDock", "");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the on-drag end action property in the xml string.
            success = Util.WriteStringAttribute(writer, onDragEnd, "MenuBar-OnDragEnd", "");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the on-undock action property in the xml string.
            success = Util.WriteStringAttribute(writer, onUnDock, "MenuBar-OnUnDock", "");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the outer highlight color property in the xml string.
            success = Util.WriteStringAttribute(writer, outerHighlightColor, "MenuBar-OuterHighlightColor", "#d4d0c8");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the outer shadow color property in the xml string.
            success = Util.WriteStringAttribute(writer, outerShadowColor, "MenuBar-OuterShadowColor", "#404040");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the selected color property in the xml string.
            success = Util.WriteStringAttribute(writer, selectedColor, "MenuBar-SelectedColor", "#d4d0c8");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the selected highlight color property in the xml string.
            success = Util.WriteStringAttribute(writer, selectedHighlightColor, "MenuBar-SelectedHighlightColor", "#808080");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the selected shadow color property in the xml string.
            success = Util.WriteStringAttribute(writer, selectedShadowColor, "MenuBar-SelectedShadowColor", "#ffffff");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the selected text color property in the xml string.
            success = Util.WriteStringAttribute(writer, selectedTextColor, "MenuBar-SelectedTextColor", "#000000");

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the shift when selected property in the xml string.
            success = Util.WriteBoolAttribute(writer, shiftWhenSelected, "MenuBar-ShiftWhenSelected", true);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Save the show on mouse over property in the xml string.
            success = Util.WriteBoolAttribute(writer, showOnMouseOver, "MenuBar-ShowOnMouseOver", false);

            // If not successful.
            if (!success)
            {
                // Return false.
                return false;
            }

            // Return true.
            return true;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Returns/sets the user data of the menubar object.
        /// </summary>
        /// <value>The user data of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_UserData.</b>
        /// </remarks>
        [Browsable(false), Description("Returns/sets the user data of the menubar object.")]
        public virtual object UserData
        {
            // The getter returns the stored object reference as is.
            get
            {
                return userData;
            }

            // UserData is not part of the stream, the XML attributes or the by-name property
            // handling, so it is lost on a save and load round trip.
            set
            {
                userData = value;
            }
        }

        /// <summary>
        /// Returns/sets the absolute drag enabled state of the menubar object.
        /// </summary>
        /// <value>The absolute drag enabled state of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_AbsoluteDragEnabled.</b>
        /// </remarks>
        [DefaultValue(true),
        NotifyParentProperty(true),
        Category("Behavior"),
        Description("Returns/sets the absolute drag enabled state of the menubar object.")]
        public virtual bool AbsoluteDragEnabled
        {
            get
            {
                return absoluteDragEnabled;
            }

            // Any bool is accepted. Its default of true matches the DefaultValue attribute and the
            // default passed to Util.WriteBoolAttribute.
            set
            {
                absoluteDragEnabled = value;
            }
        }

        /// <summary>
        /// Returns/sets the absolute dock enabled state of the menubar object.
        /// </summary>
        /// <value>The absolute dock enabled state of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_AbsoluteDockEnabled.</b>
        /// </remarks>
        [DefaultValue(true),
        NotifyParentProperty(true),
        Category("Behavior"),
        Description("Returns/sets the absolute dock enabled state of the menubar object.")]
        public virtual bool AbsoluteDockEnabled
        {
            get
            {
                return absoluteDockEnabled;
            }

            // Any bool is accepted. The XML default of true must stay equal to the field's initial
            // value, or the attribute would be skipped for a value that differs.
            set
            {
                absoluteDockEnabled = value;
            }
        }

        /// <summary>
        /// Returns/sets the absolute dock padding adjust of the menubar object.
        /// </summary>
        /// <value>The absolute dock padding adjust of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_AbsoluteDockPaddingAdjust.</b>
        /// </remarks>
        [DefaultValue(true),
        NotifyParentProperty(true),
        Category("Behavior"),
        Description("Returns/sets the absolute dock padding adjust of the menubar object.")]
        public virtual bool AbsoluteDockPaddingAdjust
        {
            get
            {
                return absoluteDockPaddingAdjust;
            }

            // Any bool is accepted without a check.
            set
            {
                absoluteDockPaddingAdjust = value;
            }
        }

        /// <summary>
        /// Returns/sets the display mode of the menubar object.
        /// </summary>
        /// <value>The display mode of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_DisplayMode.</b>
        /// </remarks>
        [DefaultValue(DisplayModeConstants.Horizontal),
        NotifyParentProperty(true),
        Category("Behavior"),
        Description("Returns/sets the display mode of the menubar object.")]
        public virtual DisplayModeConstants DisplayMode
        {
            get
            {
                return displayMode;
            }

            // Only the underlying values 0, 1 and 2 are accepted. For example,
            // (DisplayModeConstants)3 throws. The stream loader writes the field directly and
            // skips this check.
            set
            {
                // If property is out of bounds.
                if (((int)value < 0) || ((int)value > 2))
                {
                    // Throw an exception.
                    throw new Exception("Invalid property value");
                }

                // Save the property.
                displayMode = value;
            }
        }

        /// <summary>
        /// Returns/sets the absolute dock state of the menubar object.
        /// </summary>
        /// <value>The absolute dock state of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_AbsoluteDockState.</b>
        /// </remarks>
        [DefaultValue(AbsoluteDockStateConstants.UnDocked),
        NotifyParentProperty(true),
        Category("Behavior"),
        Description("Returns/sets the absolute dock state of the menubar object.")]
        public virtual AbsoluteDockStateConstants AbsoluteDockState
        {
            get
            {
                return absoluteDockState;
            }

            // The accepted range is 0 to 2. (AbsoluteDockStateConstants)-1 throws "Invalid
            // property value", and the field keeps its previous value.
            set
            {
                // If property is out of bounds.
                if (((int)value < 0) || ((int)value > 2))
                {
                    // Throw an exception.
                    throw new Exception("Invalid property value");
                }

                // Save the property.
                absoluteDockState = value;
            }
        }

        /// <summary>
        /// Returns/sets the border size for the menubar object.
        /// </summary>
        /// <value>The border size of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_BorderSize.</b>
        /// </remarks>
        [DefaultValue(2),
        NotifyParentProperty(true),
        Category("Layout"),
        Description("Returns/sets the border size for the menubar object.")]
        public virtual int BorderSize
        {
            get
            {
                return borderSize;
            }

            // The accepted sizes are 0, 1 and 2. The default of 2 is the upper limit, so 3 throws.
            // The loader can still store a larger value because it writes the field directly.
            set
            {
                // If property is out of bounds.
                if ((value < 0) || (value > 2))
                {
                    // Throw an exception.
                    throw new Exception("Invalid property value");
                }

                // Save the property.
                borderSize = value;
            }
        }

        /// <summary>
        /// Returns/sets the absolute left position of the menubar object.
        /// </summary>
        /// <value>The absolute left position of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_AbsoluteLeft.</b>
        /// </remarks>
        [DefaultValue(10),
        NotifyParentProperty(true),
        Category("Layout"),
        Description("Returns/sets the absolute left position of the menubar object.")]
        public virtual int AbsoluteLeft
        {
            get
            {
                return absoluteLeft;
            }

            // There is no range check. Negative positions and 0 are stored as given.
            set
            {
                absoluteLeft = value;
            }
        }

        /// <summary>
        /// Returns/sets the absolute top position of the menubar object.
        /// </summary>
        /// <value>The absolute top position of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_AbsoluteTop.</b>
        /// </remarks>
        [DefaultValue(10),
        NotifyParentProperty(true),
        Category("Layout"),
        Description("Returns/sets the absolute top position of the menubar object.")]
        public virtual int AbsoluteTop
        {
            get
            {
                return absoluteTop;
            }

            // There is no range check, the same as for AbsoluteLeft.
            set
            {
                absoluteTop = value;
            }
        }

        /// <summary>
        /// Returns/sets the outer highlight color of the menubar object.
        /// </summary>
        /// <value>The outer highlight color of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_OuterHighlightColor.</b>
        /// </remarks>
        [DefaultValue("#d4d0c8"),
        NotifyParentProperty(true),
        Category("Appearance"),
        Description("Returns/sets the outer highlight color of the menubar object.")]
        public virtual string OuterHighlightColor
        {
            get
            {
                return outerHighlightColor;
            }

            // The stored value is the result of NormalizeBlank, not the raw input. The getter may
            // therefore return text different from what was set, and the XML default comparison
            // works on this converted form.
            set
            {
                // Save the property.
                outerHighlightColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Returns/sets the outer shadow color of the menubar object.
        /// </summary>
        /// <value>The outer shadow color of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_OuterShadowColor.</b>
        /// </remarks>
        [DefaultValue("#404040"),
        NotifyParentProperty(true),
        Category("Appearance"),
        Description("Returns/sets the outer shadow color of the menubar object.")]
        public virtual string OuterShadowColor
        {
            get
            {
                return outerShadowColor;
            }

            // This is stored after NormalizeBlank. The default "#404040" is the only colour
            // default that appears nowhere else among the fields.
            set
            {
                // Save the property.
                outerShadowColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Returns/sets the inner highlight color of the menubar object.
        /// </summary>
        /// <value>The inner highlight color of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_InnerHighlightColor.</b>
        /// </remarks>
        [DefaultValue("#ffffff"),
        NotifyParentProperty(true),
        Category("Appearance"),
        Description("Returns/sets the inner highlight color of the menubar object.")]
        public virtual string InnerHighlightColor
        {
            get
            {
                return innerHighlightColor;
            }

            // This is stored after NormalizeBlank.
            set
            {
                // Save the property.
                innerHighlightColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Returns/sets the inner shadow color of the menubar object.
        /// </summary>
        /// <value>The inner shadow color of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_InnerShadowColor.</b>
        /// </remarks>
        [DefaultValue("#808080"),
        NotifyParentProperty(true),
        Category("Appearance"),
        Description("Returns/sets the inner shadow color of the menubar object.")]
        public virtual string InnerShadowColor
        {
            get
            {
                return innerShadowColor;
            }

            // This is stored after NormalizeBlank.
            set
            {
                // Save the property.
                innerShadowColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Returns/sets the background color of the menubar object.
        /// </summary>
        /// <value>The background color of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_BackgroundColor.</b>
        /// </remarks>
        [DefaultValue("#d4d0c8"),
        NotifyParentProperty(true),
        Category("Appearance"),
        Description("Returns/sets the background color of the menubar object.")]
        public virtual string BackgroundColor
        {
            get
            {
                return backgroundColor;
            }

            // This is stored after NormalizeBlank.
            set
            {
                // Save the property.
                backgroundColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Returns/sets the selected color of the menubar object.
        /// </summary>
        /// <value>The selected color of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_SelectedColor.</b>
        /// </remarks>
        [DefaultValue("#d4d0c8"),
        NotifyParentProperty(true),
        Category("Appearance"),
        Description("Returns/sets the selected color of the menubar object.")]
        public virtual string SelectedColor
        {
            get
            {
                return selectedColor;
            }

            // This is stored after NormalizeBlank.
            set
            {
                // Save the property.
                selectedColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Returns/sets the selected text color of the menubar object.
        /// </summary>
        /// <value>The selected text color of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_SelectedTextColor.</b>
        /// </remarks>
        [DefaultValue("#000000"),
        NotifyParentProperty(true),
        Category("Appearance"),
        Description("Returns/sets the selected text color of the menubar object.")]
        public virtual string SelectedTextColor
        {
            get
            {
                return selectedTextColor;
            }

            // This is stored after NormalizeBlank.
            set
            {
                // Save the property.
                selectedTextColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Returns/sets the selected highlight color of the menubar object.
        /// </summary>
        /// <value>The selected highlight color of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_SelectedHighlightColor.</b>
        /// </remarks>
        [DefaultValue("#808080"),
        NotifyParentProperty(true),
        Category("Appearance"),
        Description("Returns/sets the selected highlight color of the menubar object.")]
        public virtual string SelectedHighlightColor
        {
            get
            {
                return selectedHighlightColor;
            }

            // This is stored after NormalizeBlank.
            set
            {
                // Save the property.
                selectedHighlightColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Returns/sets the selected shadow color of the menubar object.
        /// </summary>
        /// <value>The selected shadow color of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_SelectedShadowColor.</b>
        /// </remarks>
        [DefaultValue("#ffffff"),
        NotifyParentProperty(true),
        Category("Appearance"),
        Description("Returns/sets the selected shadow color of the menubar object.")]
        public virtual string SelectedShadowColor
        {
            get
            {
                return selectedShadowColor;
            }

            // This is stored after NormalizeBlank.
            set
            {
                // Save the property.
                selectedShadowColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Returns/sets the hover color of the menubar object.
        /// </summary>
        /// <value>The hover color of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_HoverColor.</b>
        /// </remarks>
        [DefaultValue("#d4d0c8"),
        NotifyParentProperty(true),
        Category("Appearance"),
        Description("Returns/sets the hover color of the menubar object.")]
        public virtual string HoverColor
        {
            get
            {
                return hoverColor;
            }

            // This is stored after NormalizeBlank.
            set
            {
                // Save the property.
                hoverColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Returns/sets the hover text color of the menubar object.
        /// </summary>
        /// <value>The hover text color of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_HoverTextColor.</b>
        /// </remarks>
        [DefaultValue("#000000"),
        NotifyParentProperty(true),
        Category("Appearance"),
        Description("Returns/sets the hover text color of the menubar object.")]
        public virtual string HoverTextColor
        {
            get
            {
                return hoverTextColor;
            }

            // This is stored after NormalizeBlank.
            set
            {
                // Save the property.
                hoverTextColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Returns/sets the hover highlight color of the menubar object.
        /// </summary>
        /// <value>The hover highlight color of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_HoverHighlightColor.</b>
        /// </remarks>
        [DefaultValue("#ffffff"),
        NotifyParentProperty(true),
        Category("Appearance"),
        Description("Returns/sets the hover highlight color of the menubar object.")]
        public virtual string HoverHighlightColor
        {
            get
            {
                return hoverHighlightColor;
            }

            // This is stored after NormalizeBlank.
            set
            {
                // Save the property.
                hoverHighlightColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Returns/sets the hover shadow color of the menubar object.
        /// </summary>
        /// <value>The hover shadow color of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_HoverShadowColor.</b>
        /// </remarks>
        [DefaultValue("#808080"),
        NotifyParentProperty(true),
        Category("Appearance"),
        Description("Returns/sets the hover shadow color of the menubar object.")]
        public virtual string HoverShadowColor
        {
            get
            {
                return hoverShadowColor;
            }

            // This is stored after NormalizeBlank.
            set
            {
                // Save the property.
                hoverShadowColor = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Returns/sets the on-drag end action for the menubar object.
        /// </summary>
        /// <value>The on-drag end action of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_OnDragEnd.</b>
        /// </remarks>
        [DefaultValue(null),
        NotifyParentProperty(true),
        Category("Browser"),
        Description("Returns/sets the on-drag end action for the menubar object.")]
        public virtual string OnDragEnd
        {
            get
            {
                return onDragEnd;
            }

            // The action text goes through NormalizeBlank like a colour does. The field starts out
            // null, while the XML writer compares it against a default of "".
            set
            {
                // Save the property.
                onDragEnd = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Returns/sets the on-dock action for the menubar object.
        /// </summary>
        /// <value>The on-dock action of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_OnDock.</b>
        /// </remarks>
        [DefaultValue(null),
        NotifyParentProperty(true),
        Category("Browser"),
        Description("Returns/sets the on-dock action for the menubar object.")]
        public virtual string OnDock
        {
            get
            {
                return onDock;
            }

            // This is stored after NormalizeBlank. Its initial value is null.
            set
            {
                // Save the property.
                onDock = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Returns/sets the on-undock action for the menubar object.
        /// </summary>
        /// <value>The on-undock action of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_OnUnDock.</b>
        /// </remarks>
        [DefaultValue(null),
        NotifyParentProperty(true),
        Category("Browser"),
        Description("Returns/sets the on-undock action for the menubar object.")]
        public virtual string OnUnDock
        {
            get
            {
                return onUnDock;
            }

            // This is stored after NormalizeBlank. Its initial value is null.
            set
            {
                // Save the property.
                onUnDock = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Returns/sets whether a mouse over shows the group objects.
        /// </summary>
        /// <value>True if a mouse over will show the group objects.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_ShowOnMouseOver</b>
        /// </remarks>
        [DefaultValue(false),
        NotifyParentProperty(true),
        Category("Behavior"),
        Description("Returns/sets whether a mouse over shows the group objects.")]
        public virtual bool ShowOnMouseOver
        {
            get
            {
                return showOnMouseOver;
            }

            // The default of false matches both the XML default and the value used for streams
            // with a revision below 66.
            set
            {
                showOnMouseOver = value;
            }
        }

        /// <summary>
        /// Returns/sets the display style of the menubar object.
        /// </summary>
        /// <value>The display style of the menubar object.</value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_DisplayStyle.</b>
        /// </remarks>
        [DefaultValue(DisplayStyleConstants.Normal),
        NotifyParentProperty(true),
        Category("Behavior"),
        Description("Returns/sets the display style of the menubar object.")]
        public virtual DisplayStyleConstants DisplayStyle
        {
            get
            {
                return displayStyle;
            }

            // Only 0 and 1 are accepted, which is narrower than the 0 to 2 range of the other two
            // enums. Streams with a revision below 97 fall back to Normal.
            set
            {
                // If property is out of bounds.
                if (((int)value < 0) || ((int)value > 1))
                {
                    // Throw an exception.
                    throw new Exception("Invalid property value");
                }

                // Save the property.
                displayStyle = value;
            }
        }

        /// <summary>
        /// Returns/sets whether the menubar buttons shift when they are selected.
        /// </summary>
        /// <value>
        /// True if the menubar buttons shift when they are selected.
        /// </value>
        /// <remarks>
        /// This maps to the VBScript function <b>set_ShiftWhenSelected</b>
        /// </remarks>
        [DefaultValue(true),
        NotifyParentProperty(true),
        Category("Behavior"),
        Description("Returns/sets whether the menubar buttons shift when they are selected.")]
        public virtual bool ShiftWhenSelected
        {
            get
            {
                return shiftWhenSelected;
            }

            // The default of true matches the XML default and the value used for streams with a
            // revision below 106.
            set
            {
                shiftWhenSelected = value;
            }
        }

        #endregion
    }
}
