/*
 * Holds the text appearance of a menu element, made of four integer paddings and six CSS-like
 * strings, and moves it between three forms. Save writes a binary stream and Load reads it back in
 * the same field order. SetProperty takes name/value string pairs, and WriteAttributes writes XML
 * attributes. The integer passed to the constructor picks the default paddings and the
 * attribute-name prefix: ItemFont passes 1 and ButtonFont passes 2. WriteAttributes leaves out any
 * value equal to its default, so the constructor defaults, the defaults compared in
 * WriteAttributes and the DefaultValue attributes on the subclasses must stay in step.
 */
using System;
using System.ComponentModel;
namespace Norsarex.WebMenu.Mvc
{
 internal class Font
 {
  /// <summary>
  /// Selects the defaults and the XML prefix: 1 is item, 2 is button, and any other value gets item
  /// paddings with no prefix. Only the constructor sets it, and Load and Save neither read nor
  /// write it.
  /// </summary>
  private int fontType;
  /// <summary>
  /// Kept only for callers; it is neither serialized nor written as XML.
  /// </summary>
  private object userData;
  private int paddingLeft;
  private int paddingRight;
  private int paddingTop;
  private int paddingBottom;
  private string color;
  private string size;
  private string family;
  private string weight;
  private string style;
  private string textDecoration;

  /// <summary>
  /// Reads the header, then the four paddings in left, right, top, bottom order, then color, size,
  /// family, weight, style and text decoration. It returns false at the first failed read, so
  /// fields read before that point are already overwritten and the rest keep their old values.
  /// Values go straight into the fields, so the NormalizeBlank step in the setters is not applied.
  /// </summary>
  internal bool Load(System.IO.Stream stream)
  {
   uint signature = 0;
   ushort major = 0;
   ushort minor = 0;
   ushort build = 0;
   // The header's version numbers are read only to move past them in the stream; nothing checks
   // them.
   bool success = Util.ReadHeader(stream, ref signature, ref major, ref minor, ref build);
   if(!success)
   {
    return false;
   }
   // A record is accepted only if its signature is in this fixed set, which includes the 315853896
   // that Save writes. Any other signature rejects the record before any field changes.
   if(signature != 315395143 && signature != 315853896 && signature != 316574792 && signature != 316968008 && signature != 317361224 && signature != 315853896)
   {
    return false;
   }
   success = Util.ReadInt32(stream, ref paddingLeft);
   if(!success)
   {
    return false;
   }
   success = Util.ReadInt32(stream, ref paddingRight);
   if(!success)
   {
    return false;
   }
   success = Util.ReadInt32(stream, ref paddingTop);
   if(!success)
   {
    return false;
   }
   success = Util.ReadInt32(stream, ref paddingBottom);
   if(!success)
   {
    return false;
   }
   // Util.ReadString yields null for a zero-length string, so a font saved with a null string
   // loads back as null, not as its default.
   success = Util.ReadString(stream, ref color);
   if(!success)
   {
    return false;
   }
   success = Util.ReadString(stream, ref size);
   if(!success)
   {
    return false;
   }
   success = Util.ReadString(stream, ref family);
   if(!success)
   {
    return false;
   }
   success = Util.ReadString(stream, ref weight);
   if(!success)
   {
    return false;
   }
   success = Util.ReadString(stream, ref style);
   if(!success)
   {
    return false;
   }
   success = Util.ReadString(stream, ref textDecoration);
   if(!success)
   {
    return false;
   }
   return true;
  }

