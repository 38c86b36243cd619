/*
 * A font preset for buttons. It passes type 2 to Font, which sets left and right padding to 6 and
 * top and bottom padding to 4, and gives its XML attributes the "ButtonFont-" prefix. The padding
 * overrides store nothing themselves: they forward to Font and declare the same numbers as
 * DefaultValue, so designer defaults agree with the constructor.
 */
using System.ComponentModel;
namespace Norsarex.WebMenu.Core
{
  public class ButtonFont : Font
  {
    /// <summary>
    /// Type 2 is the value Font tests for every button-specific padding default and for the
    /// "ButtonFont-" attribute prefix.
    /// </summary>
    public ButtonFont() : base(2)
    {
    }
    [Category("Layout")]
    [NotifyParentProperty(true)]
    [DefaultValue(6)]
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
    [DefaultValue(6)]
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
    [DefaultValue(4)]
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
    [DefaultValue(4)]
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
