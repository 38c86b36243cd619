/*
 * Holds one font's text style and padding, and moves them between three forms. Load and Save use a
 * binary stream through Util's little-endian readers and writers, SetProperty takes name/value
 * string pairs, and WriteAttributes writes XML attributes. The type number given to the
 * constructor picks the padding defaults and the attribute prefix, and neither Load nor
 * SetProperty changes it. Save and Load must handle the fields in the same order. WriteAttributes
 * leaves out any value equal to the default the constructor would set.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Xml;
namespace Norsarex.WebMenu.Core
{
  public class Font
  {
    /// <summary>
    /// Set once by the constructor. Type 2 selects the button padding defaults and the
    /// "ButtonFont-" prefix, and Util.ItemFontKind (1) selects the "ItemFont-" prefix. Any other
    /// value gives no prefix and the non-button padding defaults.
    /// </summary>
    int fontType;
    /// <summary>
    /// Kept only in memory: neither Save nor WriteAttributes writes it.
    /// </summary>
    object userData;
    int paddingLeft;
    int paddingRight;
    int paddingTop;
    int paddingBottom;
    string color;
    string size;
    string family;
    string weight;
    string style;
    string textDecoration;
    /// <summary>
    /// Reads the fields in the order Save writes them and returns false at the first short read or
    /// failed length check. Fields read before a failure keep their new values. Values go straight
    /// into the fields, so NormalizeBlank is not applied.
    /// </summary>
    internal bool Load(Stream stream)
    {
      uint signature = 0;
      ushort majorVersion = 0;
      ushort minorVersion = 0;
      ushort buildNumber = 0;
      // The version numbers are read only to move past them in the stream; the signature is the
      // only header value tested.
      if (!Util.ReadHeader(stream, ref signature, ref majorVersion, ref minorVersion, ref buildNumber)) { return false; }
      // Save writes 315853896, which is in this accepted set, so a saved font loads back.
      if (signature != 315395143 && 
        signature != 315853896 && 
        signature != 316574792 && 
        signature != 316968008 && 
        signature != 317361224 && 
        signature != 315853896) { return false; }
      // The four 32-bit paddings come before the six strings; this order must match Save.
      if (!Util.ReadInt32(stream, ref paddingLeft)) { return false; }
      if (!Util.ReadInt32(stream, ref paddingRight)) { return false; }
      if (!Util.ReadInt32(stream, ref paddingTop)) { return false; }
      if (!Util.ReadInt32(stream, ref paddingBottom)) { return false; }
      if (!Util.ReadString(stream, ref color)) { return false; }
      if (!Util.ReadString(stream, ref size)) { return false; }
      if (!Util.ReadString(stream, ref family)) { return false; }
      if (!Util.ReadString(stream, ref weight)) { return false; }
      if (!Util.ReadString(stream, ref style)) { return false; }
      if (!Util.ReadString(stream, ref textDecoration)) { return false; }
      return true;
    }
    /// <summary>
    /// Writes a header with signature 315853896 and Util.BuildNumber, then the four paddings and
    /// the six strings. The Util writers shown always return true, so a stream error surfaces as an
    /// exception from Stream.Write rather than as false.
    /// </summary>
    internal bool Save(Stream stream)
    {
      if (!Util.WriteHeader(stream, 315853896, Util.MajorVersion, Util.FormatMinorVersion)) { return false; }
      if (!Util.WriteInt32(stream, paddingLeft)) { return false; }
      if (!Util.WriteInt32(stream, paddingRight)) { return false; }
      if (!Util.WriteInt32(stream, paddingTop)) { return false; }
      if (!Util.WriteInt32(stream, paddingBottom)) { return false; }
      if (!Util.WriteString(stream, color)) { return false; }
      if (!Util.WriteString(stream, size)) { return false; }
      if (!Util.WriteString(stream, family)) { return false; }
      if (!Util.WriteString(stream, weight)) { return false; }
      if (!Util.WriteString(stream, style)) { return false; }
      if (!Util.WriteString(stream, textDecoration)) { return false; }
      return true;
    }
    /// <summary>
    /// Applies one named value through the public setters, so strings pass through NormalizeBlank.
    /// A null name or value, or an unknown name, changes nothing, and matching is case-sensitive.
    /// Padding text is parsed with Convert.ToInt32, which throws FormatException for text such as
    /// "4px".
    /// </summary>
    internal void SetProperty(string name, string value)
    {
      if (name == null || value == null) { return; }
      // Switching on the first character narrows each name to at most four exact comparisons.
      switch (name[0])
      {
        case ('C'):
          {
            if (name == "Color") { Color = value; }
            break;
          }
        case ('F'):
          {
            if (name == "Family") { Family = value; }
            break;
          }
        case ('P'):
          {
            if (name == "PaddingBottom") { PaddingBottom = Convert.ToInt32(value); }
            else if (name == "PaddingLeft") { PaddingLeft = Convert.ToInt32(value); }
            else if (name == "PaddingRight") { PaddingRight = Convert.ToInt32(value); }
            else if (name == "PaddingTop") { PaddingTop = Convert.ToInt32(value); }
            break;
          }
        case ('S'):
          {
            if (name == "Size") { Size = value; }
            else if (name == "Style") { Style = value; }
            break;
          }
        case ('T'):
          {
            if (name == "TextDecoration") { TextDecoration = value; }
            break;
          }
        case ('W'):
          {
            if (name == "Weight") { Weight = value; }
            break;
          }
      }
    }
    /// <summary>
    /// Writes one attribute per field but skips any value equal to the constructor default for this
    /// font type, so an untouched font writes nothing. Example: a button font with PaddingLeft 8
    /// writes ButtonFont-PaddingLeft="8", while 6 writes nothing. A null string counts as "", so a
    /// field that Load set to null is written as an empty attribute.
    /// </summary>
    internal bool WriteAttributes(XmlTextWriter writer)
    {
      string prefix = "";
      if (fontType == Util.ItemFontKind) { prefix = "ItemFont-"; }
      else if (fontType == 2) { prefix = "ButtonFont-"; }

      bool result = Util.WriteStringAttribute(writer, color, prefix + "Color", "#000000");
      if (!result) { return false; }
      result = Util.WriteStringAttribute(writer, family, prefix + "Family", "arial,helvetica,sans-serif");
      if (!result) { return false; }
      // These padding defaults must match the constructor's: 4 and 6 for type 2, and 3 and 10 for
      // any other type.
      if (fontType == 2)
      {
        result = Util.WriteInt32Attribute(writer, paddingBottom, prefix + "PaddingBottom", 4);
      }
      else
      {
        result = Util.WriteInt32Attribute(writer, paddingBottom, prefix + "PaddingBottom", 3);
      }
      if (!result) { return false; }
      if (fontType == 2)
      {
        result = Util.WriteInt32Attribute(writer, paddingLeft, prefix + "PaddingLeft", 6);
      }
      else
      {
        result = Util.WriteInt32Attribute(writer, paddingLeft, prefix + "PaddingLeft", 10);
      }
      if (!result) { return false; }
      if (fontType == 2)
      {
        result = Util.WriteInt32Attribute(writer, paddingRight, prefix + "PaddingRight", 6);
      }
      else
      {
        result = Util.WriteInt32Attribute(writer, paddingRight, prefix + "PaddingRight", 10);
      }
      if (!result) { return false; }
      if (fontType == 2)
      {
        result = Util.WriteInt32Attribute(writer, paddingTop, prefix + "PaddingTop", 4);
      }
      else
      {
        result = Util.WriteInt32Attribute(writer, paddingTop, prefix + "PaddingTop", 3);
      }
      if (!result) { return false; }
      result = Util.WriteStringAttribute(writer, size, prefix + "Size", "11px");
      if (!result) { return false; }
      result = Util.WriteStringAttribute(writer, style, prefix + "Style", "normal");
      if (!result) { return false; }
      result = Util.WriteStringAttribute(writer, textDecoration, prefix + "TextDecoration", "none");
      if (!result) { return false; }
      result = Util.WriteStringAttribute(writer, weight, prefix + "Weight", "normal");
      if (!result) { return false; }
      return true;
    }
    /// <summary>
    /// Padding defaults depend on the type. The string defaults are the same for every type and are
    /// also the defaults WriteAttributes compares against.
    /// </summary>
    public Font(int type)
    {
      fontType = type;

      if (fontType == 2) { paddingLeft = 6; }
      else { paddingLeft = 10; }

      if (fontType == 2) { paddingRight = 6; }
      else { paddingRight = 10; }

      if (fontType == 2) { paddingTop = 4; }
      else { paddingTop = 3; }

      if (fontType == 2) { paddingBottom = 4; }
      else { paddingBottom = 3; }

      color = "#000000";
      size = "11px";
      family = "arial,helvetica,sans-serif";
      weight = "normal";
      style = "normal";
      textDecoration = "none";
    }
    [Browsable(false)]
    [Description("Returns/sets the user data of the font object.")]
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
    /// Padding setters accept any int, negatives included, with no range check.
    /// </summary>
    [Category("Layout")]
    [NotifyParentProperty(true)]
    [Description("Returns/sets the left padding of the font object.")]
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
    [Category("Layout")]
    [NotifyParentProperty(true)]
    [Description("Returns/sets the right padding of the font object.")]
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
    [Category("Layout")]
    [NotifyParentProperty(true)]
    [Description("Returns/sets the top padding of the font object.")]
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
    [Category("Layout")]
    [NotifyParentProperty(true)]
    [Description("Returns/sets the bottom padding of the font object.")]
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
    /// Each string setter stores a single space as "" through Util.NormalizeBlank; any other text,
    /// null included, is kept as given.
    /// </summary>
    [Category("Appearance")]
    [NotifyParentProperty(true)]
    [DefaultValue("#000000")]
    [Description("Returns/sets the color of the font object.")]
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
    [Category("Appearance")]
    [NotifyParentProperty(true)]
    [DefaultValue("11px")]
    [Description("Returns/sets the size of the font object.")]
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
    [Category("Appearance")]
    [NotifyParentProperty(true)]
    [DefaultValue("arial,helvetica,sans-serif")]
    [Description("Returns/sets the family of the font object.")]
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
    [Category("Appearance")]
    [NotifyParentProperty(true)]
    [DefaultValue("normal")]
    [Description("Returns/sets the weight of the font object.")]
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
    [Category("Appearance")]
    [NotifyParentProperty(true)]
    [DefaultValue("normal")]
    [Description("Returns/sets the style of the font object.")]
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
    [Category("Appearance")]
    [NotifyParentProperty(true)]
    [DefaultValue("none")]
    [Description("Returns/sets the text decoration of the font object.")]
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
}