  /// <summary>
  /// Writes fields in exactly the order Load expects, so reordering or adding a field here needs
  /// the same change in Load. On the first failing helper it returns false, and bytes already
  /// written stay in the stream.
  /// </summary>
  internal bool Save(System.IO.Stream stream)
  {
   bool success = Util.WriteHeader(stream, 315853896, Util.VersionMajor, Util.VersionMinor);
   if(!success)
   {
    return false;
   }
   success = Util.WriteInt32(stream, paddingLeft);
   if(!success)
   {
    return false;
   }
   success = Util.WriteInt32(stream, paddingRight);
   if(!success)
   {
    return false;
   }
   success = Util.WriteInt32(stream, paddingTop);
   if(!success)
   {
    return false;
   }
   success = Util.WriteInt32(stream, paddingBottom);
   if(!success)
   {
    return false;
   }
   success = Util.WriteString(stream, color);
   if(!success)
   {
    return false;
   }
   success = Util.WriteString(stream, size);
   if(!success)
   {
    return false;
   }
   success = Util.WriteString(stream, family);
   if(!success)
   {
    return false;
   }
   success = Util.WriteString(stream, weight);
   if(!success)
   {
    return false;
   }
   success = Util.WriteString(stream, style);
   if(!success)
   {
    return false;
   }
   success = Util.WriteString(stream, textDecoration);
   if(!success)
   {
    return false;
   }
   return true;
  }

  /// <summary>
  /// Switches on the first character and then compares the full name, so an unknown name, a null
  /// name or a null value is ignored without error. Padding values are parsed with Convert.ToInt32:
  /// "12" sets 12, and non-numeric text throws FormatException. String values go through the
  /// property setters and therefore through NormalizeBlank.
  /// </summary>
  internal void SetProperty(string name, string value)
  {
   if(name == null || value == null)
   {
    return;
   }
   switch(name[0])
   {
    case 'C':
     {
      if(name == "Color")
      {
       Color = value;
      }
      break;
     }
    case 'F':
     {
      if(name == "Family")
      {
       Family = value;
      }
      break;
     }
    case 'P':
     {
      if(name == "PaddingBottom")
      {
       PaddingBottom = Convert.ToInt32(value);
      }
      else if(name == "PaddingLeft")
      {
       PaddingLeft = Convert.ToInt32(value);
      }
      else if(name == "PaddingRight")
      {
       PaddingRight = Convert.ToInt32(value);
      }
      else if(name == "PaddingTop")
      {
       PaddingTop = Convert.ToInt32(value);
      }
      break;
     }
    case 'S':
     {
      if(name == "Size")
      {
       Size = value;
      }
      else if(name == "Style")
      {
       Style = value;
      }
      break;
     }
    case 'T':
     {
      if(name == "TextDecoration")
      {
       TextDecoration = value;
      }
      break;
     }
    case 'W':
     {
      if(name == "Weight")
      {
       Weight = value;
      }
      break;
     }
    default:
     {
      break;
     }
   }
  }

  /// <summary>
  /// Writes only properties that differ from their defaults, each named prefix plus property. For
  /// example, a button font with paddingLeft 8 writes ButtonFont-PaddingLeft="8", while a value of
  /// 6 writes nothing.
  /// </summary>
  internal bool WriteAttributes(System.Xml.XmlTextWriter writer)
  {
   string prefix = "";
   if(fontType == 1)
   {
    prefix = "ItemFont-";
   }
   else if(fontType == 2)
   {
    prefix = "ButtonFont-";
   }
   // Util.WriteStringAttribute treats null as empty, so a null color differs from "#000000" and is
   // written as an empty attribute.
   bool success = Util.WriteStringAttribute(writer, color, prefix + "Color", "#000000");
   if(!success)
   {
    return false;
   }
   success = Util.WriteStringAttribute(writer, family, prefix + "Family", "arial,helvetica,sans-serif");
   if(!success)
   {
    return false;
   }
   // Button fonts default to bottom 4, left 6, right 6, top 4, and every other type to 3, 10, 10,
   // 3, which is the same split the constructor uses.
   if(fontType == 2)
   {
    success = Util.WriteInt32Attribute(writer, paddingBottom, prefix + "PaddingBottom", 4);
   }
   else
   {
    success = Util.WriteInt32Attribute(writer, paddingBottom, prefix + "PaddingBottom", 3);
   }
   if(!success)
   {
    return false;
   }
   if(fontType == 2)
   {
    success = Util.WriteInt32Attribute(writer, paddingLeft, prefix + "PaddingLeft", 6);
   }
   else
   {
    success = Util.WriteInt32Attribute(writer, paddingLeft, prefix + "PaddingLeft", 10);
   }
   if(!success)
   {
    return false;
   }
   if(fontType == 2)
   {
    success = Util.WriteInt32Attribute(writer, paddingRight, prefix + "PaddingRight", 6);
   }
   else
   {
    success = Util.WriteInt32Attribute(writer, paddingRight, prefix + "PaddingRight", 10);
   }
   if(!success)
   {
    return false;
   }
   if(fontType == 2)
   {
    success = Util.WriteInt32Attribute(writer, paddingTop, prefix + "PaddingTop", 4);
   }
   else
   {
    success = Util.WriteInt32Attribute(writer, paddingTop, prefix + "PaddingTop", 3);
   }
   if(!success)
   {
    return false;
   }
   success = Util.WriteStringAttribute(writer, size, prefix + "Size", "11px");
   if(!success)
   {
    return false;
   }
   success = Util.WriteStringAttribute(writer, style, prefix + "Style", "normal");
   if(!success)
   {
    return false;
   }
   success = Util.WriteStringAttribute(writer, textDecoration, prefix + "TextDecoration", "none");
   if(!success)
   {
    return false;
   }
   success = Util.WriteStringAttribute(writer, weight, prefix + "Weight", "normal");
   if(!success)
   {
    return false;
   }
   return true;
  }

