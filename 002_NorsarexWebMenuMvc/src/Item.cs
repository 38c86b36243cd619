/*
 * Holds the display and behaviour settings of one menu entry and an optional nested Group whose
 * Items are further entries, so entries form a tree. The tree is saved and loaded in two ways. In
 * binary, WriteBinary and ReadBinary walk it depth first in one fixed field order, and ReadBinary
 * uses the header's build number to decide which later blocks are present. In XML, WriteXml emits
 * attributes and child elements, while ReadGroup and ReadItems call each other to rebuild nested
 * groups, with SetAttribute mapping each attribute name to a property. At render time,
 * GetClickScript joins the onClick text with any script passed to SetAdditionalScript, and a
 * one-way processed flag marks entries already handled.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.IO;

namespace Norsarex.WebMenu.Mvc
{
    /// <summary>
    /// All backing fields are declared at the end of the class. The constructor sets only some of
    /// them; the other strings start as null.
    /// </summary>
    internal class Item
    {
         /// <summary>
         /// Starts false in the constructor and is only ever set to true by SetProcessed; nothing
         /// in this class clears it.
         /// </summary>
         private bool processed;
         /// <summary>
         /// Extra client script that GetClickScript appends after onClick. It is not persisted by
         /// any of the binary or XML methods.
         /// </summary>
         private string additionalScript;
        
        internal bool IsProcessed()
	    {
            return processed;
         }

         internal void SetProcessed()
         {
            processed = true;
         }

         /// <summary>
         /// Replaces any earlier script rather than appending to it; passing null makes
         /// GetClickScript fall back to onClick alone.
         /// </summary>
         internal void SetAdditionalScript(string script)
         {
            additionalScript = script;
         }

         /// <summary>
         /// Reads fields in exactly the order WriteBinary writes them and returns false at the
         /// first failed read. Fields read before the failure keep their new values, so a false
         /// result can leave the item partly overwritten. Nested items are read by recursion, so
         /// each child's whole subtree lies inline in the stream before its next sibling.
         /// </summary>
         internal bool ReadBinary(Stream stream)
         {
            UInt32 signature = 0;
            UInt16 majorVersion = 0;
            UInt16 minorVersion = 0;
            UInt16 build = 0;
            // The build number returned here selects which optional blocks follow (thresholds 43,
            // 64, 71 and 79 below); signature only gates acceptance.
            bool result = Util.ReadHeader(stream, ref signature, ref majorVersion, ref minorVersion, ref build);
            
            if(!result)return(false);
            
            
            // If the data is too old we don't read it.
            if( signature != 315395144u &&
                signature != 315853897u &&
                signature != 316574793u &&
                signature != 316968009u &&
                signature != 317361225u
              )
            {
                // An unknown signature rejects the item before any field is assigned, so the item
                // keeps its previous values. WriteBinary writes the second listed signature, so
                // its own output passes this check.
                return(false);
            }
            int styleValue = 0;

            result = Util.ReadInt32(stream, ref styleValue);
            
            if(!result)return(false);
            
            // The stored integer is cast straight into the field; the Style setter is not called
            // here.
            this.style = (StyleConstants)styleValue;
            
            // The unconditional prefix is style, dividerHeight, dividerColor, caption, url and
            // onClick, in that order, and its widths must match WriteBinary.
            result = Util.ReadInt32(stream, ref this.dividerHeight);
            
            if(!result)return(false);
            
            result = Util.ReadString(stream, ref this.dividerColor);
            
            if(!result)return(false);
            
            result = Util.ReadString(stream, ref this.caption);
            
            if(!result)return(false);
            
            result = Util.ReadString(stream, ref this.url);
            
            if(!result)return(false);
            
            result = Util.ReadString(stream, ref this.onClick);
            
            if(!result)return(false);
            
            
            bool hasGroup = false;

            // The group flag is a 32-bit boolean, while enabled below uses a 16-bit one; each
            // width must match the writer's.
            result = Util.ReadBool32(stream, ref hasGroup);
            
            if(!result)return(false);
            
            // AddGroup returns any group that already exists. Dropping it first ensures that
            // children are added to a fresh group and not appended to stale ones when an existing
            // item is re-read.
            RemoveGroup();

            if(hasGroup)
            {
                Group newGroup = this.AddGroup();
                
                if(newGroup == null)return(false);
                
                Items items = newGroup.Items;
                
                // The group's own settings come before the child count, matching WriteBinary.
                result = newGroup.Deserialize(stream);
                
                if(!result)return(false);
                
                
                int count = 0;

                result = Util.ReadInt32(stream, ref count);
                
                if(!result)return(false);
                
                // A count of zero or a negative count skips the loop, which leaves an empty nested
                // group.
                for (int index = 0; index < count; index++)
                {
                    Item item = items.Add();
                    
                    if (item == null)return(false);
                    
                    result = item.ReadBinary(stream);

                    if(!result)return(false);
                }
            }

            // Streams older than build 43 lack this whole block, so the fields are reset to the
            // constructor's defaults. Trace for build 70: this block is read from the stream,
            // disabledIconImage is read because 70 ≥ 64, identifier and userData are reset because
            // 70 < 71, and the three selected-state values get "Inherited" because 70 < 79.
            if(build < 43)
             {
                this.enabled = true;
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
            else
            {
                // enabled is stored as a 16-bit boolean, unlike the 32-bit group flag.
                result = Util.ReadBool16(stream, ref this.enabled);

                if(!result)return(false);
                
                result = Util.ReadInt32(stream, ref this.iconWidth);
                
                if(!result)return(false);
                
                result = Util.ReadInt32(stream, ref this.iconHeight);
                
                if(!result)return(false);
                
                result = Util.ReadInt32(stream, ref this.iconPaddingRight);
                
                if(!result)return(false);
                
                result = Util.ReadString(stream, ref this.iconImage);
                
                if(!result)return(false);
                
                result = Util.ReadString(stream, ref this.selectedIconImage);
                
                if(!result)return(false);
                
                result = Util.ReadString(stream, ref this.backgroundColor);
                
                if(!result)return(false);
                
                result = Util.ReadString(stream, ref this.selectedColor);
                
                if(!result)return(false);
                
                result = Util.ReadString(stream, ref this.backgroundImage);
                
                if(!result)return(false);
                
                result = Util.ReadString(stream, ref this.cssClass);
                
                if(!result)return(false);
                
                result = Util.ReadString(stream, ref this.dividerImage);
                
                if(!result)return(false);
                
                result = Util.ReadString(stream, ref this.dividerImageAlignment);
                
                if(!result)return(false);
                
                result = Util.ReadString(stream, ref this.dividerBackgroundImage);
                
                if(!result)return(false);
                
                result = Util.ReadString(stream, ref this.statusBar);
                
                if(!result)return(false);
                
                result = Util.ReadString(stream, ref this.onMouseOver);
                
                if(!result)return(false);
                
                result = Util.ReadString(stream, ref this.onMouseOut);
                
                if(!result)return(false);
             }

            // 3.0 Sequence
            if(build < 64)
            {
                this.disabledIconImage = null;
            }
            else
            {
                result = Util.ReadString(stream, ref this.disabledIconImage);
            
                if(!result)return(false);
            }
            
            // identifier and user data form one block, so both are present or both are absent.
            if(build < 71)
            {
                this.identifier	= null;
                this.userData   = null;
            }
            else
            {
                result = Util.ReadString(stream, ref this.identifier);
                
                if(!result)return(false);
                
                string userDataText = null;
                
                result = Util.ReadString(stream, ref userDataText);
                
                if(!result)return(false);

                // An empty string and a missing value both become null, so UserData never holds an
                // empty string after a read. This matches WriteBinary, which writes null for empty
                // user data.
                if(userDataText == null || userDataText.Length == 0 )
                {
                    this.userData = null;
                }
                else
                {
                    this.userData = userDataText;
                }
            }
            
            // 3.1 Sequence
            if(build < 79)
            {
                this.selectedHighlightColor  = "Inherited";
                this.selectedShadowColor     = "Inherited";
                this.selectedBackgroundImage = "Inherited";
            }
            else
            {
                result = Util.ReadString(stream, ref this.selectedHighlightColor);
                if(!result)return(false);
                result = Util.ReadString(stream, ref this.selectedShadowColor);
                if(!result)return(false);
                result = Util.ReadString(stream, ref this.selectedBackgroundImage);

                if(!result)return(false);
            }

            return(true);
        }

        /// <summary>
        /// Writes every versioned block unconditionally, in the order ReadBinary expects for its
        /// newest build. Any field added here must be read at the same position there, or every
        /// later field, including those of the following sibling items, is read misaligned.
        /// </summary>
        internal bool WriteBinary(Stream stream)
        {
            // The build value is not passed here, yet ReadBinary branches on it, so it must come
            // from Util.WriteHeader.
            bool result = Util.WriteHeader(stream, 315853897u, Util.VersionMajor, Util.VersionMinor);

            if(!result)return(false);
            
            result = Util.WriteInt32(stream, (int)style);
            if(!result)return(false);
            
            result = Util.WriteInt32(stream, this.dividerHeight);

            if(!result)return(false);
            
            result = Util.WriteString(stream, this.dividerColor);

            if(!result)return(false);
            
            result = Util.WriteString(stream, this.caption);

            if(!result)return(false);

            result = Util.WriteString(stream, this.url);

            if(!result)return(false);
            
            result = Util.WriteString(stream, this.onClick);

            if(!result)return(false);
            
            bool hasGroup = false;

            if (null != this.group)
             {
                hasGroup = true;
             }
            result = Util.WriteBool32(stream, hasGroup);

            if(!result)return(false);
            
            if (hasGroup)
            {
                // The group's settings, then the child count, then each child's full subtree,
                // which is the order ReadBinary consumes.
                result = this.group.Serialize(stream);
                if(!result)return(false);
                
                Items items = this.group.Items;
                
                // The count is taken before the loop and written ahead of the children, so
                // ReadBinary knows how many recursive reads follow.
                int count = items.Count;
                
                result = Util.WriteInt32(stream, count);

                if(!result)return(false);

                for (int index = 0; index < count; index++)
                {
                    Item item = items[index];

                    result = item.WriteBinary(stream);
                    if(!result)return(false);
                }
            }
            
            // From here on the blocks that ReadBinary gates by build are written with no gate.
            result = Util.WriteBool16(stream, this.enabled);
            if(!result)return(false);
            
            result = Util.WriteInt32(stream, this.iconWidth);
            if(!result)return(false);
            
            result = Util.WriteInt32(stream, this.iconHeight);
            if(!result)return(false);
            
            result = Util.WriteInt32(stream, this.iconPaddingRight);
            if(!result)return(false);
            
            result = Util.WriteString(stream, this.iconImage);
            if(!result)return(false);
            
            result = Util.WriteString(stream, this.selectedIconImage);
            if(!result)return(false);
            
            result = Util.WriteString(stream, this.backgroundColor);
            if(!result)return(false);
            
            result = Util.WriteString(stream, this.selectedColor);
            if(!result)return(false);
            
            result = Util.WriteString(stream, this.backgroundImage);
            if(!result)return(false);
            
            result = Util.WriteString(stream, this.cssClass);
            if(!result)return(false);
            
            result = Util.WriteString(stream, this.dividerImage);
            if(!result)return(false);
            
            result = Util.WriteString(stream, this.dividerImageAlignment);
            if(!result)return(false);
            
            result = Util.WriteString(stream, this.dividerBackgroundImage);
            if(!result)return(false);
            
            result = Util.WriteString(stream, this.statusBar);
            if(!result)return(false);
            
            result = Util.WriteString(stream, this.onMouseOver);
            if(!result)return(false);
            
            result = Util.WriteString(stream, this.onMouseOut);
            if(!result)return(false);
            
            result = Util.WriteString(stream, this.disabledIconImage);
            if(!result)return(false);
            
            result = Util.WriteString(stream, this.identifier);
            if(!result)return(false);

            // Only a non-empty string is persisted. Any other object in UserData is written as
            // null: an item whose UserData is the integer 5 reads back with UserData null.
            string userDataText = null;

            if((this.userData != null) && (this.userData is string))
            {
                string text = this.userData.ToString();
                if(text.Length > 0)
                {
                    userDataText = text;
                }
            }

            result = Util.WriteString(stream, userDataText);
            if(!result)return(false);
            
            // 3.1 Sequence
            result = Util.WriteString(stream, this.selectedHighlightColor);
            if(!result)return(false);
            result = Util.WriteString(stream, this.selectedShadowColor);
            if(!result)return(false);
            result = Util.WriteString(stream, this.selectedBackgroundImage);
            if(!result)return(false);

            return(true);
        }

        /// <summary>
        /// The defaults here match the defaults WriteXml passes for the same attributes and the
        /// DefaultValue attributes on the properties. Strings not assigned here, such as caption,
        /// url and onClick, start as null.
        /// </summary>
        public Item()
        {
            this.processed = false;
            this.additionalScript = null;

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

            // 3.1 Sequence
            this.selectedHighlightColor  = "Inherited";
            this.selectedShadowColor     = "Inherited";
            this.selectedBackgroundImage = "Inherited";
        }

        /// <summary>
        /// Maps one XML attribute name to the matching property setter, so the setter's
        /// normalization and checks apply. Unknown names are ignored. Conversion and range errors
        /// are thrown to the caller, and ReadItems catches them per attribute.
        /// </summary>
        internal void SetAttribute(string name, string value)
        {
            // We don't make an exception for bad values, we simply ignore
            // it, case we created the problem.
            if(name == null || value == null)return;


            // Only the first character is compared without regard to case; the full names below
            // are compared case-sensitively. "caption" therefore reaches case 'C' but matches
            // nothing and is dropped. An empty name throws IndexOutOfRangeException here.
            switch(char.ToUpper(name[0]))
            {
                case 'B':
                    if(name == "BackgroundColor")
                    {
                        this.BackgroundColor = value;
                    }
                    else if(name == "BackgroundImage")
                    {
                        this.BackgroundImage = value;
                    }
                    break;
                case 'C':
                    if(name == "Caption")
                    {
                        this.Caption = value;
                    }
                    else if(name == "CssClass")
                    {
                        this.CssClass = value;
                    }
                    break;
                case 'D':
                    if(name == "DisabledIconImage")
                    {
                        this.DisabledIconImage = value;
                    }
                    else if(name == "DividerBackgroundImage")
                    {
                        this.DividerBackgroundImage = value;
                    }
                    else if(name == "DividerColor")
                    {
                        this.DividerColor = value;
                    }
                    else if(name == "DividerHeight")
                    {
                        // Convert.ToInt32 throws FormatException for text such as "abc"; null
                        // values never reach this point.
                        this.DividerHeight = System.Convert.ToInt32(value);
                    }
                    else if(name == "DividerImage")
                    {
                        this.DividerImage = value;
                    }
                    else if(name == "DividerImageAlignment")
                    {
                        this.DividerImageAlignment = value;
                    }
                    break;
                case 'E':
                    if(name == "Enabled")
                    {
                        // Convert.ToBoolean accepts "True" or "false" in any case; "1" or "yes"
                        // throws FormatException.
                        this.Enabled =  System.Convert.ToBoolean(value);
                    }
                    break;
                case 'I':
                    if(name == "IconHeight")
                    {
                        this.IconHeight = System.Convert.ToInt32(value);
                    }
                    else if (name == "IconImage")
                    {
                        this.IconImage = value;
                    }
                    else if(name == "IconPaddingRight")
                    {
                        this.IconPaddingRight = Convert.ToInt32(value);
                    }
                    else if(name == "IconWidth")
                    {
                        this.IconWidth = System.Convert.ToInt32(value);
                    }
                    else if(name.ToUpper() == "ID")
                    {
                        this.ID = value;
                    }

                    break;
                case 'O':
                    if(name == "OnClick")
                    {
                        this.OnClick = value;
                    }
                    else if(name == "OnMouseOut")
                    {
                        this.OnMouseOut = value;
                    }
                    else if(name == "OnMouseOver")
                    {
                        this.OnMouseOver = value;
                    }
                    break;
                case 'S':
                    if(name == "SelectedBackgroundImage")
                    {
                        this.SelectedBackgroundImage = value;
                    }
                    else if (name == "SelectedColor")
                    {
                        this.SelectedColor = value;
                    }
                    else if(name == "SelectedHighlightColor")
                    {
                        this.SelectedHighlightColor = value;
                    }
                    else if (name == "SelectedIconImage")
                    {
                        this.SelectedIconImage = value;
                    }
                    else if(name == "SelectedShadowColor")
                    {
                        this.SelectedShadowColor = value;
                    }
                    else if(name == "Style")
                    {
                        // Enum.Parse accepts a member name, case-sensitively, or numeric text. "1"
                        // parses and is accepted, while "5" parses but the Style setter then
                        // throws because it allows only 0 or 1.
                        this.Style = (StyleConstants)Enum.Parse(this.style.GetType(), value);
                    }
                    break;
                case 'U':
                    // Only the exact upper-case "URL" matches; "Url" is ignored.
                    if(name == "URL")
                    {
                        this.URL = value;
                    }
                    else if(name == "UserDataString")
                    {
                        this.UserDataString = value;
                    }
                    break;
            }
        }

        /// <summary>
        /// Called with the reader just inside a Group start tag. It adds one item to parentGroup
        /// for each Item element and hands non-empty items to ReadGroup, so the two methods recurse
        /// through the tree. The instance it is called on is not used.
        /// </summary>
        internal bool ReadItems(XmlTextReader reader, Group parentGroup)
        {
            while(reader.Read())
            {
                if(reader.IsStartElement("Item"))
                {
                    // This must be read before moving to the attributes: once the reader sits on
                    // an attribute node, IsEmptyElement reports false.
                    bool isEmpty = reader.IsEmptyElement;
                    Items items = parentGroup.Items;
                    Item item = items.Add();

                    if(item == null)return(false);
                    
                    // Each attribute is applied separately, and an exception skips only that
                    // attribute; the item keeps its other values.
                    while(reader.MoveToNextAttribute())
                    {
                        try
                        {
                            item.SetAttribute(reader.Name, reader.Value);
                        }
                        catch(Exception)
                        {
                        }
                    }
                    
                    // A self-closing Item has no end tag. If ReadGroup ran on it, ReadGroup would
                    // scan on into sibling elements looking for an Item end tag.
                    if(!isEmpty)
                     {
                        bool result = item.ReadGroup(reader);
                        
                        if(!result)return(false);
                    }
                }

                // The loop stops at the enclosing group's end tag. After ReadGroup returns, the
                // reader sits on the item's end tag, so this test fails and the scan continues
                // with the next sibling.
                if(Util.IsEndElement(reader, "Group"))
                {
                    break;
                }
            }
            return(true);
        }

        /// <summary>
        /// Called on the item whose start tag was just read. It attaches a Group element through
        /// AddGroup, applies the group's attributes, and hands its children to ReadItems. It
        /// returns at the item's end tag.
        /// </summary>
        internal bool ReadGroup(XmlTextReader reader)
        {
            while(reader.Read())
            {
                if(reader.IsStartElement("Group"))
                {
                    bool isEmpty = reader.IsEmptyElement;
                    // AddGroup returns the item's existing group if there is one, so a second
                    // Group element inside the same Item merges its attributes and items into the
                    // first.
                    Group newGroup = AddGroup();

                    if(newGroup == null)return(false);
                    
                    while(reader.MoveToNextAttribute())
                    {
                        try
                        {
                            newGroup.SetAttribute(reader.Name, reader.Value);
                        }
                        catch(Exception)
                        {
                        }
                    }
                    
                    if(!isEmpty)
                     {
                        // Only a non-empty Group is descended into, for the same reason as the
                        // self-closing Item check in ReadItems.
                        bool result = ReadItems(reader, newGroup);
                        if(!result)return(false);
                    }
                }

                // This check is the only exit other than the end of input. ReadGroup returns true
                // even when no Group element appeared before the item ended.
                if(Util.IsEndElement(reader, "Item"))
                {
                    break;
                }
            }
            return(true);
        }

        /// <summary>
        /// Writes attributes onto an element the caller has already opened, then the nested group
        /// as child elements; the caller closes the element. All attributes come before the nested
        /// Group element because XML attributes belong to the start tag.
        /// </summary>
        internal bool WriteXml(XmlTextWriter writer, string prefix)
        {
            // Each call passes a default equal to the constructor's value for that property, as
            // the DefaultValue attributes do.
            bool result = Util.WriteStringAttribute(writer, backgroundColor, "BackgroundColor", "Inherited");
            if(!result)return(false);
            
            result = Util.WriteStringAttribute(writer, backgroundImage, "BackgroundImage", "Inherited");
            if(!result)return(false);
            
            result = Util.WriteStringAttribute(writer, caption, "Caption", "");
            if(!result)return(false);
            
            result = Util.WriteStringAttribute(writer, cssClass, "CssClass", "");
            if(!result)return(false);
            
            result = Util.WriteStringAttribute(writer, disabledIconImage, "DisabledIconImage", "");
            if(!result)return(false);
            
            result = Util.WriteStringAttribute(writer, dividerBackgroundImage, "DividerBackgroundImage", "");
            if(!result)return(false);
            
            result = Util.WriteStringAttribute(writer, dividerColor, "DividerColor", "#000000");
            if(!result)return(false);
            
            result = Util.WriteInt32Attribute(writer, dividerHeight, "DividerHeight", 1);
            if(!result)return(false);
            
            result = Util.WriteStringAttribute(writer, dividerImage, "DividerImage", "");
            if(!result)return(false);
            
            result = Util.WriteStringAttribute(writer, dividerImageAlignment, "DividerImageAlignment", "Left");
            if(!result)return(false);
            
            result = Util.WriteBoolAttribute(writer, enabled, "Enabled", true);
            if(!result)return(false);
            
            result = Util.WriteInt32Attribute(writer, iconHeight, "IconHeight", 0);
            if(!result)return(false);
            
            result = Util.WriteStringAttribute(writer, iconImage, "IconImage", "");
            if(!result)return(false);
            
            result = Util.WriteInt32Attribute(writer, iconPaddingRight, "IconPaddingRight", 0);
            if(!result)return(false);
            
            result = Util.WriteInt32Attribute(writer, iconWidth, "IconWidth", 0);
            if(!result)return(false);
            
            result = Util.WriteStringAttribute(writer, identifier, "ID", "");
            if(!result)return(false);
            
            result = Util.WriteStringAttribute(writer, onClick, "OnClick", "");
            if(!result)return(false);
            
            result = Util.WriteStringAttribute(writer, onMouseOut, "OnMouseOut", "");
            if(!result)return(false);
            
            result = Util.WriteStringAttribute(writer, onMouseOver, "OnMouseOver", "");
            if(!result)return(false);
            
            
            
            // A non-empty prefix also adds runat with the value "server" to every item element,
            // nested ones included, because the prefix is passed down the recursion.
            if(!Util.IsNullOrEmpty(prefix))
            {
                result = Util.WriteStringAttribute(writer, "server", "runat", "");
                if(!result)return(false);
            }

            result = Util.WriteStringAttribute(writer, selectedBackgroundImage, "SelectedBackgroundImage", "Inherited");
            if(!result)return(false);
            
            result = Util.WriteStringAttribute(writer, selectedColor, "SelectedColor", "Inherited");
            if(!result)return(false);
            
            result = Util.WriteStringAttribute(writer, selectedHighlightColor, "SelectedHighlightColor", "Inherited");
            if(!result)return(false);
            
            result = Util.WriteStringAttribute(writer, selectedIconImage, "SelectedIconImage", "");
            if(!result)return(false);

            result = Util.WriteStringAttribute(writer, selectedShadowColor, "SelectedShadowColor", "Inherited");
            if(!result)return(false);
            
            result = Util.WriteStringAttribute(writer, this.style.ToString(), "Style", "Normal");
            if(!result)return(false);
            
            result = Util.WriteStringAttribute(writer, url, "URL", "");
            if(!result)return(false);
            
            // The same rule as in WriteBinary applies: only a non-empty string in UserData is
            // written, under the name SetAttribute maps back through UserDataString.
            if((this.userData != null) && (this.userData is string))
            {
                string text = this.userData.ToString();
                if(text.Length > 0)
                {
                    result = Util.WriteStringAttribute(writer, text, "UserDataString", "");
                    if(!result)return(false);
                }
            }
            
            
            bool hasGroup = false;

            if (null != this.group)
             {
                hasGroup = true;
             }

            if (hasGroup)
            {
                // With prefix "nw:" the elements become "nw:Group" and "nw:Item"; with a null or
                // empty prefix they are plain "Group" and "Item".
                string groupElement = prefix + "Group";
                
                if(Util.IsNullOrEmpty(prefix))
                {
                    groupElement = "Group";
                }
                
                
                string itemElement = prefix + "Item";
                
                if(Util.IsNullOrEmpty(prefix))
                {
                    itemElement = "Item";
                }
                
                // Group.Serialize writes the group's attributes straight after this start tag,
                // before any child Item element is opened.
                writer.WriteStartElement(groupElement);
                
                
                result = this.group.Serialize(writer, prefix);
                
                if(!result)return(false);
                
                
                Items items = this.group.Items;
                
                int count = items.Count;
               
                for (int index = 0; index < count; index++)
                {
                    // Each child is wrapped in an element opened here and closed after its
                    // WriteXml call, because WriteXml writes only an element's contents.
                    writer.WriteStartElement(itemElement);

                    Item item = items[index];

                    result = item.WriteXml(writer, prefix);

                    if(!result)return(false);
                    
                    writer.WriteEndElement();
                }
                
                writer.WriteEndElement();
            }

            return(true);
        }

        /// <summary>
        /// Trace: onClick "a()" with additional script "b()" gives "a();b()"; only the additional
        /// script gives "b()"; only onClick gives "a()"; neither gives null.
        /// </summary>
        internal string GetClickScript()
        {
            if(this.additionalScript != null)
            {
                if(this.onClick != null)
                {
                    return(this.onClick + ";" + this.additionalScript);
                }
                else
                {
                    return(this.additionalScript);
                }
            }
            else
            {
                return(this.onClick);
            }
        }
        
        /// <summary>
        /// Holds any object in memory, but only a non-empty string survives WriteBinary or
        /// WriteXml.
        /// </summary>
        [Browsable(false)]
        [Description("Returns/sets the user data of the item object.")]
        public virtual object UserData
        {
            set
            {
                this.userData = value;
            }
            get
            {
                return(this.userData);
            }
        }

        /// <summary>
        /// Write-only setter used by SetAttribute for the UserDataString attribute. Blank input
        /// after normalization clears UserData to null.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string UserDataString
        {
            set
            {
                string text = Util.NormalizeBlank(value);

                if(text == null || text.Length == 0)
                {
                    this.userData = null;
                }
                else
                {
                    this.userData = text;
                }
            }
        }
        
        [DefaultValue("")]
        [Description("Returns/sets the caption text of the item object.")]
        [Category("Appearance")]
        public virtual string Caption
        {
            // Every string setter in this class passes its value through Util.NormalizeBlank.
            // ReadBinary assigns the fields directly and bypasses that step.
            set
            {
                this.caption = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.caption);
            }
        }

        [Description("Returns/sets the style of the item object.")]
        [Category("Behavior")]
        [DefaultValue(StyleConstants.Normal)]
        public virtual StyleConstants Style
        {
            // Only underlying values 0 and 1 are accepted; (StyleConstants)2 throws.
            set
            {
                if((int)value < 0 || (int)value > 1)throw new Exception("Invalid property value");
                this.style = value;
            }
            get
            {
                return(this.style);
            }
        }

        [DefaultValue(1)]
        [Description("Returns/sets the height of the divider.")]
        [Category("Appearance")]
        public virtual int DividerHeight
        {
            // No range check is applied, unlike Style; any integer is stored.
            set
            {
                this.dividerHeight = value;
            } 
            get
            {
                return(this.dividerHeight);
            }
        }

        [Description("Returns/sets the color of the divider.")]
        [DefaultValue("#000000")]
        [Category("Appearance")]
        public virtual string DividerColor 
        {
            set
            {
                this.dividerColor = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.dividerColor);
            }
        }

        [DefaultValue("")]
        [Description("Returns/sets the url of the item object.")]
        [Category("Behavior")]
        public virtual string URL
        {
            set
            {
                this.url = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.url);
            }
        }
        
        [Description("Returns/sets the on-click action for the item object.")]
        [DefaultValue("")]
        [Category("Browser")]
        public virtual string OnClick 
        {
            set
            {
                this.onClick = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.onClick);
            }
        }

        [Description("Returns the nested group object.")]
        public virtual Group Group
        {
            get
            {
                return(this.group);
            }
        }

        /// <summary>
        /// Calling this more than once returns the same group; it creates one only when none
        /// exists.
        /// </summary>
        [Description("Adds the nested group object.")]
        public virtual Group AddGroup()
        {
            if (null == this.group)
             {
                this.group = new Group();
             }
            return(this.group);
        }
        
        /// <summary>
        /// Drops the whole nested subtree. WriteBinary and WriteXml then write no group for this
        /// item.
        /// </summary>
        [Description("Removes the nested group object.")]
        public virtual void RemoveGroup()
        {
            this.group = null;
        }

        [DefaultValue(true)]
        [Category("Behavior")]
        [Description("Returns/sets the enabled state of the item object.")]
        public virtual bool Enabled 
        {
            set
            {
                this.enabled = value;
            }
            get
            {
                return(enabled);
            }
        }

        [DefaultValue(0)]
        [Description("Returns/sets the width of the icon image.")]
        [Category("Layout")]
        public virtual int IconWidth 
        {
            set
            {
                this.iconWidth = value;
            }
            get
            {
                return(this.iconWidth);
            }
        }

        [DefaultValue(0)]
        [Category("Layout")]
        [Description("Returns/sets the height of the icon image.")]
        public virtual int IconHeight
        {
            set
            {
                this.iconHeight = value;
            }
            get
            {
                return(this.iconHeight);
            }
        }

        [Description("Returns/sets the right padding for the icon image.")]
        [DefaultValue(0)]
        [Category("Layout")]
        public virtual int IconPaddingRight
        {
            set
            {
                this.iconPaddingRight = value;
            }
            get
            {
                return(this.iconPaddingRight);
            }
        }

        [DefaultValue("")]
        [Category("Appearance")]
        [Description("Returns/sets the icon image for the item object.")]
        public virtual string IconImage
        {
            set
            {
                this.iconImage = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.iconImage);
            }
        }

        [Description("Returns/sets the selected icon image for the item object.")]
        [Category("Appearance")]
        [DefaultValue("")]
        public virtual string SelectedIconImage
        {
            set
            {
                this.selectedIconImage = Util.NormalizeBlank(value);
            }
            get
            {
                return (this.selectedIconImage);
            }
        }

        [DefaultValue("Inherited")]
        [Category("Appearance")]
        [Description("Returns/sets the background color of the item object.")]
        public virtual string BackgroundColor
        {
            set
            {
                this.backgroundColor = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.backgroundColor);
            }
        }

        [Description("Returns/sets the selected color of the item object.")]
        [DefaultValue("Inherited")]
        [Category("Appearance")]
        public virtual string SelectedColor 
        {
            set
            {
                this.selectedColor = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.selectedColor);
            }
        }

        [Description("Returns/sets the background image for the item object.")]
        [Category("Appearance")]
        [DefaultValue("Inherited")]
        public virtual string BackgroundImage
        {
            set
            {
                this.backgroundImage = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.backgroundImage);
            }
        }

        [Description("Returns/sets the css class of the item object.")]
        [DefaultValue("")]
        [Category("Appearance")]
        public virtual string CssClass
        {
            set
            {
                this.cssClass = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.cssClass);
            }
        }
        
        [Category("Appearance")]
        [DefaultValue("")]
        [Description("Returns/sets the image for the divider.")]
        public virtual string DividerImage
        {
            set
            {
                this.dividerImage = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.dividerImage);
            }
        }

        [Description("Returns/sets the image alignment of the divider.")]
        [DefaultValue("Left")]
        [Category("Appearance")]
        public virtual string DividerImageAlignment
        {
            set
            {
                this.dividerImageAlignment = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.dividerImageAlignment);
            }
        }
        
        [Category("Appearance")]
        [Description("Returns/sets the background image for the divider.")]
        [DefaultValue("")]
        public virtual string DividerBackgroundImage
        {
            set
            {
                this.dividerBackgroundImage = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.dividerBackgroundImage);
            }
        }

        /// <summary>
        /// Written and read by the binary methods, but WriteXml, ReadGroup and SetAttribute never
        /// touch it, so it does not survive an XML round trip.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string StatusBar 
        {
            set
            {
                this.statusBar = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.statusBar);
            }
        }

        [DefaultValue("")]
        [Category("Browser")]
        [Description("Returns/sets the on-mouseover action for the item object.")]
        public virtual string OnMouseOver 
        {
            set
            {
                this.onMouseOver = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.onMouseOver);
            }
        }
        
        [Category("Browser")]
        [DefaultValue("")]
        [Description("Returns/sets the on-mouseout action for the item object.")]
        public virtual string OnMouseOut 
        {
            set
            {
                this.onMouseOut = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.onMouseOut);
            }
        }

        [DefaultValue("")]
        [Description("Returns/sets the disabled icon image for the item object.")]
        [Category("Appearance")]
        public virtual string DisabledIconImage 
        {
            set
            {
                this.disabledIconImage = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.disabledIconImage);
            }
        }

        /// <summary>
        /// Stored in the identifier field, which is written under the XML attribute name "ID".
        /// </summary>
        [DefaultValue("")]
        [Category("Misc")]
        [Description("Returns/sets the identifier for the item object.")]
        public virtual string ID 
        {
            set
            {
                this.identifier = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.identifier);
            }
        }

        [DefaultValue("Inherited")]
        [Description("Returns/sets the selected highlight color of the item object.")]
        [Category("Appearance")]
        public virtual string SelectedHighlightColor
        {
            set
            {
                this.selectedHighlightColor = Util.NormalizeBlank(value);
            }
            get
            {
                return (this.selectedHighlightColor);
            }
        }
            
        [Category("Appearance")]
        [DefaultValue("Inherited")]
        [Description("Returns/sets the selected shadow color of the item object.")]
        public virtual string SelectedShadowColor 
        {
            set
            {
                this.selectedShadowColor = Util.NormalizeBlank(value);
            }
            get
            {
                return (this.selectedShadowColor);
            }
        }

        [Description("Returns/sets the selected background image for the item object.")]
        [DefaultValue("Inherited")]
        [Category("Appearance")]
        public virtual string SelectedBackgroundImage 
        {
            set
            {
                this.selectedBackgroundImage = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.selectedBackgroundImage);
            }
        }

        /// <summary>
        /// Neither WriteBinary nor WriteXml writes this value, and SetAttribute never sets it.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string Name 
        {
            set
            {
                this.name = Util.NormalizeBlank(value);
            }
            get
            {
                return(this.name);
            }
        }

         /// <summary>
         /// Typed as object so callers can attach anything; the persistence methods keep only
         /// non-empty strings.
         /// </summary>
         private object userData;

        private string caption;
        private StyleConstants style;
        private int dividerHeight;
        private string dividerColor;
        private string url;
        private string onClick;
        /// <summary>
        /// A null value means the item has no nested group; it decides the group flag in
        /// WriteBinary and the Group element in WriteXml.
        /// </summary>
        private Group 	group;

        private bool    enabled;
        private int     iconWidth;
        private int     iconHeight;
        private int     iconPaddingRight;
        private string 	iconImage;
        private string 	selectedIconImage;
        private string 	backgroundColor;
        private string 	selectedColor;
        private string 	backgroundImage;
        private string 	cssClass;
        private string	dividerImage;
        private string	dividerImageAlignment;
        private string 	dividerBackgroundImage;
        /// <summary>
        /// Persisted only in the binary form.
        /// </summary>
        private string 	statusBar;
        private string 	onMouseOver;
        private string 	onMouseOut;
        private string 	disabledIconImage;

        private string identifier;

        private string selectedHighlightColor;
        private string selectedShadowColor;
        private string selectedBackgroundImage;

        /// <summary>
        /// Backs Name only; none of the persistence methods write it.
        /// </summary>
        private string name;
   }
}
