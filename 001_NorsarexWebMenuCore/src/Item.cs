/*
 * Represents one menu entry with its caption, link, scripts, icon, divider and colour settings,
 * plus an optional nested Group of child items, and moves that tree in and out of two formats.
 * ReadFromStream and WriteToStream handle a positional binary layout through Util helpers and
 * recurse into every child item. ReadGroup and ReadItems call each other to rebuild the tree from
 * XML, with SetAttribute mapping each attribute onto a property. WriteXml emits the same tree back
 * as nested Group and Item elements, and GetClickScript joins the client OnClick script with one
 * supplied through SetServerClickScript.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Xml;

namespace Norsarex.WebMenu.Core
{
    /// <summary>
    /// Every field starts from the constructor's values. Most string properties pass assigned
    /// values through Util.NormalizeBlank, while the stream reader assigns fields directly and so
    /// skips that step.
    /// </summary>
    public class Item {
        //
        // Disabling client serialization
        //
        private bool clientSerializationDisabled;
        /// <summary>
        /// The flag only moves from false to true: the constructor clears it,
        /// DisableClientSerialization sets it, and no member resets it.
        /// </summary>
        internal bool IsClientSerializationDisabled() {
            return clientSerializationDisabled;
        }
        internal void DisableClientSerialization() {
            clientSerializationDisabled = true;
        }

        /// <summary>
        /// Neither WriteToStream nor WriteXml saves this script; GetClickScript appends it after
        /// OnClick.
        /// </summary>
        private string serverClickScript;
        /// <summary>
        /// The script is stored as given, without Util.NormalizeBlank. Passing null makes
        /// GetClickScript fall back to OnClick alone.
        /// </summary>
        internal void SetServerClickScript(string script) {
            serverClickScript = script;
        }

        //////////////////////////////////////////////////////////////
        //
        // Serialization based methods and fields
        //
        //
        internal bool ReadFromStream(Stream stream) {
            // file format signature
            uint signature = 0;

            // file format version number
            ushort majorVersion = 0;
            ushort minorVersion = 0;
            ushort buildNumber = 0;

            // Loads this item, and recursively its whole nested group, from a layout with no field
            // tags, so reads must follow exactly the order WriteToStream uses. Returns false on
            // the first failed read or an unaccepted signature. Fields assigned before the failure
            // keep their new values, so a failed call can leave the item partly overwritten.
            if (Util.ReadHeader(stream, ref signature, ref majorVersion, ref minorVersion, ref buildNumber) == false)
                return false;

            // Only the listed signature values pass. Any other header is rejected before any field
            // of this item is touched.
            if (signature != 315395144u && signature != 315853897u && signature != 316574793u &&
                signature != 316968009u && signature != 317361225u &&
                 signature != 315853897u)
                return false;

            //
            // ver 5.0.002 or higher
            //
            int styleValue = 0;
            // Every accepted build has the fields up to the group flag, so they are read without
            // consulting buildNumber.
            if (Util.ReadInt32(stream, ref styleValue) == false)
                return false;

            // The raw integer is cast straight into the field, so the 0-to-1 range check in the
            // Style setter does not run on this path.
            style = (StyleConstants) styleValue;

            // These ref reads write straight into the fields rather than through the properties,
            // so Util.NormalizeBlank is not applied to values loaded from a stream.
            if (Util.ReadInt32(stream, ref dividerHeight) == false)
                return false;
            if (Util.ReadString(stream, ref dividerColor) == false)
                return false;
            if (Util.ReadString(stream, ref caption) == false)
                return false;
            if (Util.ReadString(stream, ref url) == false)
                return false;
            if (Util.ReadString(stream, ref onClick) == false)
                return false;

            bool hasGroup = false;

            // The group flag is read as a 32-bit boolean, while Enabled further down is read as a
            // 16-bit one. WriteToStream uses the same widths, and changing either would shift
            // every later field.
            if (Util.ReadBool32(stream, ref hasGroup) == false)
                return false;

            // Dropping the old group first matters because AddGroup returns any existing group
            // unchanged. Without this, reading into a reused item would append the new children
            // after the old ones.
            this.RemoveGroup(); // this is done in order to mimic the behavior of the client

            if (hasGroup) {
                Group newGroup = this.AddGroup();
                if (newGroup == null)
                    return false;

                Items groupItems = newGroup.Items;

                // The child block is the group's own data, then an item count, then that many
                // items in the full item layout, each with its own header, so the structure
                // recurses to any depth.
                if (newGroup.Read(stream) == false)
                    return false;

                int itemCount = 0;
                if (Util.ReadInt32(stream, ref itemCount) == false)
                    return false;

                // A count of zero or less skips the loop and leaves an empty group. A count of 3
                // reads three complete child records, each possibly carrying its own nested group,
                // before this item's remaining fields continue.
                for (int index = 0; index < itemCount; index++) {
                    Item newItem = groupItems.Add();
                    if (newItem == null)
                        return false;

                    if (newItem.ReadFromStream(stream) == false)
                        return false;
                }
            }

            //
            // ver 5.0.00b or higher (5.5-4)
            //
            if (buildNumber < 43) {
                // Builds below 43 end the record after the group block, so the later fields are
                // assigned rather than read. The values match the constructor's, and cssClass,
                // iconImage and the other optional strings become null.
                this.enabled = true;

                //
                // default values
                //

                this.iconWidth = 0;
                this.iconHeight = 0;
                this.iconPaddingRight = 0;
                this.iconImage = null;
                this.selectedIconImage = null;
                this.backgroundColor = "Inherited";
                this.selectedColor = "Inherited";
                this.backgroundImage = "Inherited";
                this.cssClass = null;
                this.dividerImage = null;
                this.dividerImageAlignment = "Left";
                this.dividerBackgroundImage = null;
                this.statusBar = null;
                this.onMouseOver = null;
                this.onMouseOut = null;
            }
            else {
                // Builds 43 and up carry this block of sixteen values in fixed order, starting
                // with a 16-bit boolean.
                if (Util.ReadBool16(stream, ref this.enabled) == false)
                    return false;
                if (Util.ReadInt32(stream, ref this.iconWidth) == false)
                    return false;
                if (Util.ReadInt32(stream, ref this.iconHeight) == false)
                    return false;
                if (Util.ReadInt32(stream, ref this.iconPaddingRight) == false)
                    return false;
                if (Util.ReadString(stream, ref this.iconImage) == false)
                    return false;
                if (Util.ReadString(stream, ref this.selectedIconImage) == false)
                    return false;
                if (Util.ReadString(stream, ref this.backgroundColor) == false)
                    return false;
                if (Util.ReadString(stream, ref this.selectedColor) == false)
                    return false;
                if (Util.ReadString(stream, ref this.backgroundImage) == false)
                    return false;
                if (Util.ReadString(stream, ref this.cssClass) == false)
                    return false;
                if (Util.ReadString(stream, ref this.dividerImage) == false)
                    return false;
                if (Util.ReadString(stream, ref this.dividerImageAlignment) == false)
                    return false;
                if (Util.ReadString(stream, ref this.dividerBackgroundImage) == false)
                    return false;
                if (Util.ReadString(stream, ref this.statusBar) == false)
                    return false;
                if (Util.ReadString(stream, ref this.onMouseOver) == false)
                    return false;
                if (Util.ReadString(stream, ref this.onMouseOut) == false)
                    return false;
            }

            //
            // ver 5.0.003 or higher (5.6-0)
            //
            if (buildNumber < 64)
                this.disabledIconImage = null;
            else {
                // Each later section is gated on its own by build number. A build of 64 reads this
                // string but, being below 71 and 79, takes the assigned values for identifier,
                // user data and the selected colours.
                if (Util.ReadString(stream, ref this.disabledIconImage) == false)
                    return false;
            }

            //
            // ver 5.0.003 or higher (5.6-5)
            //
            if (buildNumber < 71) {
                // Builds below 71 have no identifier or user data, so both are cleared even if the
                // item held values before this read.
                this.identifier = null;
                this.userData = null;
            }
            else {
                if (Util.ReadString(stream, ref this.identifier) == false)
                    return false;

                // User data is stored as a plain string, and an empty or absent string becomes
                // null again. A null or non-empty string UserData therefore round-trips unchanged.
                string userDataText = null;
                if (Util.ReadString(stream, ref userDataText) == false)
                    return false;

                if (userDataText == null || userDataText.Length == 0)
                    this.userData = null;
                else
                    this.userData = userDataText;
            }

            //
            // ver 5.0.005 or higher (5.7-2)
            //
            if (buildNumber < 79) {
                // Builds from 79 carry the three selected-state strings that close the record.
                // Older records get the constructor's "Inherited" values.
                this.selectedHighlightColor = "Inherited";
                this.selectedShadowColor = "Inherited";
                this.selectedBackgroundImage = "Inherited";
            }
            else {
                if (Util.ReadString(stream, ref this.selectedHighlightColor) == false)
                    return false;
                if (Util.ReadString(stream, ref this.selectedShadowColor) == false)
                    return false;
                if (Util.ReadString(stream, ref this.selectedBackgroundImage) == false)
                    return false;
            }

            // On success the stream sits just past this item's record, ready for the next sibling
            // when a parent's loop is reading.
            return true;
        }

        /// <summary>
        /// Writes the record in exactly the order ReadFromStream expects and always emits every
        /// optional section. Reading it back therefore relies on the build number carried by the
        /// header being at least 79, so each version branch takes its read path. The signature
        /// passed here is one ReadFromStream accepts. Returns false at the first failed write,
        /// leaving a partial record in the stream.
        /// </summary>
        internal bool WriteToStream(Stream stream) {
            if (Util.WriteHeader(stream, 315853897u, Util.FormatMajorVersion, Util.FormatMinorVersion) == false)
                return false;

            // Style goes out as its integer value, which ReadFromStream casts back without a range
            // check.
            if (Util.WriteInt32(stream, (int) this.style) == false)
                return false;

            if (Util.WriteInt32(stream, this.dividerHeight) == false)
                return false;
            if (Util.WriteString(stream, this.dividerColor) == false)
                return false;
            if (Util.WriteString(stream, this.caption) == false)
                return false;
            if (Util.WriteString(stream, this.url) == false)
                return false;
            if (Util.WriteString(stream, this.onClick) == false)
                return false;

            // The flag is written even when false, so the reader always finds it at this position.
            bool hasGroup = false;
            if (this.group != null)
                hasGroup = true;

            if (Util.WriteBool32(stream, hasGroup) == false)
                return false;

            if (hasGroup) {
                if (group.Write(stream) == false)
                    return false;

                // Children are written as a count followed by each item's full record, header
                // included, matching the recursive loop in ReadFromStream.
                Items groupItems = group.Items;
                int itemCount = groupItems.Count;

                if (Util.WriteInt32(stream, itemCount) == false)
                    return false;

                for (int index = 0; index < itemCount; index++) {
                    if (groupItems[index].WriteToStream(stream) == false)
                        return false;
                }
            }

            //
            // ver 5.0.00b (5.5-4) or higher
            //
            if (Util.WriteBool16(stream, this.enabled) == false)
                return false;
            if (Util.WriteInt32(stream, this.iconWidth) == false)
                return false;
            if (Util.WriteInt32(stream, this.iconHeight) == false)
                return false;
            if (Util.WriteInt32(stream, this.iconPaddingRight) == false)
                return false;
            if (Util.WriteString(stream, this.iconImage) == false)
                return false;
            if (Util.WriteString(stream, this.selectedIconImage) == false)
                return false;
            if (Util.WriteString(stream, this.backgroundColor) == false)
                return false;
            if (Util.WriteString(stream, this.selectedColor) == false)
                return false;
            if (Util.WriteString(stream, this.backgroundImage) == false)
                return false;
            if (Util.WriteString(stream, this.cssClass) == false)
                return false;
            if (Util.WriteString(stream, this.dividerImage) == false)
                return false;
            if (Util.WriteString(stream, this.dividerImageAlignment) == false)
                return false;
            if (Util.WriteString(stream, this.dividerBackgroundImage) == false)
                return false;
            // StatusBar travels only in this binary format. WriteXml and SetAttribute have no
            // entry for it, so it is lost in an XML round trip.
            if (Util.WriteString(stream, this.statusBar) == false)
                return false;
            if (Util.WriteString(stream, this.onMouseOver) == false)
                return false;
            if (Util.WriteString(stream, this.onMouseOut) == false)
                return false;

            //
            // ver 5.0.003 (5.6-0) or higher
            //
            if (Util.WriteString(stream, this.disabledIconImage) == false)
                return false;

            //
            // ver 5.0.003 (5.6-5) or higher
            //
            if (Util.WriteString(stream, this.identifier) == false)
                return false;

            // Only a non-empty string is stored. Any other object type, or an empty string, is
            // written as a null string and comes back as null: UserData = 42 is lost, while
            // UserData = "abc" survives.
            string userDataText = null;
            if (this.userData is string) {
                if (this.userData.ToString().Length > 0)
                    userDataText = this.userData.ToString();
            }

            if (Util.WriteString(stream, userDataText) == false)
                return false;

            //
            // ver 5.0.005 (5.7-2) or higher
            //

            if (Util.WriteString(stream, this.selectedHighlightColor) == false)
                return false;
            if (Util.WriteString(stream, this.selectedShadowColor) == false)
                return false;
            if (Util.WriteString(stream, this.selectedBackgroundImage) == false)
                return false;

            return true;
        }

        /// <summary>
        /// Applies one XML attribute by name. The upper-cased first letter picks a case, then
        /// exact, case-sensitive names are compared within it, so "caption" reaches case 'C' but
        /// matches nothing and is ignored. Unknown names and a null name or value are also ignored.
        /// Convert.ToInt32 or ToBoolean on unparsable text throws, as do Enum.Parse on an unknown
        /// style name, the Style setter on values outside 0 to 1, and an empty name on the index.
        /// ReadItems and ReadGroup swallow these, so only the bad attribute is skipped.
        /// </summary>
        internal void SetAttribute(string attributeName, string attributeValue) {
            if (attributeName == null || attributeValue == null)
                return;

            // Values pass through the public properties, unlike in the stream reader, so
            // Util.NormalizeBlank and the Style range check both apply to XML input.
            switch (Char.ToUpper(attributeName[0])) {
                //
                // B
                //
                case 'B':
                    if (attributeName == "BackgroundColor") {
                        this.BackgroundColor = attributeValue;
                        return;
                    }
                    if (attributeName == "BackgroundImage") {
                        this.BackgroundImage = attributeValue;
                        return;
                    }
                    break;

                    //
                    // C
                    // 
                case 'C':
                    if (attributeName == "Caption") {
                        this.Caption = attributeValue;
                        return;
                    }
                    if (attributeName == "CssClass") {
                        this.CssClass = attributeValue;
                        return;
                    }
                    break;

                    //
                    // D
                    //
                case 'D':
                    if (attributeName == "DisabledIconImage") {
                        this.DisabledIconImage = attributeValue;
                        return;
                    }
                    if (attributeName == "DividerBackgroundImage") {
                        this.DividerBackgroundImage = attributeValue;
                        return;
                    }
                    if (attributeName == "DividerColor") {
                        this.DividerColor = attributeValue;
                        return;
                    }
                    if (attributeName == "DividerHeight") {
                        // DividerHeight and the icon sizes take any text Convert.ToInt32 parses,
                        // negative numbers included, since their setters do no range check.
                        this.DividerHeight = System.Convert.ToInt32(attributeValue);
                        return;
                    }
                    if (attributeName == "DividerImage") {
                        this.DividerImage = attributeValue;
                        return;
                    }
                    if (attributeName == "DividerImageAlignment") {
                        this.DividerImageAlignment = attributeValue;
                        return;
                    }
                    break;

                    //
                    // E
                    // 
                case 'E':
                    if (attributeName == "Enabled") {
                        this.Enabled = System.Convert.ToBoolean(attributeValue);
                        return;
                    }
                    break;

                    //
                    // I
                    // 
                case 'I':
                    if (attributeName == "IconHeight") {
                        this.IconHeight = System.Convert.ToInt32(attributeValue);
                        return;
                    }
                    if (attributeName == "IconImage") {
                        this.IconImage = attributeValue;
                        return;
                    }
                    if (attributeName == "IconPaddingRight") {
                        this.IconPaddingRight = System.Convert.ToInt32(attributeValue);
                        return;
                    }
                    if (attributeName == "IconWidth") {
                        this.IconWidth = System.Convert.ToInt32(attributeValue);
                        return;
                    }
                    // ID is the one name matched without regard to case, so "id", "Id" and "ID"
                    // all set the identifier. WriteXml writes it back as "ID".
                    if (attributeName.ToUpper() == "ID") {
                        this.ID = attributeValue;
                        return;
                    }
                    break;

                    //
                    // O
                    //
                case 'O':
                    if (attributeName == "OnClick") {
                        this.OnClick = attributeValue;
                        return;
                    }
                    if (attributeName == "OnMouseOut") {
                        this.OnMouseOut = attributeValue;
                        return;
                    }
                    if (attributeName == "OnMouseOver") {
                        this.OnMouseOver = attributeValue;
                        return;
                    }
                    break;

                    //
                    // S
                    //
                case 'S':
                    if (attributeName == "SelectedBackgroundImage") {
                        this.SelectedBackgroundImage = attributeValue;
                        return;
                    }
                    if (attributeName == "SelectedColor") {
                        this.SelectedColor = attributeValue;
                        return;
                    }
                    if (attributeName == "SelectedHighlightColor") {
                        this.SelectedHighlightColor = attributeValue;
                        return;
                    }
                    if (attributeName == "SelectedIconImage") {
                        this.SelectedIconImage = attributeValue;
                        return;
                    }
                    if (attributeName == "SelectedShadowColor") {
                        this.SelectedShadowColor = attributeValue;
                        return;
                    }
                    if (attributeName == "Style") {
                        // This Enum.Parse overload matches names case-sensitively and also accepts
                        // numeric text such as "1". The result still passes through the Style
                        // setter, so "5" throws there.
                        this.Style = (StyleConstants) Enum.Parse(this.style.GetType(), attributeValue);
                        return;
                    }
                    break;

                    //
                    // U
                    //
                case 'U':
                    if (attributeName == "URL") {
                        this.URL = attributeValue;
                        return;
                    }
                    // UserDataString is the attribute WriteXml produces for string user data, so
                    // this branch restores it.
                    if (attributeName == "UserDataString") {
                        this.UserDataString = attributeValue;
                        return;
                    }
                    break;
            }
        }

        /// <summary>
        /// Reads the children of a Group element that ReadGroup has just opened, adding one item to
        /// parentGroup for each Item start tag; this instance's own fields are not touched. It
        /// stops at the first Group end tag at this level or at end of input and returns true
        /// either way. It returns false only when Items.Add gives null or a nested ReadGroup fails.
        /// </summary>
        internal bool ReadItems(XmlTextReader reader, Group parentGroup) {
            while (reader.Read()) {
                //
                // <Item>
                //
                if (reader.IsStartElement("Item")) {
                    // IsEmptyElement must be taken before walking the attributes. Once the reader
                    // sits on an attribute node the property reports false, which would make a
                    // self-closing Item look as if it had content.
                    bool isEmpty = reader.IsEmptyElement;

                    Item newItem = parentGroup.Items.Add();
                    if (newItem == null)
                        return false;

                    // Each attribute failure is caught on its own, so one bad value such as
                    // DividerHeight="x" skips only that attribute and the item is still added.
                    while (reader.MoveToNextAttribute() == true) {
                        try {
                            newItem.SetAttribute(reader.Name, reader.Value);
                        }
                        catch {
                        }
                    }

                    //
                    // missing Item element in XML
                    // entire traversal would stop
                    //
                    if (isEmpty == false) {
                        // A non-empty Item goes to its own ReadGroup, which consumes input up to
                        // the Item end tag before this loop resumes looking for the next sibling.
                        if (newItem.ReadGroup(reader) == false)
                            return false;
                    }
                }

                // This check runs on every node the loop visits. Nested groups consume their own
                // end tags inside the recursive calls, so the Group end tag seen here belongs to
                // parentGroup.
                if (Util.IsEndElement(reader, "Group") == true)
                    break;
            }
            return true;
        }

        /// <summary>
        /// Scans the content of an Item element for Group children, attaches them to this item, and
        /// stops at the Item end tag or end of input. AddGroup returns an existing group, so a
        /// second Group inside the same item reapplies its attributes to that one group and appends
        /// its items after the first ones.
        /// </summary>
        internal bool ReadGroup(XmlTextReader reader) {
            while (reader.Read()) {
                //
                // <Group>
                //
                if (reader.IsStartElement("Group")) {
                    // Taken before the attribute loop for the same reason as in ReadItems.
                    bool isEmpty = reader.IsEmptyElement;

                    Group newGroup = AddGroup();
                    if (newGroup == null)
                        return false;

                    while (reader.MoveToNextAttribute() == true) {
                        try {
                            newGroup.SetAttribute(reader.Name, reader.Value);
                        }
                        catch {
                        }
                    }

                    //
                    // missing Group element in XML
                    // entire traversal would stop
                    //
                    if (isEmpty == false) {
                        // ReadItems fills the group created here, so the two methods alternate
                        // between Item and Group levels to any depth.
                        if (ReadItems(reader, newGroup) == false)
                            return false;
                    }
                }

                if (Util.IsEndElement(reader, "Item") == true)
                    break;
            }
            return true;
        }

        /// <summary>
        /// Writes this item's attributes onto an element the caller has already opened, then, if a
        /// group is attached, nested Group and Item elements for the whole subtree. The last
        /// argument of each attribute call equals the value in the matching property's DefaultValue
        /// attribute. Attributes go out in alphabetical order of name. Returns false when a Util
        /// helper or the group reports failure, which can leave elements open in the writer.
        /// </summary>
        internal bool WriteXml(XmlTextWriter writer, string prefix) {
            if (Util.WriteStringAttribute(writer, this.backgroundColor, "BackgroundColor", "Inherited") == false)
                return false;
            if (Util.WriteStringAttribute(writer, this.backgroundImage, "BackgroundImage", "Inherited") == false)
                return false;
            if (Util.WriteStringAttribute(writer, this.caption, "Caption", "") == false)
                return false;
            if (Util.WriteStringAttribute(writer, this.cssClass, "CssClass", "") == false)
                return false;
            if (Util.WriteStringAttribute(writer, this.disabledIconImage, "DisabledIconImage", "") == false)
                return false;
            if (Util.WriteStringAttribute(writer, this.dividerBackgroundImage, "DividerBackgroundImage", "") == false)
                return false;
            if (Util.WriteStringAttribute(writer, this.dividerColor, "DividerColor", "#000000") == false)
                return false;
            if (Util.WriteInt32Attribute(writer, this.dividerHeight, "DividerHeight", 1) == false)
                return false;
            if (Util.WriteStringAttribute(writer, this.dividerImage, "DividerImage", "") == false)
                return false;
            if (Util.WriteStringAttribute(writer, this.dividerImageAlignment, "DividerImageAlignment", "Left") == false)
                return false;
            if (Util.WriteBoolAttribute(writer, this.enabled, "Enabled", true) == false)
                return false;
            if (Util.WriteInt32Attribute(writer, this.iconHeight, "IconHeight", 0) == false)
                return false;
            if (Util.WriteStringAttribute(writer, this.iconImage, "IconImage", "") == false)
                return false;
            if (Util.WriteInt32Attribute(writer, this.iconPaddingRight, "IconPaddingRight", 0) == false)
                return false;
            if (Util.WriteInt32Attribute(writer, this.iconWidth, "IconWidth", 0) == false)
                return false;
            if (Util.WriteStringAttribute(writer, this.identifier, "ID", "") == false)
                return false;
            if (Util.WriteStringAttribute(writer, this.onClick, "OnClick", "") == false)
                return false;
            if (Util.WriteStringAttribute(writer, this.onMouseOut, "OnMouseOut", "") == false)
                return false;
            if (Util.WriteStringAttribute(writer, this.onMouseOver, "OnMouseOver", "") == false)
                return false;

            // A non-empty prefix also adds runat="server" to each item element, while a null or
            // empty prefix leaves it out. The prefix test comes first, so no write is attempted
            // without a prefix.
            if (Util.IsNullOrEmpty(prefix) == false && Util.WriteStringAttribute(writer, "server", "runat", "") == false)
                return false;

            if (Util.WriteStringAttribute(writer, this.selectedBackgroundImage, "SelectedBackgroundImage", "Inherited") == false)
                return false;
            if (Util.WriteStringAttribute(writer, this.selectedColor, "SelectedColor", "Inherited") == false)
                return false;
            if (Util.WriteStringAttribute(writer, this.selectedHighlightColor, "SelectedHighlightColor", "Inherited") == false)
                return false;
            if (Util.WriteStringAttribute(writer, this.selectedIconImage, "SelectedIconImage", "") == false)
                return false;
            if (Util.WriteStringAttribute(writer, this.selectedShadowColor, "SelectedShadowColor", "Inherited") == false)
                return false;

            // Style is written by enum name, which SetAttribute reads back through Enum.Parse.
            if (Util.WriteStringAttribute(writer, this.style.ToString(), "Style", "Normal") == false)
                return false;

            if (Util.WriteStringAttribute(writer, this.url, "URL", "") == false)
                return false;

            // Only non-empty string user data becomes an attribute; other object types are not
            // written, the same rule WriteToStream follows.
            if (this.userData is string) {
                if (this.userData.ToString().Length > 0) {
                    if (Util.WriteStringAttribute(writer, this.userData.ToString(), "UserDataString", "") == false)
                        return false;
                }
            }

            bool hasGroup = false;
            if (group != null)
                hasGroup = true;

            //
            // nested objects
            //
            if (hasGroup) {
                // Tag names are the prefix joined directly to the base name: prefix "x" gives
                // "xGroup" and "xItem", and with no prefix the plain names are used.
                string groupTag = "Group";
                if (Util.IsNullOrEmpty(prefix) == false)
                    groupTag = prefix + groupTag;

                string itemTag = "Item";
                if (Util.IsNullOrEmpty(prefix) == false)
                    itemTag = prefix + itemTag;

                // This method opens and closes the Group element itself, but wraps each child's
                // recursive call in an Item element. That is needed because WriteXml writes only
                // attributes and nested content into an element its caller has opened.
                writer.WriteStartElement(groupTag);

                if (group.WriteAttributes(writer, prefix) == false)
                    return false;

                Items groupItems = group.Items;

                int itemCount = groupItems.Count;
                for (int index = 0; index < itemCount; index++) {
                    writer.WriteStartElement(itemTag);

                    if (groupItems[index].WriteXml(writer, prefix) == false)
                        return false;

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }
            return true;
        }

        //
        // Server-side events
        //
        internal string GetClickScript() {
            // Combines the two scripts with the client OnClick first: OnClick "a()" with server
            // script "b()" returns "a();b()". With only the server script set, that script is
            // returned unchanged. Without one, the result is onClick as stored, which may be null.
            if (serverClickScript != null) {
                if (this.onClick != null)
                    return this.onClick + ";" + serverClickScript;

                return serverClickScript;
            }
            return this.onClick;
        }

        //
        // constructor/destructors
        // 
        public Item() {
            // These values match the DefaultValue attributes and the WriteXml defaults, except for
            // the string properties whose default is an empty string, which start as null here.
            this.clientSerializationDisabled = false;
            this.serverClickScript = null;

            //
            // default values
            //

            this.style = StyleConstants.Normal;

            this.dividerHeight = 1;
            this.dividerColor = "#000000";

            this.enabled = true;
            this.iconWidth = 0;
            this.iconHeight = 0;
            this.iconPaddingRight = 0;
            this.backgroundColor = "Inherited";
            this.selectedColor = "Inherited";
            this.backgroundImage = "Inherited";
            this.dividerImageAlignment = "Left";

            this.selectedHighlightColor = "Inherited";
            this.selectedShadowColor = "Inherited";
            this.selectedBackgroundImage = "Inherited";
        }

        //
        // public members
        //
        private object userData;

        private string caption;
        private StyleConstants style;

        private int dividerHeight;
        private string dividerColor;

        private string url;
        private string onClick;

        /// <summary>
        /// Stays null until AddGroup or a read creates it; each item holds at most one group.
        /// </summary>
        private Group group;

        private bool enabled;

        private int iconWidth;
        private int iconHeight;
        private int iconPaddingRight;
        private string iconImage;
        private string selectedIconImage;

        private string backgroundColor;
        private string selectedColor;
        private string backgroundImage;

        private string cssClass;

        private string dividerImage;
        private string dividerImageAlignment;
        private string dividerBackgroundImage;

        private string statusBar;

        private string onMouseOver;
        private string onMouseOut;

        private string disabledIconImage;
        private string identifier;

        private string selectedHighlightColor;
        private string selectedShadowColor;
        private string selectedBackgroundImage;

        //
        // Incidentals
        //
        private string name;

        /// <summary>
        /// Any object may be stored here, but both serializers keep it only when it is a non-empty
        /// string, so a round trip turns other values into null.
        /// </summary>
        [Browsable(false)]
        [Description("Returns/sets the user data of the item object.")]
        public virtual object UserData {
            get {
                return userData;
            }
            set {
                userData = value;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string UserDataString {
            // This property has no getter; the value is read back through UserData. Text that
            // Util.NormalizeBlank leaves null or empty clears the user data.
            set {
                string text = Util.NormalizeBlank(value);
                if (text == null || text.Length == 0)
                    this.userData = null;
                else
                    this.userData = text;
            }
        }

        [Category("Appearance")]
        [Description("Returns/sets the caption text of the item object.")]
        [DefaultValue("")]
        public virtual string Caption {
            get {
                return this.caption;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.caption = Util.NormalizeBlank(value);
            }
        }

        [Category("Behavior")]
        [Description("Returns/sets the style of the item object.")]
        [DefaultValue(StyleConstants.Normal)]
        public virtual StyleConstants Style {
            get {
                return this.style;
            }
            set {
                // Only the integer values 0 and 1 pass. The plain Exception thrown otherwise is
                // what SetAttribute's callers catch when a Style attribute is out of range.
                if ((int) value < 0 || (int) value > 1)
                    throw (new Exception("Invalid property value"));
                this.style = value;
            }
        }

        [Category("Appearance")]
        [Description("Returns/sets the height of the divider.")]
        [DefaultValue(1)]
        public virtual int DividerHeight {
            get {
                return this.dividerHeight;
            }
            set {
                this.dividerHeight = value;
            }
        }

        [Category("Appearance")]
        [Description("Returns/sets the color of the divider.")]
        [DefaultValue("#000000")]
        public virtual string DividerColor {
            get {
                return this.dividerColor;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.dividerColor = Util.NormalizeBlank(value);
            }
        }

        [Category("Behavior")]
        [Description("Returns/sets the url of the item object.")]
        [DefaultValue("")]
        public virtual string URL {
            get {
                return this.url;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.url = Util.NormalizeBlank(value);
            }
        }

        [Category("Browser")]
        [Description("Returns/sets the on-click action for the item object.")]
        [DefaultValue("")]
        public virtual string OnClick {
            get {
                return this.onClick;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.onClick = Util.NormalizeBlank(value);
            }
        }

        //
        // nested objects
        //
        [Description("Returns the nested group object.")]
        public virtual Group Group {
            // Read-only. AddGroup creates the group, and RemoveGroup detaches it.
            get {
                return this.group;
            }
        }

        /// <summary>
        /// Creates a group only when none exists and otherwise returns the current one with its
        /// items intact, which is why ReadFromStream calls RemoveGroup first.
        /// </summary>
        [Description("Adds the nested group object.")]
        public virtual Group AddGroup() {
            if (this.group == null)
                this.group = new Group();
            return this.group;
        }

        /// <summary>
        /// Detaches the whole subtree. Afterwards both serializers write this item with no nested
        /// group.
        /// </summary>
        [Description("Removes the nested group object.")]
        public virtual void RemoveGroup() {
            this.group = null;
        }

        [Category("Behavior")]
        [Description("Returns/sets the enabled state of the item object.")]
        [DefaultValue(true)]
        public virtual bool Enabled {
            get {
                return this.enabled;
            }
            set {
                this.enabled = value;
            }
        }

        [Category("Layout")]
        [Description("Returns/sets the width of the icon image.")]
        [DefaultValue(0)]
        public virtual int IconWidth {
            get {
                return this.iconWidth;
            }
            set {
                this.iconWidth = value;
            }
        }

        [Category("Layout")]
        [Description("Returns/sets the height of the icon image.")]
        [DefaultValue(0)]
        public virtual int IconHeight {
            get {
                return this.iconHeight;
            }
            set {
                this.iconHeight = value;
            }
        }

        [Category("Layout")]
        [Description("Returns/sets the right padding for the icon image.")]
        [DefaultValue(0)]
        public virtual int IconPaddingRight {
            get {
                return this.iconPaddingRight;
            }
            set {
                this.iconPaddingRight = value;
            }
        }


        [Category("Appearance")]
        [Description("Returns/sets the icon image for the item object.")]
        [DefaultValue("")]
        public virtual string IconImage {
            get {
                return this.iconImage;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.iconImage = Util.NormalizeBlank(value);
            }
        }

        [Category("Appearance")]
        [Description("Returns/sets the selected icon image for the item object.")]
        [DefaultValue("")]
        public virtual string SelectedIconImage {
            get {
                return this.selectedIconImage;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.selectedIconImage = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// "Inherited" is kept as a literal stored value; nothing in this class resolves it.
        /// </summary>
        [Category("Appearance")]
        [Description("Returns/sets the background color of the item object.")]
        [DefaultValue("Inherited")]
        public virtual string BackgroundColor {
            get {
                return this.backgroundColor;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.backgroundColor = Util.NormalizeBlank(value);
            }
        }

        [Category("Appearance")]
        [Description("Returns/sets the selected color of the item object.")]
        [DefaultValue("Inherited")]
        public virtual string SelectedColor {
            get {
                return this.selectedColor;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.selectedColor = Util.NormalizeBlank(value);
            }
        }

        [Category("Appearance")]
        [Description("Returns/sets the background image for the item object.")]
        [DefaultValue("Inherited")]
        public virtual string BackgroundImage {
            get {
                return this.backgroundImage;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.backgroundImage = Util.NormalizeBlank(value);
            }
        }

        [Category("Appearance")]
        [Description("Returns/sets the css class of the item object.")]
        [DefaultValue("")]
        public virtual string CssClass {
            get {
                return this.cssClass;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.cssClass = Util.NormalizeBlank(value);
            }
        }

        [Category("Appearance")]
        [Description("Returns/sets the image for the divider.")]
        [DefaultValue("")]
        public virtual string DividerImage {
            get {
                return this.dividerImage;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.dividerImage = Util.NormalizeBlank(value);
            }
        }

        [Category("Appearance")]
        [Description("Returns/sets the image alignment of the divider.")]
        [DefaultValue("Left")]
        public virtual string DividerImageAlignment {
            get {
                return this.dividerImageAlignment;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.dividerImageAlignment = Util.NormalizeBlank(value);
            }
        }

        [Category("Appearance")]
        [Description("Returns/sets the background image for the divider.")]
        [DefaultValue("")]
        public virtual string DividerBackgroundImage {
            get {
                return this.dividerBackgroundImage;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.dividerBackgroundImage = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Kept only by the binary stream format, where it sits between DividerBackgroundImage and
        /// OnMouseOver.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string StatusBar {
            get {
                return this.statusBar;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.statusBar = Util.NormalizeBlank(value);
            }
        }

        [Category("Browser")]
        [Description("Returns/sets the on-mouseover action for the item object.")]
        [DefaultValue("")]
        public virtual string OnMouseOver {
            get {
                return this.onMouseOver;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.onMouseOver = Util.NormalizeBlank(value);
            }
        }

        [Category("Browser")]
        [Description("Returns/sets the on-mouseout action for the item object.")]
        [DefaultValue("")]
        public virtual string OnMouseOut {
            get {
                return this.onMouseOut;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.onMouseOut = Util.NormalizeBlank(value);
            }
        }

        [Category("Appearance")]
        [Description("Returns/sets the disabled icon image for the item object.")]
        [DefaultValue("")]
        public virtual string DisabledIconImage {
            get {
                return this.disabledIconImage;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.disabledIconImage = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Backed by the identifier field and written to XML under the attribute name "ID".
        /// </summary>
        [Category("Misc")]
        [Description("Returns/sets the identifier for the item object.")]
        [DefaultValue("")]
        public virtual string ID {
            get {
                return this.identifier;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.identifier = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// This and the next two selected-state strings are the last fields of the binary record,
        /// present only from build 79.
        /// </summary>
        [Category("Appearance")]
        [Description("Returns/sets the selected highlight color of the item object.")]
        [DefaultValue("Inherited")]
        public virtual string SelectedHighlightColor {
            get {
                return this.selectedHighlightColor;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.selectedHighlightColor = Util.NormalizeBlank(value);
            }
        }

        [Category("Appearance")]
        [Description("Returns/sets the selected shadow color of the item object.")]
        [DefaultValue("Inherited")]
        public virtual string SelectedShadowColor {
            get {
                return this.selectedShadowColor;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.selectedShadowColor = Util.NormalizeBlank(value);
            }
        }

        [Category("Appearance")]
        [Description("Returns/sets the selected background image for the item object.")]
        [DefaultValue("Inherited")]
        public virtual string SelectedBackgroundImage {
            get {
                return this.selectedBackgroundImage;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.selectedBackgroundImage = Util.NormalizeBlank(value);
            }
        }

        /// <summary>
        /// Neither serializer reads or writes this value, so it exists only in memory.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string Name {
            get {
                return this.name;
            }
            //
            // NOTE: avoid NULLs
            // 
            set {
                this.name = Util.NormalizeBlank(value);
            }
        }
    }
}