  /// <summary>
  /// Type 2 gets left and right padding 6 and top and bottom 4; any other type gets 10 and 3. The
  /// string defaults are the same for every type and match the DefaultValue attributes on the
  /// string properties.
  /// </summary>
  public Font(int type)
  {
   fontType = type;
   if(fontType == 2)
   {
    paddingLeft = 6;
   }
   else
   {
    paddingLeft = 10;
   }
   if(fontType == 2)
   {
    paddingRight = 6;
   }
   else
   {
    paddingRight = 10;
   }
   if(fontType == 2)
   {
    paddingTop = 4;
   }
   else
   {
    paddingTop = 3;
   }
   if(fontType == 2)
   {
    paddingBottom = 4;
   }
   else
   {
    paddingBottom = 3;
   }
   color = "#000000";
   size = "11px";
   family = "arial,helvetica,sans-serif";
   weight = "normal";
   style = "normal";
   textDecoration = "none";
  }
  [Browsable(false), Description("Returns/sets the user data of the font object.")]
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
  /// No DefaultValue here because the default depends on the type; ItemFont and ButtonFont override
  /// the padding properties only to declare their own defaults.
  /// </summary>
  [NotifyParentProperty(true), Category("Layout"), Description("Returns/sets the left padding of the font object.")]
  public virtual int PaddingLeft
  {
   get
   {
    return paddingLeft;
   }
   set
   {
    paddingLeft = value;
   }
  }
  [NotifyParentProperty(true), Category("Layout"), Description("Returns/sets the right padding of the font object.")]
  public virtual int PaddingRight
  {
   get
   {
    return paddingRight;
   }
   set
   {
    paddingRight = value;
   }
  }
  [Category("Layout"), NotifyParentProperty(true), Description("Returns/sets the top padding of the font object.")]
  public virtual int PaddingTop
  {
   get
   {
    return paddingTop;
   }
   set
   {
    paddingTop = value;
   }
  }
  [NotifyParentProperty(true), Category("Layout"), Description("Returns/sets the bottom padding of the font object.")]
  public virtual int PaddingBottom
  {
   get
   {
    return paddingBottom;
   }
   set
   {
    paddingBottom = value;
   }
  }
  /// <summary>
  /// String setters turn a single space into an empty string through Util.NormalizeBlank; any other
  /// value, null included, is stored unchanged.
  /// </summary>
  [DefaultValue("#000000"), Category("Appearance"), NotifyParentProperty(true), Description("Returns/sets the color of the font object.")]
  public virtual string Color
  {
   get
   {
    return color;
   }
   set
   {
    color = Util.NormalizeBlank(value);
   }
  }
  [DefaultValue("11px"), Category("Appearance"), NotifyParentProperty(true), Description("Returns/sets the size of the font object.")]
  public virtual string Size
  {
   get
   {
    return size;
   }
   set
   {
    size = Util.NormalizeBlank(value);
   }
  }
  [DefaultValue("arial,helvetica,sans-serif"), Category("Appearance"), NotifyParentProperty(true), Description("Returns/sets the family of the font object.")]
  public virtual string Family
  {
   get
   {
    return family;
   }
   set
   {
    family = Util.NormalizeBlank(value);
   }
  }
  [DefaultValue("normal"), Category("Appearance"), NotifyParentProperty(true), Description("Returns/sets the weight of the font object.")]
  public virtual string Weight
  {
   get
   {
    return weight;
   }
   set
   {
    weight = Util.NormalizeBlank(value);
   }
  }
  [DefaultValue("normal"), Category("Appearance"), NotifyParentProperty(true), Description("Returns/sets the style of the font object.")]
  public virtual string Style
  {
   get
   {
    return style;
   }
   set
   {
    style = Util.NormalizeBlank(value);
   }
  }
  [DefaultValue("none"), Category("Appearance"), NotifyParentProperty(true), Description("Returns/sets the text decoration of the font object.")]
  public virtual string TextDecoration
  {
   get
   {
    return textDecoration;
   }
   set
   {
    textDecoration = Util.NormalizeBlank(value);
   }
  }
 }
 /// <summary>
 /// Font of type 1, with paddings 10/10/3/3 and the "ItemFont-" attribute prefix. The overrides
 /// just forward to the base and add DefaultValue attributes equal to those paddings.
 /// </summary>
 internal class ItemFont : Font
 {
  public ItemFont()
  : base(1)
  {
  }
  [DefaultValue(10), Category("Layout"), NotifyParentProperty(true), Description("Returns/sets the left padding of the font object.")]
  public override int PaddingLeft
  {
   get
   {
    return base.PaddingLeft;
   }
   set
   {
    base.PaddingLeft = value;
   }
  }
  [DefaultValue(10), Category("Layout"), NotifyParentProperty(true), Description("Returns/sets the right padding of the font object.")]
  public override int PaddingRight
  {
   get
   {
    return base.PaddingRight;
   }
   set
   {
    base.PaddingRight = value;
   }
  }
  [DefaultValue(3), Category("Layout"), NotifyParentProperty(true), Description("Returns/sets the top padding of the font object.")]
  public override int PaddingTop
  {
   get
   {
    return base.PaddingTop;
   }
   set
   {
    base.PaddingTop = value;
   }
  }
  [DefaultValue(3), Category("Layout"), NotifyParentProperty(true), Description("Returns/sets the bottom padding of the font object.")]
  public override int PaddingBottom
  {
   get
   {
    return base.PaddingBottom;
   }
   set
   {
    base.PaddingBottom = value;
   }
  }
 }
 /// <summary>
 /// Font of type 2, with paddings 6/6/4/4 and the "ButtonFont-" prefix. Its DefaultValue numbers
 /// must stay equal to the constructor and WriteAttributes values for type 2.
 /// </summary>
 internal class ButtonFont : Font
 {
  public ButtonFont()
  : base(2)
  {
  }
  [DefaultValue(6), Category("Layout"), NotifyParentProperty(true), Description("Returns/sets the left padding of the font object.")]
  public override int PaddingLeft
  {
   get
   {
    return base.PaddingLeft;
   }
   set
   {
    base.PaddingLeft = value;
   }
  }
  [DefaultValue(6), Category("Layout"), NotifyParentProperty(true), Description("Returns/sets the right padding of the font object.")]
  public override int PaddingRight
  {
   get
   {
    return base.PaddingRight;
   }
   set
   {
    base.PaddingRight = value;
   }
  }
  [DefaultValue(4), Category("Layout"), NotifyParentProperty(true), Description("Returns/sets the top padding of the font object.")]
  public override int PaddingTop
  {
   get
   {
    return base.PaddingTop;
   }
   set
   {
    base.PaddingTop = value;
   }
  }
  [DefaultValue(4), Category("Layout"), NotifyParentProperty(true), Description("Returns/sets the bottom padding of the font object.")]
  public override int PaddingBottom
  {
   get
   {
    return base.PaddingBottom;
   }
   set
   {
    base.PaddingBottom = value;
   }
  }
 }
}
