/*
 * A font preset for menu items. It passes Util.ItemFontKind (1) to Font, which sets left and right
 * padding to 10 and top and bottom padding to 3, and gives its XML attributes the "ItemFont-"
 * prefix. The overrides forward to Font and only declare these numbers as DefaultValue for
 * designers.
 */
using System.ComponentModel;
namespace Norsarex.WebMenu.Core
{
  public class ItemFont : Font
  {
    public ItemFont() : base(Util.ItemFontKind)
    {
    }
    /// <summary>
    /// Any change to the non-button padding defaults in Font's constructor or WriteAttributes must
    /// be copied into these DefaultValue numbers.
    /// </summary>
    [Category("Layout")]
    [NotifyParentProperty(true)]
    [DefaultValue(10)]
    [Description("Returns/sets the left padding of the font object.")]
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
    [Category("Layout")]
    [NotifyParentProperty(true)]
    [DefaultValue(10)]
    [Description("Returns/sets the right padding of the font object.")]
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
    [Category("Layout")]
    [NotifyParentProperty(true)]
    [DefaultValue(3)]
    [Description("Returns/sets the top padding of the font object.")]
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
    [Category("Layout")]
    [NotifyParentProperty(true)]
    [DefaultValue(3)]
    [Description("Returns/sets the bottom padding of the font object.")]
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
