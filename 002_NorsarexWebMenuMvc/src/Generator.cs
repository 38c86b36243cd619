/*
 * Renders one menu as text into a ScriptBuilder: prefixed CSS rules, a shared client script, bar
 * and popup markup, a hidden settings element and per-menu wrapper functions. GenerateMenu drives
 * the markup: it stores a client id on each top-level group, writes the bar, then calls the
 * recursive GenerateGroup, which numbers nested groups through a shared counter and writes one
 * popup per group. Class and id suffixes written with WritePrefixed must match the names the
 * client script builds from the menu prefix, and settings GenerateMenu omits take defaults coded
 * in GenerateLoader. GenerateOnLoadEvent and GenerateOnResizeEvent return calls to GenerateMenu's
 * wrappers.
 */
using System;

namespace Norsarex.WebMenu.Mvc
{
    /// <summary>
    /// Provides rendering methods for the server control and WebMenuStudio.
    /// </summary>
    internal class Generator
    {
        #region Methods

        /// <summary>
        /// Writes the whole stylesheet as one continuous string in which each rule ends with "}."
        /// so the next WritePrefixed call starts the following selector; only the last rule ends
        /// with a bare "}". All settings are read into locals first, then the image path rule and
        /// the button padding reduction are applied, so the values reaching the CSS agree with the
        /// markup from GenerateGroup and the JSON settings from GenerateMenu. Groups and items are
        /// not read here; every rule depends only on menu, bar and font settings.
        /// </summary>
        internal static void GenerateStyleSheet(WebMenu menu, ScriptBuilder writer)
        {
            string backgroundColor = menu.BackgroundColor;
            string backgroundImage = menu.BackgroundImage;
            int borderSize = menu.BorderSize;
            string disabledTextColor = menu.DisabledTextColor;
            string innerHighlightColor = menu.InnerHighlightColor;
            string innerShadowColor = menu.InnerShadowColor;
            string localImagePath = menu.LocalImagePath;
            string mouseCursor = menu.MouseCursor;
            string outerHighlightColor = menu.OuterHighlightColor;
            string outerShadowColor = menu.OuterShadowColor;
            string popupIcon = menu.PopupIcon;
            PopupModeConstants popupMode = menu.PopupMode;
            string scrollDownActiveImage = menu.ScrollDownActiveImage;
            string scrollDownEnabledImage = menu.ScrollDownEnabledImage;
            bool scrollEnabled = menu.ScrollEnabled;
            string scrollUpActiveImage = menu.ScrollUpActiveImage;
            string scrollUpEnabledImage = menu.ScrollUpEnabledImage;
            string selectedHighlightColor = menu.SelectedHighlightColor;
            string selectedPopupIcon = menu.SelectedPopupIcon;
            string selectedShadowColor = menu.SelectedShadowColor;
            string serverImagePath = menu.ServerImagePath;
            string shadowColor = menu.ShadowColor;
            bool shadowEnabled = menu.ShadowEnabled;
            int shadowStrength = menu.ShadowStrength;
            int shadowXOffset = menu.ShadowXOffset;
            int shadowYOffset = menu.ShadowYOffset;
            int zIndex = menu.ZIndex;
            // Image path rule: in design mode outside Studio, use the local path. Otherwise use
            // the server path. If the chosen path is empty, it stays null. GenerateGroup and
            // GenerateMenu repeat this rule, and all three must agree or image URLs will differ
            // between the CSS and the markup.
            string imagePath = null;
            if (menu.IsDesignerHost() && !menu.IsDesignerStudio())
            {
                if (!Util.IsNullOrEmpty(localImagePath))
                {
                    imagePath = localImagePath;
                }
            }
            else if (!Util.IsNullOrEmpty(serverImagePath))
            {
                imagePath = serverImagePath;
            }
            ButtonFont buttonFont = menu.ButtonFont;
            string buttonColor = buttonFont.Color;
            string buttonFamily = buttonFont.Family;
            // Each positive button padding is rendered one pixel smaller than configured. For
            // example, 6 becomes 5 and 0 stays 0. The settings block in GenerateMenu compares these
            // reduced values against the script default of 6.
            int buttonPaddingBottom = buttonFont.PaddingBottom;
            if (buttonPaddingBottom > 0)
            {
                buttonPaddingBottom--;
            }
            int buttonPaddingLeft = buttonFont.PaddingLeft;
            if (buttonPaddingLeft > 0)
            {
                buttonPaddingLeft--;
            }
            int buttonPaddingRight = buttonFont.PaddingRight;
            if (buttonPaddingRight > 0)
            {
                buttonPaddingRight--;
            }
            int buttonPaddingTop = buttonFont.PaddingTop;
            if (buttonPaddingTop > 0)
            {
                buttonPaddingTop--;
            }
            string buttonSize = buttonFont.Size;
            string buttonStyle = buttonFont.Style;
            string buttonTextDecoration = buttonFont.TextDecoration;
            string buttonWeight = buttonFont.Weight;
            // Drag and dock flags change the CSS only when DisplayMode is Horizontal; a vertical
            // bar never gets the fixed position, the z-index, the bar shadow or the docking
            // borders written below, even with these flags set.
            MenuBar menuBar = menu.MenuBar;
            bool dockEnabled = menuBar.AbsoluteDockEnabled;
            bool dragEnabled = menuBar.AbsoluteDragEnabled;
            string barBackgroundColor = menuBar.BackgroundColor;
            int barBorderSize = menuBar.BorderSize;
            DisplayModeConstants displayMode = menuBar.DisplayMode;
            string barInnerHighlightColor = menuBar.InnerHighlightColor;
            string barInnerShadowColor = menuBar.InnerShadowColor;
            string barOuterHighlightColor = menuBar.OuterHighlightColor;
            string barOuterShadowColor = menuBar.OuterShadowColor;
            ItemFont itemFont = menu.ItemFont;
            string itemColor = itemFont.Color;
            string itemFamily = itemFont.Family;
            int itemPaddingBottom = itemFont.PaddingBottom;
            int itemPaddingLeft = itemFont.PaddingLeft;
            int itemPaddingRight = itemFont.PaddingRight;
            int itemPaddingTop = itemFont.PaddingTop;
            string itemSize = itemFont.Size;
            string itemStyle = itemFont.Style;
            string itemTextDecoration = itemFont.TextDecoration;
            string itemWeight = itemFont.Weight;
            // Begin CSS Definitions
            writer.Write("\r\n");
            // The build banner is written only when IsUserDataKeyMatched returns false, and the
            // trailer at the end of this method uses the same test, so both appear or neither
            // does. GenerateLoader and GenerateMenu gate their own banners and trailers on the
            // same call.
            if (!menu.IsUserDataKeyMatched())
            {
                if (menu.IsDesignerStudio())
                {
                    writer.Write("/* "); writer.Write("Norsarex WebMenu Studio - Build "); writer.WriteInt(Util.VersionBuild); writer.Write(" - CSS Definitions */\r\n");
                }
                else
                {
                    writer.Write("/* "); writer.Write("Norsarex WebMenu"); writer.Write(" for "); writer.Write(Util.PlatformName); writer.Write(" - Build "); writer.WriteInt(Util.VersionBuild); writer.Write(" - CSS Definitions */\r\n");
                }
            }
            // The Reset rule covers the root div that GenerateMenu wraps around the bar and
            // popups, plus everything inside it, forcing content-box sizing, zero margin and
            // padding and normal line height so page styles cannot change the pixel arithmetic the
            // client script relies on. DockSpace is the fixed, full-width translucent strip the
            // script shows as a drop preview while a bar is dragged near a dock edge; iswmAC sets
            // its height to the bar height.
            writer.Write("."); writer.WritePrefixed("Reset,."); writer.WritePrefixed("Reset *,."); writer.WritePrefixed("Reset input{box-sizing:content-box;line-height:normal;margin:0px;max-width:none;padding:0px;}."); writer.WritePrefixed("DockSpace{background-image:"); writer.WriteImageUrl("data:image/gif;base64,", "R0lGODlhBAAEAIAAAAAAAP///ywAAAAABAAEAAACBYRzCWgFADs="); writer.Write(";display:none;filter:alpha(opacity=30);left:0px;opacity:0.3;position:fixed;width:100%;}.");
            writer.WritePrefixed("MenuBar{background-color:"); writer.WriteColor(barBackgroundColor); writer.Write(";");
            // Operator precedence matters here: & binds tighter than ||, so the one-pixel outer
            // border is written when BorderSize is above zero or when the bar is horizontal with
            // docking enabled. Its width is 1px for any positive size; the second ring for size 2
            // comes from the MenuBarBorder rule.
            if (barBorderSize > 0 || displayMode == DisplayModeConstants.Horizontal & dockEnabled) { writer.Write("border-top-color:"); writer.WriteColor(barOuterHighlightColor); writer.Write(";border-right-color:"); writer.WriteColor(barOuterShadowColor); writer.Write(";border-bottom-color:"); writer.WriteColor(barOuterShadowColor); writer.Write(";border-left-color:"); writer.WriteColor(barOuterHighlightColor); writer.Write(";border-style:solid;border-width:1px;"); }
            // Here | binds tighter than &&, so the condition reads Horizontal and (drag or dock):
            // only a bar that can float gets a drop shadow, while popups get theirs further down
            // for any display mode.
            if (displayMode == DisplayModeConstants.Horizontal && dragEnabled | dockEnabled)
            {
                if (shadowEnabled)
                {
                    // Blur radius and spread both derive from the offsets and strength. Example:
                    // offsets 4 and 4 with strength 66 give (4 + 4) * (106 - 66) = 320, written as
                    // a 3px blur (320 / 100) and a -1px spread (-320 / 200, truncated toward zero
                    // by integer division). Larger strengths shrink both values, and at 106 both
                    // are zero.
                    int blur = (shadowXOffset + shadowYOffset) * (106 - shadowStrength);
                    writer.Write("box-shadow:");
                    writer.WriteInt(shadowXOffset); writer.Write("px "); writer.WriteInt(shadowYOffset); writer.Write("px "); writer.WriteInt(blur / 100); writer.Write("px "); writer.WriteInt(-blur / 200);
                    writer.Write("px "); writer.WriteColor(shadowColor); writer.Write(";");
                }
            }
            writer.Write("color:"); writer.WriteColor(buttonColor); writer.Write(";font-family:"); writer.Write(buttonFamily); writer.Write(";font-size:"); writer.Write(buttonSize); writer.Write(";font-style:"); writer.Write(buttonStyle);
            // The bar starts hidden; iswmAC in the client script sets visibility to visible when
            // it initialises the bar, so the bar stays invisible until MenuBarInit runs, either
            // called by the page or by the load handler for menus with InsertHandlers.
            writer.Write(";font-weight:"); writer.Write(buttonWeight); writer.Write(";-moz-user-select:none;-ms-user-select:none;-webkit-user-select:none;overflow:hidden;text-align:left;visibility:hidden;");
            if (displayMode == DisplayModeConstants.Horizontal) { writer.Write("white-space:nowrap;"); }
            // A floatable horizontal bar is fixed to the viewport at ZIndex; during a drag iswmUC
            // raises it to ZIndex + 1 and iswmFO puts it back, reading the value from the iswmJG
            // setting that GenerateMenu fills from the same property.
            if (displayMode == DisplayModeConstants.Horizontal && dragEnabled | dockEnabled) { writer.Write("position:fixed;z-index:"); writer.WriteInt(zIndex); writer.Write(";"); }
            // MenuBarBorder draws the inner ring only for BorderSize 2 or a horizontal bar with
            // docking, so BorderSize 1 on a bar without horizontal docking shows only the outer
            // ring from the MenuBar rule.
            writer.Write("}."); writer.WritePrefixed("MenuBarBorder{"); if (barBorderSize == 2 || displayMode == DisplayModeConstants.Horizontal & dockEnabled) { writer.Write("border-top-color:"); writer.WriteColor(barInnerHighlightColor); writer.Write(";border-right-color:"); writer.WriteColor(barInnerShadowColor); writer.Write(";border-bottom-color:"); writer.WriteColor(barInnerShadowColor); writer.Write(";border-left-color:"); writer.WriteColor(barInnerHighlightColor); writer.Write(";border-style:solid;border-width:1px;"); }
            // Handle padding is capped at 2px and tracks the reduced button padding. Example: a
            // configured top padding of 6 is reduced to 5, so Handle gets 2px and HandleBorder
            // gets 5 - 1 = 4px; for reduced values of 2 or more, 2 + 1px border + 4 equals the 2px
            // ButtonBorder padding plus the 5px button padding, so the handle lines up with the
            // buttons. A configured 1 reduces to 0 and neither element gets top padding.
            writer.Write("}."); writer.WritePrefixed("Handle{cursor:move;display:inline-block;"); if (buttonPaddingTop > 1) { writer.Write("padding-top:2px;"); } else if (buttonPaddingTop > 0) { writer.Write("padding-top:1px;"); }
            writer.Write("padding-right:2px;"); if (buttonPaddingBottom > 1) { writer.Write("padding-bottom:2px;"); } else if (buttonPaddingBottom > 0) { writer.Write("padding-bottom:1px;"); }
            writer.Write("padding-left:2px;}."); writer.WritePrefixed("HandleBorder{border-top-color:"); writer.WriteColor(barInnerHighlightColor); writer.Write(";border-right-color:"); writer.WriteColor(barInnerShadowColor); writer.Write(";border-bottom-color:");
            writer.WriteColor(barInnerShadowColor); writer.Write(";border-left-color:"); writer.WriteColor(barInnerHighlightColor); writer.Write(";border-style:solid;border-width:1px;"); if (buttonPaddingTop > 0) { writer.Write("padding-top:"); writer.WriteInt(buttonPaddingTop - 1); writer.Write("px;"); }
            if (buttonPaddingBottom > 0) { writer.Write("padding-bottom:"); writer.WriteInt(buttonPaddingBottom - 1); writer.Write("px;"); }
            // ButtonBorder starts with no border and 2px padding; the script swaps in a 1px border
            // on hover and press (iswmCN, iswmUS) while cutting padding, so the box keeps its
            // size: normal 0 + 2, hover 1 + 1, pressed with ShiftWhenSelected 1 + 2 on top and
            // left and 1 + 0 on bottom and right, which moves the caption one pixel down and
            // right. Horizontal bars lay the buttons out inline.
            writer.Write("vertical-align:top;width:1px;}."); writer.WritePrefixed("ButtonBorder{border-style:solid;border-width:0px;cursor:"); writer.Write(mouseCursor); writer.Write(";"); if (displayMode == DisplayModeConstants.Horizontal) { writer.Write("display:inline-block;"); }
            // Button text padding uses the reduced values; GenerateMenu sends the same reduced
            // left and right values to the script, which subtracts them when sizing vertical bar
            // buttons in iswmTV.
            writer.Write("padding:2px;vertical-align:top;}."); writer.WritePrefixed("EnabledButton{display:inline-block;padding-top:"); writer.WriteInt(buttonPaddingTop); writer.Write("px;padding-right:"); writer.WriteInt(buttonPaddingRight);
            writer.Write("px;padding-bottom:"); writer.WriteInt(buttonPaddingBottom); writer.Write("px;padding-left:"); writer.WriteInt(buttonPaddingLeft); writer.Write("px;text-decoration:"); writer.Write(buttonTextDecoration); writer.Write(";}.");
            // The disabled class repeats the enabled layout and only adds the text color, so
            // iswmFI behind ButtonEnable can switch a button between the two classes without
            // changing its size. iswmPM accepts only elements whose first child has the
            // EnabledButton class, so disabled buttons ignore hover and clicks.
            writer.WritePrefixed("DisabledButton{color:"); writer.WriteColor(disabledTextColor); writer.Write(";display:inline-block;padding-top:"); writer.WriteInt(buttonPaddingTop); writer.Write("px;padding-right:"); writer.WriteInt(buttonPaddingRight);
            writer.Write("px;padding-bottom:"); writer.WriteInt(buttonPaddingBottom); writer.Write("px;padding-left:"); writer.WriteInt(buttonPaddingLeft); writer.Write("px;text-decoration:"); writer.Write(buttonTextDecoration); writer.Write(";}.");
            // ButtonIcon and ItemIcon are inline-block boxes centered vertically on the text;
            // their image, size and margin come from inline styles written per button or item, not
            // from this rule.
            writer.WritePrefixed("ButtonIcon{display:inline-block;vertical-align:middle;}."); writer.WritePrefixed("Popup{background-color:"); writer.WriteColor(backgroundColor); writer.Write(";background-image:");
            writer.WriteImageUrl(imagePath, backgroundImage); writer.Write(";");
            // The popup shadow uses the same formula as the bar shadow and is written whenever
            // ShadowEnabled is set, whatever the display mode.
            if (shadowEnabled)
            {
                int blur = (shadowXOffset + shadowYOffset) * (106 - shadowStrength);
                writer.Write("box-shadow:"); writer.WriteInt(shadowXOffset);
                writer.Write("px "); writer.WriteInt(shadowYOffset); writer.Write("px "); writer.WriteInt(blur / 100); writer.Write("px "); writer.WriteInt(-blur / 200); writer.Write("px "); writer.WriteColor(shadowColor); writer.Write(";");
            }
            // Popups start hidden and parked 2500px off the top-left; iswmNP makes a popup visible
            // at that spot to measure its width and height and only then moves it into place, so
            // the parking offset must stay large enough to keep the measuring step out of view.
            writer.Write("color:"); writer.WriteColor(itemColor); writer.Write(";cursor:"); writer.Write(mouseCursor); writer.Write(";display:none;font-family:"); writer.Write(itemFamily); writer.Write(";font-size:");
            writer.Write(itemSize); writer.Write(";font-style:"); writer.Write(itemStyle); writer.Write(";font-weight:"); writer.Write(itemWeight); writer.Write(";text-align:left;left:-2500px;-moz-user-select:none;-ms-user-select:none;-webkit-user-select:none;position:absolute;top:-2500px;white-space:nowrap;z-index:");
            // Popups and scrollers sit 1000 above the bar so they cover it and any dragged bar;
            // with the script default ZIndex of 999 they get 1999.
            writer.WriteInt(zIndex + 1000); writer.Write(";}."); writer.WritePrefixed("OuterBorder{border-top-color:"); writer.WriteColor(outerHighlightColor); writer.Write(";border-right-color:");
            // OuterBorder is 1px for BorderSize 1 or more and InnerBorder is 1px only for 2 or
            // more, so 0 removes both rings and 1 keeps just the outer. iswmNH and iswmOA inset
            // scrollers by BorderSize on each side, which matches this ring layout for sizes 0 to
            // 2.
            writer.WriteColor(outerShadowColor); writer.Write(";border-bottom-color:"); writer.WriteColor(outerShadowColor); writer.Write(";border-left-color:"); writer.WriteColor(outerHighlightColor); writer.Write(";border-style:solid;border-width:"); if (borderSize < 1) { writer.Write("0"); } else { writer.Write("1"); }
            writer.Write("px;}."); writer.WritePrefixed("InnerBorder{border-top-color:"); writer.WriteColor(innerHighlightColor); writer.Write(";border-right-color:"); writer.WriteColor(innerShadowColor);
            writer.Write(";border-bottom-color:"); writer.WriteColor(innerShadowColor); writer.Write(";border-left-color:"); writer.WriteColor(innerHighlightColor); writer.Write(";border-style:solid;border-width:"); if (borderSize < 2) { writer.Write("0"); }
            else { writer.Write("1"); }
            writer.Write("px;}."); writer.WritePrefixed("ItemBorder{border-top-color:"); writer.WriteColor(selectedHighlightColor); writer.Write(";border-right-color:");
            // In horizontal popup mode items, the HTML above and below and dividers all become
            // inline-block so a popup lays its entries out in one row (Popup is nowrap);
            // GenerateGroup then writes divider thickness as width instead of height.
            writer.WriteColor(selectedShadowColor); writer.Write(";border-bottom-color:"); writer.WriteColor(selectedShadowColor); writer.Write(";border-left-color:"); writer.WriteColor(selectedHighlightColor); writer.Write(";border-style:solid;border-width:0px;"); if (popupMode == PopupModeConstants.Horizontal) { writer.Write("display:inline-block;"); }
            // The 1px padding is reserved only when a menu-level selected highlight or shadow
            // color exists; iswmOR swaps it for a 1px border on hover and iswmMS swaps it back,
            // and the script makes that choice from iswmGI and iswmBV, which GenerateMenu fills
            // from these same two colors, so items never shift.
            if (!Util.IsNullOrEmpty(selectedHighlightColor) || !Util.IsNullOrEmpty(selectedShadowColor)) { writer.Write("padding:1px;"); }
            writer.Write("}."); writer.WritePrefixed("HtmlAbove{"); if (popupMode == PopupModeConstants.Horizontal) { writer.Write("display:inline-block;"); }
            writer.Write("}."); writer.WritePrefixed("HtmlBelow{"); if (popupMode == PopupModeConstants.Horizontal) { writer.Write("display:inline-block;"); }
            writer.Write("}."); writer.WritePrefixed("Divider{"); if (popupMode == PopupModeConstants.Horizontal) { writer.Write("display:inline-block;"); }
            // Zero font size and line height keep an empty divider from growing to one text line,
            // so its thickness is just the height or width GenerateGroup writes inline, or the
            // size of its image.
            writer.Write("font-size:0px;line-height:0px;}.");
            // Item font paddings are written as margins of the inner text box rather than as
            // padding, so the ItemBorder background and selection color fill the space around the
            // text.
            writer.WritePrefixed("EnabledItem{display:inline-block;margin-top:"); writer.WriteInt(itemPaddingTop); writer.Write("px;margin-right:"); writer.WriteInt(itemPaddingRight);
            writer.Write("px;margin-bottom:"); writer.WriteInt(itemPaddingBottom); writer.Write("px;margin-left:"); writer.WriteInt(itemPaddingLeft); writer.Write("px;text-decoration:"); writer.Write(itemTextDecoration); writer.Write(";}.");
            writer.WritePrefixed("DisabledItem{color:"); writer.WriteColor(disabledTextColor); writer.Write(";display:inline-block;margin-top:"); writer.WriteInt(itemPaddingTop); writer.Write("px;margin-right:"); writer.WriteInt(itemPaddingRight);
            writer.Write("px;margin-bottom:"); writer.WriteInt(itemPaddingBottom); writer.Write("px;margin-left:"); writer.WriteInt(itemPaddingLeft); writer.Write("px;text-decoration:"); writer.Write(itemTextDecoration); writer.Write(";}.");
            // When PopupIcon is empty a built-in inline image is written instead of a file under
            // the image path; the selected icon and the scroller images below follow the same rule
            // with their own built-ins. Both popup icon rules set the same 10 by 10 box, so
            // switching classes on hover never changes layout.
            writer.WritePrefixed("ItemIcon{display:inline-block;vertical-align:middle;}."); writer.WritePrefixed("PopupIcon{background-image:"); if (!Util.IsNullOrEmpty(popupIcon)) { writer.WriteImageUrl(imagePath, popupIcon); }
            else { writer.WriteImageUrl("data:image/gif;base64,", "R0lGODlhCgAKAJEAAAAAAMDAwAAAAAAAACH5BAkAAAEALAAAAAAKAAoAAAggAAMIHEiwYAAABgcCQJhwIcOCDh8qXNhQIkGLCTMODAgAOw=="); }
            // iswmOR switches a highlighted item's PopupIcon element to this class and iswmMS
            // switches it back; iswmUS and iswmZH do the same for bar buttons when the bar is
            // vertical.
            writer.Write(";display:inline-block;height:10px;margin-right:5px;vertical-align:middle;width:10px;}."); writer.WritePrefixed("SelectedPopupIcon{background-image:"); if (!Util.IsNullOrEmpty(selectedPopupIcon)) { writer.WriteImageUrl(imagePath, selectedPopupIcon); }
            else { writer.WriteImageUrl("data:image/gif;base64,", "R0lGODlhCgAKAJEAAMDAwP///wAAAAAAACH5BAkAAAAALAAAAAAKAAoAAAggAAEIHEiwIIAABgcGQJhwIcOCDh8qXNhQIkGLCTMODAgAOw=="); }
            // Scrollers share the popup background color and the same off-screen parking; iswmNH
            // and iswmOA move them over the top or bottom edge of the visible part of a popup.
            writer.Write(";display:inline-block;height:10px;margin-right:5px;vertical-align:middle;width:10px;}."); writer.WritePrefixed("Scroller{background-color:"); writer.WriteColor(backgroundColor); writer.Write(";display:none;left:-2500px;padding-top:2px;padding-bottom:2px;position:absolute;text-align:center;top:-2500px;z-index:");
            // With scrolling off, scroller images are "none"; GenerateGroup then writes no
            // scroller elements, and the script looks for scroller overflow only when the iswmVU
            // setting is true.
            writer.WriteInt(zIndex + 1000); writer.Write(";}."); writer.WritePrefixed("ScrollUpActiveImage{background-image:"); if (!scrollEnabled) { writer.Write("none"); } else if (!Util.IsNullOrEmpty(scrollUpActiveImage)) { writer.WriteImageUrl(imagePath, scrollUpActiveImage); }
            else { writer.WriteImageUrl("data:image/gif;base64,", "R0lGODlhCgAKAJEAAMDAwP///wAAAAAAACH5BAkAAAAALAAAAAAKAAoAAAgbAAEIHEiwoMGDBwMgDMDQIMOHBB9KREixIsGAADs="); }
            writer.Write(";display:inline-block;height:10px;width:10px;}."); writer.WritePrefixed("ScrollUpEnabledImage{background-image:"); if (!scrollEnabled) { writer.Write("none"); } else if (!Util.IsNullOrEmpty(scrollUpEnabledImage)) { writer.WriteImageUrl(imagePath, scrollUpEnabledImage); }
            else { writer.WriteImageUrl("data:image/gif;base64,", "R0lGODlhCgAKAJEAAAAAAMDAwAAAAAAAACH5BAkAAAEALAAAAAAKAAoAAAgbAAMIHEiwoMGDBwEgBMDQIMOHBB9KREixIsGAADs="); }
            writer.Write(";display:inline-block;height:10px;width:10px;}."); writer.WritePrefixed("ScrollDownActiveImage{background-image:"); if (!scrollEnabled) { writer.Write("none"); } else if (!Util.IsNullOrEmpty(scrollDownActiveImage)) { writer.WriteImageUrl(imagePath, scrollDownActiveImage); }
            else { writer.WriteImageUrl("data:image/gif;base64,", "R0lGODlhCgAKAJEAAMDAwP///wAAAAAAACH5BAkAAAAALAAAAAAKAAoAAAgbAAEIHEiwoMGDBAMoXBggIUODCxE2REixosGAADs="); }
            writer.Write(";display:inline-block;height:10px;width:10px;}."); writer.WritePrefixed("ScrollDownEnabledImage{background-image:"); if (!scrollEnabled) { writer.Write("none"); } else if (!Util.IsNullOrEmpty(scrollDownEnabledImage)) { writer.WriteImageUrl(imagePath, scrollDownEnabledImage); }
            else { writer.WriteImageUrl("data:image/gif;base64,", "R0lGODlhCgAKAJEAAAAAAMDAwAAAAAAAACH5BAkAAAEALAAAAAAKAAoAAAgbAAMIHEiwoMGDBAEoXAggIUODCxE2REixosGAADs="); }
            writer.Write(";display:inline-block;height:10px;width:10px;}"); writer.Write("\r\n"); if (!menu.IsUserDataKeyMatched()) { writer.Write("/* End WebMenu */\r\n"); }
        }

        /// <summary>
        /// Writes the shared client script. It is emitted only for ModernDHTML, and every menu on
        /// the page uses it through the per-menu functions written by GenerateMenu.
        /// </summary>
        internal static void GenerateLoader(WebMenu menu, GenerateConstants generate, ScriptBuilder writer)
        {
            // Begin Scripts
            writer.Write("\r\n");
            // Any other generate value writes just the leading line break. Every name this script
            // defines is global and shared by all menus on the page; each menu's own state lives
            // in a settings object cached under its prefix.
            if (generate == GenerateConstants.ModernDHTML)
            {
                // Unlike the CSS banner, the script banner is also left out entirely for
                // IsDesignerStudio.
                if (!menu.IsUserDataKeyMatched() && !menu.IsDesignerStudio())
                {
                    writer.Write("// "); writer.Write("Norsarex WebMenu for "); writer.Write(Util.PlatformName); writer.Write(" - Modern DHTML Script\r\n");
                    writer.Write("// Build "); writer.WriteInt(Util.VersionBuild); writer.Write(" - Copyright (c) 2000-2024 Norsarex, Inc.\r\n");
                }
                // The constant values here are the numeric and class-suffix contract with the
                // server. Dock and display states, effects and popup mode use the same integer
                // values that GenerateMenu writes from the server enums. Element id suffixes (BH,
                // XC, NR, YT, DB, KT, SI, JI) must match the ids written in GenerateMenu and
                // GenerateGroup.
                writer.Write("var iswmVL=0,iswmWR=1,iswmZQ=2,iswmMC=0,iswmKH=1,iswmJH=2,iswmIA=3,iswmGY=4,iswmFS=5,iswmEV=6,iswmDR=7,iswmAF=0,iswmEJ=1,iswmJF=2,iswmOD=0,iswmSS=1,iswmCO=0,iswmHI=1,iswmMA=2,iswmQT=3,iswmVP=4,iswmZY=0,iswmQH=1,iswmCP=\"BH\",iswmKI=\"XC\",iswmRU=\"ButtonBorder\",iswmDK=\"EnabledButton\",iswmTD=\"DisabledButton\",iswmAB=\"ButtonIcon\",iswmFM=\"NR\",iswmEE=\"Popup\",iswmXM=\"YT\",iswmBQ=\"HtmlAbove\",iswmLO=\"HtmlBelow\",iswmPO=\"Divider\",iswmTZ=\"ItemBorder\",iswmOM=\"EnabledItem\",iswmBD=\"DisabledItem\",iswmLV=\"ItemIcon\",");
                // Helpers: iswmSO appends "px"; iswmJS undoes four HTML entities, decoding &amp;
                // last so a literal "&amp;quot;" in a setting becomes the text "&quot;" instead of
                // a quote; iswmHY, iswmGD and iswmKW build ids as prefix + suffix (+ id) and look
                // them up, and iswmGE builds class names the same way, which is why markup must
                // use prefix plus the exact suffix. iswmXK lists registered menu prefixes, iswmWY
                // caches settings and iswmKS holds the dock registry.
                writer.Write("iswmPH=\"PopupIcon\",iswmKM=\"SelectedPopupIcon\",iswmQY=\"DB\",iswmVI=\"ScrollUpEnabledImage\",iswmJB=\"ScrollUpActiveImage\",iswmRR=\"KT\",iswmXH=\"ScrollDownEnabledImage\",iswmHF=\"ScrollDownActiveImage\",iswmCM=\"SI\",iswmSZ=\"JI\",iswmOX=0,iswmFK=1,iswmHM=2,iswmAS=3,iswmCL=10,iswmKN=15,iswmQU=8,iswmUF=40,iswmXK=[],iswmUN=true,iswmWY={},iswmKS=null;function iswmSO(iswmTN){var iswmWF=String(iswmTN);iswmWF+=\"px\";return iswmWF}function iswmJS(iswmPY){var iswmWF=iswmPY;if(iswmWF!=null){iswmWF=iswmWF.replace(/&gt;/g,\">\");iswmWF=iswmWF.replace(/&lt;/g,\"<\");iswmWF=iswmWF.replace(/&quot;/g,'\"');iswmWF=iswmWF.replace(/&amp;/g,\"&\")}return iswmWF}function iswmHY(iswmBT,iswmMQ){return iswmBT+iswmMQ}function iswmGD(iswmBT,");
                // iswmZW returns an element's page position: from getBoundingClientRect plus page
                // scroll minus the document's client offset, rounded, or, where that method is
                // missing, by summing offsetLeft and offsetTop up the offsetParent chain.
                writer.Write("iswmMQ){var iswmPE=iswmHY(iswmBT,iswmMQ),iswmWF=document.getElementById(iswmPE);return iswmWF}function iswmKW(iswmBT,iswmMQ,iswmAZ){var iswmPE=iswmBT+iswmMQ+iswmAZ,iswmWF=document.getElementById(iswmPE);return iswmWF}function iswmGE(iswmBT,iswmMY){return iswmBT+iswmMY}function iswmZW(iswmHT){var iswmWF={},iswmNQ=0,iswmQK=0;if(iswmHT.getBoundingClientRect){var iswmTI=iswmHT.getBoundingClientRect(),iswmOJ=window.pageXOffset||document.documentElement.scrollLeft||document.body.scrollLeft,iswmIM=window.pageYOffset||document.documentElement.scrollTop||document.body.scrollTop,iswmIE=document.documentElement.clientLeft||document.body.clientLeft||0,iswmNY=document.documentElement.clientTop||document.body.clientTop||0;iswmNQ=Math.round(iswmTI.left+iswmOJ-iswmIE);iswmQK=Math.round(iswmTI.top+iswmIM-iswmNY)}else while(iswmHT!=null){iswmNQ+=iswmHT.offsetLeft;iswmQK+=iswmHT.offsetTop;iswmHT=iswmHT.");
                // The settings object is parsed once from the hidden BH element and cached per
                // prefix. Missing keys are filled with defaults, which is why GenerateMenu omits
                // any setting equal to these defaults.
                writer.Write("offsetParent}iswmWF.iswmNQ=iswmNQ;iswmWF.iswmQK=iswmQK;return iswmWF}function iswmZU(iswmBT){var iswmWF=iswmWY[iswmBT];if(typeof iswmWF==\"undefined\"){var iswmGR=iswmGD(iswmBT,iswmCP),iswmYB=iswmJS(iswmGR.innerHTML);iswmWF=JSON.parse(iswmYB);if(iswmWF.iswmXT==null)iswmWF.iswmXT=0;if(iswmWF.iswmXD==null)iswmWF.iswmXD=iswmMC;if(iswmWF.iswmEA==null)iswmWF.iswmEA=\"#d4d0c8\";if(iswmWF.iswmSW==null)iswmWF.iswmSW=2;if(iswmWF.iswmQL==null)iswmWF.iswmQL=\"#000000\";if(iswmWF.iswmII==null)iswmWF.iswmII=6;if(iswmWF.iswmAU==null)iswmWF.iswmAU=6;if(iswmWF.iswmFF==null)iswmWF.iswmFF=iswmCO;if(iswmWF.iswmGT==null)iswmWF.iswmGT=\"\";if(iswmWF.");
                // Each default here is the value GenerateMenu compares against before writing the
                // key; for example HideTimer is written only when not 350, matching iswmZX, and
                // HideOnMouseOut only when false, matching iswmSY. Booleans default to the state
                // GenerateMenu omits, so a boolean key present in the JSON always overrides its
                // default.
                writer.Write("iswmSY==null)iswmWF.iswmSY=true;if(iswmWF.iswmZX==null)iswmWF.iswmZX=350;if(iswmWF.iswmPR==null)iswmWF.iswmPR=false;if(iswmWF.iswmPJ==null)iswmWF.iswmPJ=\"#000000\";if(iswmWF.iswmUH==null)iswmWF.iswmUH=\"\";if(iswmWF.iswmDI==null)iswmWF.iswmDI=true;if(iswmWF.iswmIG==null)iswmWF.iswmIG=true;if(iswmWF.iswmKQ==null)iswmWF.iswmKQ=true;if(iswmWF.iswmAE==null)iswmWF.iswmAE=iswmVL;if(iswmWF.iswmEG==null)iswmWF.iswmEG=10;if(iswmWF.iswmJN==null)iswmWF.iswmJN=10;if(iswmWF.iswmIY==null)iswmWF.iswmIY=\"#d4d0c8\";if(iswmWF.iswmEK==null)iswmWF.iswmEK=iswmEJ;");
                // The server compares colors in lower case, so "#D4D0C8" is omitted and the script
                // uses "#d4d0c8", the same color. An empty server color fails the default test and
                // is written, and iswmQW later turns an empty color into transparent, so an empty
                // setting means transparent rather than the default.
                writer.Write("if(iswmWF.iswmJJ==null)iswmWF.iswmJJ=iswmOD;if(iswmWF.iswmOZ==null)iswmWF.iswmOZ=\"#d4d0c8\";if(iswmWF.iswmPS==null)iswmWF.iswmPS=\"#ffffff\";if(iswmWF.iswmEC==null)iswmWF.iswmEC=\"#808080\";if(iswmWF.iswmUU==null)iswmWF.iswmUU=\"#000000\";if(iswmWF.iswmRC==null)iswmWF.iswmRC=\"\";if(iswmWF.iswmTH==null)iswmWF.iswmTH=\"\";if(iswmWF.iswmYV==null)iswmWF.iswmYV=\"\";if(iswmWF.iswmQD==null)iswmWF.iswmQD=\"#d4d0c8\";if(iswmWF.iswmXU==null)iswmWF.iswmXU=\"#808080\";if(iswmWF.iswmYK==null)iswmWF.iswmYK=\"#ffffff\";if(iswmWF.iswmUT==null)iswmWF.iswmUT=\"#000000\";if(iswmWF.iswmNA==null)iswmWF.");
                writer.Write("iswmNA=true;if(iswmWF.iswmPK==null)iswmWF.iswmPK=false;if(iswmWF.iswmWU==null)iswmWF.iswmWU=\"\";if(iswmWF.iswmUG==null)iswmWF.iswmUG=\"\";if(iswmWF.iswmVG==null)iswmWF.iswmVG=iswmQH;if(iswmWF.iswmIR==null)iswmWF.iswmIR=\"#0a246a\";if(iswmWF.iswmLC==null)iswmWF.iswmLC=\"\";if(iswmWF.iswmGI==null)iswmWF.iswmGI=\"\";if(iswmWF.iswmBV==null)iswmWF.iswmBV=\"\";if(iswmWF.iswmNM==null)iswmWF.iswmNM=\"#ffffff\";if(iswmWF.iswmZF==null)iswmWF.iswmZF=\"\";if(iswmWF.iswmVU==null)iswmWF.iswmVU=false;if(iswmWF.iswmLS==null)iswmWF.iswmLS=false;if(iswmWF.iswmFL==null)iswmWF.iswmFL=350;if(iswmWF.iswmJG==null)iswmWF.iswmJG=999;iswmWF.");
                // After parsing, runtime state is added: iswmXB is the stack of open popup ids
                // indexed by level, iswmPZ the highlighted item id per level, iswmSX the selected
                // bar group, iswmYF and iswmON the pending show and hide timers, iswmHU the scroll
                // stop flag, iswmCI the keyboard button index (-1 outside keyboard mode), and
                // iswmCR, iswmKR, iswmRV, iswmVS, iswmYZ cached hooks. iswmQW and iswmEN map empty
                // values to transparent and none.
                writer.Write("iswmEW=false;iswmWF.iswmYF=0;iswmWF.iswmON=0;iswmWF.iswmXB=[];iswmWF.iswmPZ=[];iswmWF.iswmHU=false;iswmWF.iswmGK=null;iswmWF.iswmNJ=null;iswmWF.iswmQO=iswmVL;iswmWF.iswmCI=-1;iswmWF.iswmSX=null;iswmWF.iswmUR=false;iswmWF.iswmCR=null;iswmWF.iswmKR=null;iswmWF.iswmRV=null;iswmWF.iswmVS=null;iswmWF.iswmYZ=null;iswmWY[iswmBT]=iswmWF}return iswmWF}function iswmQW(iswmTN){var iswmWF;if(iswmTN!=null&&iswmTN.length!=0)iswmWF=iswmTN;else iswmWF=\"transparent\";return iswmWF}function iswmEN(iswmBT,iswmTN){var iswmWF;if(iswmTN!=null&&iswmTN.length!=0)iswmWF=\"url('\"+iswmTN+\"')\";else iswmWF=\"none\";return iswmWF}function iswmPM(iswmBT,iswmHT){var iswmWF=false,iswmZP=iswmGE(iswmBT,");
                // iswmPM accepts a bar element only if its class equals the prefixed ButtonBorder
                // and its first child's class equals the prefixed EnabledButton; the tests are
                // exact string equality, so an element with extra classes is not recognised.
                // iswmZT descends first children to the ButtonIcon, iswmUV returns the nth enabled
                // button among the MenuBarBorder's children, skipping the handle and disabled
                // buttons, and iswmBE returns a button's second child, the PopupIcon div.
                writer.Write("iswmRU),iswmOG=iswmGE(iswmBT,iswmDK);if(iswmHT.className==iswmZP&&iswmHT.firstChild.className==iswmOG)iswmWF=true;return iswmWF}function iswmZT(iswmBT,iswmNE){var iswmWF=null,iswmHT=iswmNE,iswmMX=iswmGE(iswmBT,iswmAB);while(iswmHT!=null){if(iswmHT.className==iswmMX){iswmWF=iswmHT;break}iswmHT=iswmHT.firstChild}return iswmWF}function iswmUV(iswmBT,iswmVA){var iswmWF=null,iswmAZ=0,iswmKF=iswmGD(iswmBT,iswmCM),iswmHT=iswmKF.firstChild.firstChild;while(iswmHT!=null){var iswmRW=iswmPM(iswmBT,iswmHT);if(iswmRW){if(iswmAZ==iswmVA){iswmWF=iswmHT;break}iswmAZ++}iswmHT=iswmHT.nextSibling}return iswmWF}function iswmBE(iswmNE){return iswmNE.firstChild.nextSibling}function iswmBC(iswmBT,iswmHT){var iswmWF=false,");
                // iswmBC is the item counterpart, requiring ItemBorder with an EnabledItem first
                // child; iswmVY finds a popup's first entry by descending first children until a
                // HtmlAbove, HtmlBelow, Divider or ItemBorder class appears, and iswmPG climbs
                // parents to the enclosing Popup. These walks depend on the nesting GenerateGroup
                // writes: Popup, OuterBorder, InnerBorder, then the entries as siblings.
                writer.Write("iswmWW=iswmGE(iswmBT,iswmTZ),iswmSM=iswmGE(iswmBT,iswmOM);if(iswmHT.className==iswmWW&&iswmHT.firstChild.className==iswmSM)iswmWF=true;return iswmWF}function iswmVY(iswmBT,iswmRB){var iswmWF=null,iswmHT=iswmRB,iswmET=iswmGE(iswmBT,iswmBQ),iswmPL=iswmGE(iswmBT,iswmLO),iswmDD=iswmGE(iswmBT,iswmPO),iswmWW=iswmGE(iswmBT,iswmTZ);while(iswmHT!=null){if(iswmHT.className==iswmET||iswmHT.className==iswmPL||iswmHT.className==iswmDD||iswmHT.className==iswmWW){iswmWF=iswmHT;break}iswmHT=iswmHT.firstChild}return iswmWF}function iswmPG(iswmBT,iswmUK){var iswmWF=null,iswmHT=iswmUK,iswmCZ=iswmGE(iswmBT,iswmEE);while(iswmHT!=null){if(iswmHT.className==iswmCZ){iswmWF=iswmHT;");
                // iswmXW finds an item's ItemIcon, iswmDW returns the item's second child (its
                // PopupIcon), and iswmTV sizes vertical bars: the first enabled button's
                // clientWidth minus both reduced paddings minus 19. Example: 130 - 5 - 5 - 19 =
                // 101, so every button that has a PopupIcon gets a 101px minimum caption width,
                // lining up the arrows. iswmGO does the same for a popup, using its widest item
                // text box.
                writer.Write("break}iswmHT=iswmHT.parentElement}return iswmWF}function iswmXW(iswmBT,iswmUK){var iswmWF=null,iswmHT=iswmUK,iswmVK=iswmGE(iswmBT,iswmLV);while(iswmHT!=null){if(iswmHT.className==iswmVK){iswmWF=iswmHT;break}iswmHT=iswmHT.firstChild}return iswmWF}function iswmDW(iswmUK){return iswmUK.firstChild.nextSibling}function iswmTV(iswmBT){var iswmNE=iswmUV(iswmBT,0);if(iswmNE!=null){var iswmTJ=iswmZU(iswmBT),iswmLR=iswmNE.clientWidth-iswmTJ.iswmII-iswmTJ.iswmAU-19;if(iswmLR>0){iswmLR=iswmSO(iswmLR);while(iswmNE!=null){var iswmRY=iswmNE.firstChild,iswmQS=iswmRY.nextSibling;if(iswmQS!=null)iswmRY.style.minWidth=iswmLR;iswmNE=iswmNE.nextSibling}}}}function iswmGO(iswmBT,iswmRB){if(iswmRB.iswmEW!=true){var iswmLR=0,");
                // iswmGO marks each popup element with iswmEW after its first measurement, so
                // later shows reuse that sizing. iswmOR highlights an item at a level unless it is
                // already the highlighted one there, first saving the element's inline background
                // color and image on the element so iswmMS can restore them.
                writer.Write("iswmSJ,iswmZK=[],iswmMJ=iswmVY(iswmBT,iswmRB),iswmWW=iswmGE(iswmBT,iswmTZ);while(iswmMJ!=null){if(iswmMJ.className==iswmWW){var iswmUK=iswmMJ;iswmSJ=iswmUK.firstChild;var iswmGH=iswmSJ.offsetWidth;if(iswmLR<iswmGH)iswmLR=iswmGH;var iswmRG=iswmSJ.nextSibling;iswmRG!=null&&iswmZK.push(iswmSJ)}iswmMJ=iswmMJ.nextSibling}if(iswmLR>0){iswmLR=iswmSO(iswmLR);for(var iswmZZ=iswmZK.length,iswmAZ=0;iswmAZ<iswmZZ;iswmAZ++){iswmSJ=iswmZK[iswmAZ];iswmSJ.style.minWidth=iswmLR}}iswmRB.iswmEW=true}}function iswmOR(iswmBT,iswmVT,iswmUK,iswmDF,iswmRG,iswmTB,iswmIS,iswmNU){var iswmTJ=iswmZU(iswmBT),iswmPZ=iswmTJ.iswmPZ;if(iswmPZ.");
                // Selected color and image come from the string arguments written into the item's
                // onmouseover, or from the menu settings iswmIR and iswmLC when GenerateGroup
                // wrote 0, which is why 0 rather than an empty string marks an absent value: an
                // empty string is still a string and would become transparent. A selected icon
                // replaces the item icon only when the icon element exists and a string was
                // passed. Before marking the item, iswmXV unhighlights its level and any deeper
                // one.
                writer.Write("length<=iswmVT-1||iswmPZ[iswmVT-1]!=iswmDF){if(iswmUK.iswmRL!=true){var iswmJM=iswmXW(iswmBT,iswmUK);iswmUK.iswmWM=iswmUK.style.backgroundColor;iswmUK.iswmZM=iswmUK.style.backgroundImage;if(typeof iswmTB==\"string\")iswmUK.style.backgroundColor=iswmQW(iswmTB);else iswmUK.style.backgroundColor=iswmQW(iswmTJ.iswmIR);if(typeof iswmIS==\"string\")iswmUK.style.backgroundImage=iswmEN(iswmBT,iswmIS);else iswmUK.style.backgroundImage=iswmEN(iswmBT,iswmTJ.iswmLC);if(iswmTJ.iswmGI!=\"\"||iswmTJ.iswmBV!=\"\"){iswmUK.style.borderWidth=\"1px\";iswmUK.style.padding=\"0px\"}iswmUK.style.color=iswmQW(iswmTJ.iswmNM);if(iswmJM!=null&&typeof iswmNU==\"string\"){iswmJM.iswmZM=iswmJM.style.backgroundImage;var iswmLC=iswmJM.");
                // iswmMS restores the saved values and the normal item text color iswmPJ, and puts
                // the PopupIcon class back. iswmXV takes a 1-based level and unhighlights every
                // recorded item from that level on, then truncates iswmPZ to level - 1. Example:
                // with items highlighted at levels 1, 2 and 3, iswmXV(prefix, 2) clears levels 2
                // and 3 and keeps level 1.
                writer.Write("iswmLC;if(iswmLC==null)iswmLC=iswmEN(iswmBT,iswmNU);iswmJM.style.backgroundImage=iswmLC;iswmJM.iswmLC=iswmJM.style.backgroundImage}if(iswmRG!=null)iswmRG.className=iswmGE(iswmBT,iswmKM);iswmXV(iswmBT,iswmVT);iswmUK.iswmRL=true}iswmPZ[iswmVT-1]=iswmDF}}function iswmMS(iswmBT,iswmDF){var iswmUK=iswmKW(iswmBT,iswmXM,iswmDF);if(iswmUK.iswmRL==true){var iswmTJ=iswmZU(iswmBT),iswmJM=iswmXW(iswmBT,iswmUK),iswmRG=iswmDW(iswmUK);iswmUK.style.backgroundColor=iswmUK.iswmWM;iswmUK.iswmWM=null;iswmUK.style.backgroundImage=iswmUK.iswmZM;iswmUK.iswmZM=null;if(iswmTJ.iswmGI!=\"\"||iswmTJ.iswmBV!=\"\"){iswmUK.");
                // iswmTT opens group iswmWE at stack position iswmVT unless that exact popup is
                // already open there. With the iswmUR flag set it closes popups from that position
                // and opens at once; otherwise it cancels any pending show and opens after
                // ShowTimer (iswmFL, default 350 ms). When the popup belongs to the currently
                // selected group, iswmKO tells iswmZR to keep that group selected while closing.
                writer.Write("style.borderWidth=\"0px\";iswmUK.style.padding=\"1px\"}iswmUK.style.color=iswmQW(iswmTJ.iswmPJ);if(iswmJM!=null){var iswmZM=iswmJM.iswmZM;if(iswmZM!=null){iswmJM.style.backgroundImage=iswmZM;iswmJM.iswmZM=null}}if(iswmRG!=null)iswmRG.className=iswmGE(iswmBT,iswmPH);iswmUK.iswmRL=false}}function iswmXV(iswmBT,iswmVT){var iswmTJ=iswmZU(iswmBT),iswmPZ=iswmTJ.iswmPZ,iswmZZ=iswmPZ.length;if(iswmZZ>iswmVT-1){for(var iswmAZ=iswmVT-1;iswmAZ<iswmZZ;iswmAZ++){var iswmDF=iswmPZ[iswmAZ];iswmDF!=null&&iswmMS(iswmBT,iswmDF)}iswmPZ.length=iswmVT-1}}function iswmTT(iswmBT,iswmVT,iswmWE,iswmVE,iswmDF,iswmML,iswmGB,iswmPN,iswmSA){var iswmTJ=iswmZU(iswmBT),");
                writer.Write("iswmXB=iswmTJ.iswmXB,iswmSX=iswmTJ.iswmSX;if(iswmXB.length<=iswmVT||iswmXB[iswmVT]!=iswmWE){var iswmKO=false;if(iswmTJ.iswmUR){if(iswmSX==iswmWE)iswmKO=true;iswmZR(iswmBT,iswmVT,false,iswmKO);iswmNP(iswmBT,iswmWE,iswmVE,iswmDF,iswmML,iswmGB,iswmPN,iswmSA)}else{iswmYO(iswmBT);iswmTJ.iswmYF=setTimeout(function(){if(iswmSX==iswmWE)iswmKO=true;iswmZR(iswmBT,iswmVT,false,iswmKO);iswmNP(iswmBT,iswmWE,iswmVE,iswmDF,iswmML,iswmGB,iswmPN,iswmSA)},iswmTJ.iswmFL)}}}function iswmYO(iswmBT){var iswmTJ=iswmZU(iswmBT),iswmYF=iswmTJ.iswmYF;if(iswmYF!=0){clearTimeout(iswmYF);");
                // iswmLW closes popups above a level after HideTimer (iswmZX) when HideOnMouseOut
                // is on; when nothing is open above level 0 it deselects the bar group at once.
                // iswmKC cancels a pending close, and the item, HTML and divider mouseover
                // handlers call it first so moving between entries keeps menus open. iswmFA, the
                // item mouseover handler, does nothing while its popup is fading out (iswmTK).
                writer.Write("iswmTJ.iswmYF=0}}function iswmLW(iswmBT,iswmVT){var iswmTJ=iswmZU(iswmBT);if(iswmTJ.iswmXB.length>iswmVT){if(iswmTJ.iswmSY){iswmKC(iswmBT);iswmTJ.iswmON=setTimeout(function(){iswmZR(iswmBT,iswmVT,false,false)},iswmTJ.iswmZX)}}else iswmVT==0&&iswmDH(iswmBT)}function iswmKC(iswmBT){var iswmTJ=iswmZU(iswmBT),iswmON=iswmTJ.iswmON;if(iswmON!=0){clearTimeout(iswmON);iswmTJ.iswmON=0}}function iswmFX(iswmBT,iswmVT){iswmKC(iswmBT);iswmXV(iswmBT,iswmVT)}function iswmIW(iswmBT){iswmLW(iswmBT,0)}function iswmFA(iswmBT,iswmUK,iswmVT,iswmWE,iswmTB,iswmIS,iswmNU){var iswmRB=iswmPG(iswmBT,iswmUK);if(iswmRB.iswmTK!=true){iswmKC(iswmBT);");
                // iswmFA recovers the item id by cutting prefix + "YT" off the element id, which
                // is why GenerateGroup must write item ids in exactly that form. At level 1 it
                // reselects the group owning the popup (stored on the popup as iswmEX); deeper, if
                // the parent item is no longer the highlighted one it replays the parent's
                // mouseover. An item with a PopupIcon child opens its subgroup to the right, or
                // below when the popup mode setting is 0; any other item schedules closing of
                // deeper popups.
                writer.Write("var iswmTJ=iswmZU(iswmBT),iswmPE=iswmHY(iswmBT,iswmXM),iswmZZ=iswmPE.length,iswmDF=iswmUK.id.substring(iswmZZ),iswmRG=null,iswmKP=iswmBC(iswmBT,iswmUK);if(iswmKP){if(iswmVT==1){var iswmEX=iswmRB.iswmEX;iswmAM(iswmBT,iswmEX)}else if(iswmVT>1){var iswmGG=iswmRB.iswmGG,iswmPZ=iswmTJ.iswmPZ;if(iswmPZ.length>iswmVT-2&&iswmPZ[iswmVT-2]!=iswmGG){var iswmJX=iswmKW(iswmBT,iswmXM,iswmGG);iswmJX.onmouseover()}}iswmRG=iswmDW(iswmUK);iswmOR(iswmBT,iswmVT,iswmUK,iswmDF,iswmRG,iswmTB,iswmIS,iswmNU)}else iswmXV(iswmBT,iswmVT);if(iswmRG!=null){var iswmML=iswmFK;");
                // iswmTL runs an item's click script after closing all popups at once, passing
                // Icon and IconHover objects whose src holds the icon's current and selected
                // background-image values; if the script changes a src, the new value is written
                // back wrapped in url(''). iswmGX also closes everything and then navigates
                // through location.href.
                writer.Write("if(iswmTJ.iswmVG==iswmZY)iswmML=iswmHM;iswmTT(iswmBT,iswmVT,iswmWE,null,iswmDF,iswmML,0,0,false)}else iswmLW(iswmBT,iswmVT)}}function iswmTL(iswmBT,iswmDF,iswmQZ){var iswmUK=iswmKW(iswmBT,iswmXM,iswmDF),iswmKP=iswmBC(iswmBT,iswmUK);if(iswmKP){iswmJV(iswmBT);var iswmEB=null,iswmAA=null,iswmUP=null,iswmLC=null,iswmJM=iswmXW(iswmBT,iswmUK);if(iswmJM!=null){iswmEB={};iswmAA=iswmJM.style.backgroundImage;iswmEB.src=iswmAA;iswmLC=iswmJM.iswmLC;if(iswmLC!=null){iswmUP={};iswmUP.src=iswmLC}}iswmDM(iswmBT,iswmQZ,iswmEB,iswmUP);if(iswmEB!=null&&iswmEB.src!=iswmAA)iswmJM.style.backgroundImage=\"url('\"+iswmEB.src+\"')\";if(iswmUP!=null&&iswmUP.");
                // iswmQF permits a hook only when setting iswmLS is false and the hook text is not
                // empty; GenerateMenu sets iswmLS in a designer host outside IsDesignerStudio, so
                // no hook passing through iswmQF runs there. iswmAM selects a group: it deselects
                // the previous one first, which runs OnHide for it, then presses the new bar
                // button and runs OnShow.
                writer.Write("src!=iswmLC)iswmJM.iswmLC=\"url('\"+iswmUP.src+\"')\"}}function iswmGX(iswmBT,iswmDF,iswmYI){var iswmUK=iswmKW(iswmBT,iswmXM,iswmDF),iswmKP=iswmBC(iswmBT,iswmUK);if(iswmKP){iswmJV(iswmBT);location.href=iswmYI}}function iswmWN(iswmBT){iswmYO(iswmBT);iswmLW(iswmBT,0)}function iswmQN(iswmBT,iswmVT){iswmKC(iswmBT);iswmXV(iswmBT,iswmVT)}function iswmZL(iswmBT){iswmLW(iswmBT,0)}function iswmQF(iswmBT,iswmAR){var iswmWF=false,iswmTJ=iswmZU(iswmBT);if(!iswmTJ.iswmLS&&iswmAR!=null&&iswmAR!=\"\")iswmWF=true;return iswmWF}function iswmAM(iswmBT,iswmWE){var iswmTJ=iswmZU(iswmBT);if(iswmTJ.iswmSX!=iswmWE){iswmDH(iswmBT);iswmTJ.iswmSX=iswmWE;");
                // Hooks are compiled with new Function once per menu and cached on the settings
                // object; OnShow and OnHide receive the group id as a parameter named id, so page
                // code for these events must use that name.
                writer.Write("iswmXY(iswmBT,iswmWE);var iswmUG=iswmTJ.iswmUG,iswmKJ=iswmQF(iswmBT,iswmUG);if(iswmKJ){var iswmMM=iswmTJ.iswmCR;if(iswmMM==null){iswmMM=new Function(\"id\",iswmUG);iswmTJ.iswmCR=iswmMM}iswmMM(iswmWE)}}}function iswmDH(iswmBT){var iswmTJ=iswmZU(iswmBT),iswmWE=iswmTJ.iswmSX;if(iswmWE!=null){iswmTJ.iswmSX=null;iswmAT(iswmBT,iswmWE);var iswmWU=iswmTJ.iswmWU,iswmKJ=iswmQF(iswmBT,iswmWU);if(iswmKJ){var iswmMM=iswmTJ.iswmKR;if(iswmMM==null){iswmMM=new Function(\"id\",iswmWU);iswmTJ.iswmKR=iswmMM}iswmMM(iswmWE)}}}function iswmDM(iswmBT,iswmQZ,iswmEB,iswmUP){var iswmTJ=iswmZU(iswmBT),iswmKJ=iswmQF(iswmBT,iswmQZ);");
                // Parameter names are part of the page contract: item click scripts get Icon and
                // IconHover and are compiled anew on each click, bar click scripts get none,
                // OnDragEnd gets MenuBarLeft and MenuBarTop, and OnDock, just after, gets
                // DockLocation and MenuBarHeight.
                writer.Write("if(iswmKJ){var iswmMM=new Function(\"Icon\",\"IconHover\",iswmQZ);iswmMM(iswmEB,iswmUP)}}function iswmJW(iswmBT,iswmGL){var iswmTJ=iswmZU(iswmBT),iswmKJ=iswmQF(iswmBT,iswmGL);if(iswmKJ){var iswmMM=new Function(iswmGL);iswmMM()}}function iswmNB(iswmBT,iswmNQ,iswmQK){var iswmTJ=iswmZU(iswmBT),iswmRC=iswmTJ.iswmRC,iswmKJ=iswmQF(iswmBT,iswmRC);if(iswmKJ){var iswmMM=iswmTJ.iswmRV;if(iswmMM==null){iswmMM=new Function(\"MenuBarLeft\",\"MenuBarTop\",iswmRC);iswmTJ.iswmRV=iswmMM}iswmMM(iswmNQ,iswmQK)}}function iswmSE(iswmBT,iswmXN,iswmOU){var iswmTJ=iswmZU(iswmBT),iswmTH=iswmTJ.iswmTH,iswmKJ=iswmQF(iswmBT,iswmTH);if(iswmKJ){var iswmMM=iswmTJ.");
                // OnUnDock takes no parameters. iswmHO reads a computed style with fallbacks for
                // older browsers. iswmYE adds the anchor's page position to the offsets and then,
                // if an absolutely or relatively positioned ancestor holds the popup, subtracts
                // that ancestor's page position, because the popup's left and top are measured
                // from it.
                writer.Write("iswmVS;if(iswmMM==null){iswmMM=new Function(\"DockLocation\",\"MenuBarHeight\",iswmTH);iswmTJ.iswmVS=iswmMM}iswmMM(iswmXN,iswmOU)}}function iswmBG(iswmBT){var iswmTJ=iswmZU(iswmBT),iswmYV=iswmTJ.iswmYV,iswmKJ=iswmQF(iswmBT,iswmYV);if(iswmKJ){var iswmMM=iswmTJ.iswmYZ;if(iswmMM==null){iswmMM=new Function(iswmYV);iswmTJ.iswmYZ=iswmMM}iswmMM()}}function iswmHO(iswmHT,iswmNG){var iswmWF;if(window.getComputedStyle){var iswmRS=window.getComputedStyle(iswmHT);iswmWF=iswmRS.getPropertyValue(iswmNG)}else if(iswmHT.currentStyle)iswmWF=iswmHT.currentStyle[iswmNG];else iswmWF=iswmHT.style[iswmNG];return iswmWF}function iswmYE(iswmZD,iswmUI,iswmRB){var iswmRQ=iswmZW(iswmZD);");
                // Popup directions are 0 above, 1 right, 2 below and 3 left (iswmOX, iswmFK,
                // iswmHM, iswmAS). Each edge check keeps a 2px margin and returns the possibly
                // changed direction: an overflow along the opening direction flips the popup to
                // the other side of its anchor, while an overflow across it just slides the popup.
                // iswmBR handles the top edge and flips above to below.
                writer.Write("iswmUI.iswmNQ+=iswmRQ.iswmNQ;iswmUI.iswmQK+=iswmRQ.iswmQK;var iswmRE=iswmRB.parentElement.offsetParent,iswmHT=iswmRE;while(iswmHT!=null){var iswmKB=iswmHO(iswmHT,\"position\");if(iswmKB==\"absolute\"||iswmKB==\"relative\"){iswmRQ=iswmZW(iswmRE);iswmUI.iswmNQ-=iswmRQ.iswmNQ;iswmUI.iswmQK-=iswmRQ.iswmQK;break}iswmHT=iswmHT.offsetParent}}function iswmBR(iswmIM,iswmRT,iswmML,iswmUI,iswmVR){var iswmWF=iswmML;if(iswmVR.iswmQK<iswmIM){if(iswmML==iswmFK||iswmML==iswmAS)iswmVR.iswmQK=iswmIM;else if(iswmML==iswmOX){iswmWF=iswmHM;iswmVR.iswmQK=iswmUI.iswmQK+iswmUI.iswmOU}iswmVR.iswmQK=Math.min(iswmVR.iswmQK,iswmIM+iswmRT-iswmVR.iswmOU-2)}return iswmWF}function iswmTR(iswmOJ,");
                // iswmTR handles the right edge. Example: viewport 800 wide, anchor item at x 650
                // and 150 wide, popup 200 wide opening right: x = 650 + 150 - 2 = 798, and 798 +
                // 200 passes 798, so it flips left to 650 - 200 = 450. iswmGW handles the bottom
                // edge and flips below to above.
                writer.Write("iswmIC,iswmML,iswmUI,iswmVR){var iswmWF=iswmML;if(iswmVR.iswmNQ+iswmVR.iswmGH>iswmOJ+iswmIC-2){if(iswmML==iswmOX||iswmML==iswmHM)iswmVR.iswmNQ=iswmOJ+iswmIC-iswmVR.iswmGH-2;else if(iswmML==iswmFK){iswmWF=iswmAS;iswmVR.iswmNQ=iswmUI.iswmNQ-iswmVR.iswmGH}iswmVR.iswmNQ=Math.max(iswmVR.iswmNQ,iswmOJ)}return iswmWF}function iswmGW(iswmIM,iswmRT,iswmML,iswmUI,iswmVR){var iswmWF=iswmML;if(iswmVR.iswmQK+iswmVR.iswmOU>iswmIM+iswmRT-2)if(iswmML==iswmFK||iswmML==iswmAS)iswmVR.iswmQK=iswmIM+iswmRT-iswmVR.iswmOU-2;else if(iswmML==iswmHM){iswmWF=iswmOX;iswmVR.iswmQK=iswmUI.iswmQK-iswmVR.");
                // iswmNV handles the left edge and flips left to right. iswmRJ fades through
                // opacity, or the old alpha filter where opacity is missing; every effect function
                // treats 0 as finished, hiding the popup and clearing its fading flag iswmTK so
                // its items take the mouse again.
                writer.Write("iswmOU}iswmVR.iswmQK=Math.max(iswmVR.iswmQK,iswmIM);return iswmWF}function iswmNV(iswmOJ,iswmIC,iswmML,iswmUI,iswmVR){var iswmWF=iswmML;if(iswmVR.iswmNQ<iswmOJ){if(iswmML==iswmOX||iswmML==iswmHM)iswmVR.iswmNQ=iswmOJ;else if(iswmML==iswmAS){iswmWF=iswmFK;iswmVR.iswmNQ=iswmUI.iswmNQ+iswmUI.iswmGH}iswmVR.iswmNQ=Math.min(iswmVR.iswmNQ,iswmOJ+iswmIC-iswmVR.iswmGH-2)}return iswmWF}function iswmRJ(iswmRB,iswmIO){if(iswmRB.style.opacity!=null)iswmRB.style.opacity=String(.01*iswmIO);else iswmRB.style.filter=\"alpha(opacity=\"+iswmIO+\")\";if(iswmIO==0){iswmRB.style.display=\"none\";iswmRB.iswmTK=false}}function iswmOV(iswmRB,iswmIO){if(iswmRB.style.opacity!=null)if(iswmIO>0&&iswmIO<100){var iswmYS=iswmRB.");
                // iswmOV grows a clip rectangle from the center outward, or pixelates through the
                // old filter; iswmLH reveals the popup from the side it opens toward, using the
                // direction stored on the popup as iswmML; iswmLE, just after, reveals it from a
                // corner.
                writer.Write("offsetWidth,iswmKY=iswmRB.offsetHeight,iswmQK=Math.floor(.01*(100-iswmIO)*(iswmKY/2)),iswmXI=Math.floor((.01*iswmIO+1)*(iswmYS/2)),iswmVH=Math.floor((.01*iswmIO+1)*(iswmKY/2)),iswmNQ=Math.floor(.01*(100-iswmIO)*(iswmYS/2));iswmRB.style.clip=\"rect(\"+iswmQK+\"px \"+iswmXI+\"px \"+iswmVH+\"px \"+iswmNQ+\"px)\"}else iswmRB.style.clip=\"auto\";else if(iswmIO>0&&iswmIO<100){iswmMD=(100-iswmIO)/4;iswmRB.style.filter=\"progid:DXImageTransform.Microsoft.Pixelate(maxsquare=\"+iswmMD+\")\"}else iswmRB.style.filter=\"\";if(iswmIO==0){iswmRB.style.display=\"none\";iswmRB.iswmTK=false}}function iswmLH(iswmRB,iswmIO){if(iswmIO>0&&iswmIO<100){var iswmYS=iswmRB.offsetWidth,iswmKY=iswmRB.offsetHeight;switch(iswmRB.iswmML){case iswmOX:var iswmQK=Math.floor(.01*(100-iswmIO)*iswmKY);iswmRB.style.clip=\"rect(\"+iswmQK+\"px auto auto auto)\";break;");
                writer.Write("case iswmFK:var iswmXI=Math.floor(.01*iswmIO*iswmYS);iswmRB.style.clip=\"rect(auto \"+iswmXI+\"px auto auto)\";break;case iswmHM:var iswmVH=Math.floor(.01*iswmIO*iswmKY);iswmRB.style.clip=\"rect(auto auto \"+iswmVH+\"px auto)\";break;case iswmAS:var iswmNQ=Math.floor(.01*(100-iswmIO)*iswmYS);iswmRB.style.clip=\"rect(auto auto auto \"+iswmNQ+\"px)\"}}else iswmRB.style.clip=\"auto\";if(iswmIO==0){iswmRB.style.display=\"none\";iswmRB.iswmTK=false}}function iswmLE(iswmRB,iswmIO){if(iswmIO>0&&iswmIO<100){var iswmYS=iswmRB.offsetWidth,iswmKY=iswmRB.offsetHeight,iswmQK=Math.floor(.01*(100-iswmIO)*iswmKY),iswmXI=Math.floor(.01*iswmIO*iswmYS),iswmVH=Math.floor(.01*iswmIO*iswmKY),iswmNQ=Math.floor(.01*(100-iswmIO)*iswmYS);switch(iswmRB.iswmML){case iswmOX:iswmRB.style.clip=\"rect(\"+iswmQK+\"px \"+iswmXI+\"px auto auto)\";");
                // iswmWS animates a showing popup in steps of iswmCL (10) every iswmKN (15) ms:
                // from 0 it renders 10, 20 through 100, ten frames, making the popup visible on
                // the first. The effect setting iswmFF selects 1 to 4; 0 means none, and then
                // iswmNP never calls this.
                writer.Write("break;case iswmFK:case iswmHM:iswmRB.style.clip=\"rect(auto \"+iswmXI+\"px \"+iswmVH+\"px auto)\";break;case iswmAS:iswmRB.style.clip=\"rect(auto auto \"+iswmVH+\"px \"+iswmNQ+\"px)\"}}else iswmRB.style.clip=\"auto\";if(iswmIO==0){iswmRB.style.display=\"none\";iswmRB.iswmTK=false}}function iswmWS(iswmBT,iswmWE,iswmIO){var iswmTJ=iswmZU(iswmBT),iswmRB=iswmKW(iswmBT,iswmFM,iswmWE);iswmIO+=iswmCL;switch(iswmTJ.iswmFF){case iswmHI:iswmRJ(iswmRB,iswmIO);break;case iswmMA:iswmOV(iswmRB,iswmIO);break;case iswmQT:iswmLH(iswmRB,iswmIO);break;case iswmVP:iswmLE(iswmRB,iswmIO)}if(iswmIO==iswmCL)iswmRB.style.display=\"block\";iswmIO<100&&setTimeout(function(){iswmWS(iswmBT,iswmWE,iswmIO)},iswmKN)}function iswmAX(iswmBT,");
                // iswmAX runs the same steps downward from 100 for all closing popups together,
                // ending at 0, where each effect hides them. iswmNH shows the up scroller at the
                // top of the viewport, inset by BorderSize inside the popup.
                writer.Write("iswmVB,iswmIO){var iswmTJ=iswmZU(iswmBT);iswmIO-=iswmCL;for(var iswmZZ=iswmVB.length,iswmAZ=0;iswmAZ<iswmZZ;iswmAZ++){iswmWE=iswmVB[iswmAZ];var iswmRB=iswmKW(iswmBT,iswmFM,iswmWE);switch(iswmTJ.iswmFF){case iswmHI:iswmRJ(iswmRB,iswmIO);break;case iswmMA:iswmOV(iswmRB,iswmIO);break;case iswmQT:iswmLH(iswmRB,iswmIO);break;case iswmVP:iswmLE(iswmRB,iswmIO)}}iswmIO>0&&setTimeout(function(){iswmAX(iswmBT,iswmVB,iswmIO)},iswmKN)}function iswmNH(iswmBT,iswmWE,iswmRB){var iswmTJ=iswmZU(iswmBT),iswmXS=iswmKW(iswmBT,iswmQY,iswmWE);if(iswmXS.style.display!=\"block\"){var iswmVJ=iswmRB.offsetLeft,iswmIM=window.");
                // iswmOA puts the down scroller at the bottom of the viewport. iswmJK and iswmHA
                // hide the scrollers and do nothing when the element is missing, as when no
                // scrollers were written.
                writer.Write("pageYOffset||document.documentElement.scrollTop||document.body.scrollTop;iswmAD(iswmBT,iswmWE);iswmXS.style.display=\"block\";iswmXS.style.left=iswmSO(iswmVJ+iswmTJ.iswmSW);iswmXS.style.top=iswmSO(iswmIM);iswmXS.style.width=iswmSO(iswmRB.offsetWidth-2*iswmTJ.iswmSW)}}function iswmOA(iswmBT,iswmWE,iswmRB){var iswmTJ=iswmZU(iswmBT),iswmZO=iswmKW(iswmBT,iswmRR,iswmWE);if(iswmZO.style.display!=\"block\"){var iswmVJ=iswmRB.offsetLeft,iswmRT=document.documentElement.clientHeight||document.body.clientHeight||0,iswmIM=window.pageYOffset||document.documentElement.scrollTop||document.body.scrollTop,iswmHN=iswmIM+iswmRT;iswmMG(iswmBT,iswmWE);iswmZO.style.display=\"block\";iswmZO.style.left=iswmSO(iswmVJ+iswmTJ.iswmSW);iswmZO.style.top=iswmSO(iswmHN-iswmZO.");
                // iswmIU and iswmDO paint a scroller as active with SelectedColor and its active
                // image class; iswmAD and iswmMG, just after, put back the popup background and
                // the normal image class.
                writer.Write("offsetHeight);iswmZO.style.width=iswmSO(iswmRB.offsetWidth-2*iswmTJ.iswmSW)}}function iswmJK(iswmBT,iswmWE){var iswmXS=iswmKW(iswmBT,iswmQY,iswmWE);if(iswmXS!=null)iswmXS.style.display=\"none\"}function iswmHA(iswmBT,iswmWE){var iswmZO=iswmKW(iswmBT,iswmRR,iswmWE);if(iswmZO!=null)iswmZO.style.display=\"none\"}function iswmIU(iswmBT,iswmWE){var iswmTJ=iswmZU(iswmBT),iswmXS=iswmKW(iswmBT,iswmQY,iswmWE);if(iswmXS.style.backgroundColor!=iswmTJ.iswmIR){iswmXS.firstChild.className=iswmGE(iswmBT,iswmJB);iswmXS.style.backgroundColor=iswmQW(iswmTJ.iswmIR)}}function iswmDO(iswmBT,iswmWE){var iswmTJ=iswmZU(iswmBT),iswmZO=iswmKW(iswmBT,iswmRR,iswmWE);");
                writer.Write("if(iswmZO.style.backgroundColor!=iswmTJ.iswmIR){iswmZO.firstChild.className=iswmGE(iswmBT,iswmHF);iswmZO.style.backgroundColor=iswmQW(iswmTJ.iswmIR)}}function iswmAD(iswmBT,iswmWE){var iswmTJ=iswmZU(iswmBT),iswmXS=iswmKW(iswmBT,iswmQY,iswmWE);if(iswmXS.style.backgroundColor!=iswmTJ.iswmEA){iswmXS.firstChild.className=iswmGE(iswmBT,iswmVI);iswmXS.style.backgroundColor=iswmQW(iswmTJ.iswmEA)}}function iswmMG(iswmBT,iswmWE){var iswmTJ=iswmZU(iswmBT),iswmZO=iswmKW(iswmBT,iswmRR,iswmWE);if(iswmZO.style.backgroundColor!=iswmTJ.iswmEA){iswmZO.firstChild.className=iswmGE(iswmBT,iswmXH);iswmZO.style.backgroundColor=iswmQW(iswmTJ.");
                // iswmJY reports a popup whose top is above the scrolled viewport, only with
                // scrolling on. iswmDA scrolls it down by at most iswmQU (8) px every iswmUF (40)
                // ms until its top reaches the viewport top or iswmHU is set by leaving the
                // scroller. Example: 100 hidden pixels take twelve 8px steps and one 4px step,
                // about half a second.
                writer.Write("iswmEA)}}function iswmJY(iswmBT,iswmRB){var iswmWF=false,iswmTJ=iswmZU(iswmBT);if(iswmTJ.iswmVU){var iswmWL=iswmRB.offsetTop,iswmIM=window.pageYOffset||document.documentElement.scrollTop||document.body.scrollTop,iswmHR=iswmIM;if(iswmWL<iswmHR)iswmWF=true}return iswmWF}function iswmDA(iswmBT,iswmVT,iswmWE){var iswmTJ=iswmZU(iswmBT);if(!iswmTJ.iswmHU){var iswmRB=iswmKW(iswmBT,iswmFM,iswmWE),iswmFD=iswmJY(iswmBT,iswmRB);if(iswmFD){var iswmWL=iswmRB.offsetTop,iswmIM=window.pageYOffset||document.documentElement.scrollTop||document.body.scrollTop,iswmHR=iswmIM;iswmOA(iswmBT,iswmWE,iswmRB);iswmIU(iswmBT,iswmWE);iswmTQ=Math.min(iswmQU,iswmHR-iswmWL);iswmWL+=iswmTQ;iswmWL=Math.min(iswmWL,");
                // iswmOC, the up scroller's mouseover, cancels hiding, closes popups opened from
                // this level, clears the stop flag and starts the scroll loop. iswmBS is the
                // bottom-edge test used by iswmXE, which scrolls the popup upward the same way.
                writer.Write("iswmHR);iswmRB.style.top=iswmSO(iswmWL);setTimeout(function(){iswmDA(iswmBT,iswmVT,iswmWE)},iswmUF)}else{iswmTJ.iswmHU=true;iswmJK(iswmBT,iswmWE)}}}function iswmOC(iswmBT,iswmVT,iswmWE){iswmKC(iswmBT);iswmZR(iswmBT,iswmVT,false,false);iswmXV(iswmBT,iswmVT);var iswmTJ=iswmZU(iswmBT);iswmTJ.iswmHU=false;iswmDA(iswmBT,iswmVT,iswmWE)}function iswmBS(iswmBT,iswmRB){var iswmWF=false,iswmTJ=iswmZU(iswmBT);if(iswmTJ.iswmVU){var iswmWL=iswmRB.offsetTop,iswmKD=iswmWL+iswmRB.offsetHeight,iswmIM=window.pageYOffset||document.documentElement.scrollTop||document.body.scrollTop,iswmRT=document.documentElement.clientHeight||document.body.clientHeight||0,iswmHN=iswmIM+iswmRT;if(iswmKD>iswmHN)iswmWF=true}return iswmWF}function iswmXE(iswmBT,");
                writer.Write("iswmVT,iswmWE){var iswmTJ=iswmZU(iswmBT);if(!iswmTJ.iswmHU){var iswmRB=iswmKW(iswmBT,iswmFM,iswmWE),iswmFD=iswmBS(iswmBT,iswmRB);if(iswmFD){var iswmWL=iswmRB.offsetTop,iswmKD=iswmWL+iswmRB.offsetHeight,iswmIM=window.pageYOffset||document.documentElement.scrollTop||document.body.scrollTop,iswmRT=document.documentElement.clientHeight||document.body.clientHeight||0,iswmHN=iswmIM+iswmRT;iswmNH(iswmBT,iswmWE,iswmRB);iswmDO(iswmBT,iswmWE);iswmTQ=Math.min(iswmQU,iswmKD-iswmHN);iswmWL-=iswmTQ;iswmRB.style.top=iswmSO(iswmWL);setTimeout(function(){iswmXE(iswmBT,iswmVT,iswmWE)},iswmUF)}else{iswmTJ.iswmHU=true;iswmHA(iswmBT,iswmWE)}}}function iswmWA(iswmBT,iswmVT,");
                // iswmBK, the scroller mouseout, sets the stop flag, resets both scrollers and
                // schedules the level-0 close. iswmNP positions and shows a popup: the anchor is
                // the item element when an item id is given, else the element named by srcid; when
                // neither exists the call is treated as an absolute position.
                writer.Write("iswmWE){iswmKC(iswmBT);iswmZR(iswmBT,iswmVT,false,false);iswmXV(iswmBT,iswmVT);var iswmTJ=iswmZU(iswmBT);iswmTJ.iswmHU=false;iswmXE(iswmBT,iswmVT,iswmWE)}function iswmBK(iswmBT,iswmWE){iswmLW(iswmBT,0);var iswmTJ=iswmZU(iswmBT);iswmTJ.iswmHU=true;iswmAD(iswmBT,iswmWE);iswmMG(iswmBT,iswmWE)}function iswmNP(iswmBT,iswmWE,iswmVE,iswmDF,iswmML,iswmGB,iswmPN,iswmSA){var iswmTJ=iswmZU(iswmBT),iswmZD=null;if(iswmDF==null){if(typeof iswmVE==\"string\"&&iswmVE!=\"\")iswmZD=document.getElementById(iswmVE);if(iswmZD==null)iswmSA=true}else iswmZD=iswmKW(iswmBT,iswmXM,iswmDF);");
                // For an absolute position the offsets are page coordinates and the anchor is a 1
                // by 1 point; otherwise they are added to the anchor's position. Popups opened
                // from an item start 2px up and left so they overlap the item's border. The popup
                // is shown at the parking spot to be measured and records its group id and opening
                // item (iswmEX, iswmGG) for iswmFA.
                writer.Write("var iswmRB=iswmKW(iswmBT,iswmFM,iswmWE);if((iswmZD!=null||iswmSA)&&iswmRB!=null){var iswmUI={};iswmUI.iswmNQ=iswmGB;iswmUI.iswmQK=iswmPN;if(iswmSA){iswmUI.iswmOU=1;iswmUI.iswmGH=1}else{iswmYE(iswmZD,iswmUI,iswmRB);iswmUI.iswmOU=iswmZD.offsetHeight;iswmUI.iswmGH=iswmZD.offsetWidth}var iswmOJ=window.pageXOffset||document.documentElement.scrollLeft||document.body.scrollLeft,iswmIM=window.pageYOffset||document.documentElement.scrollTop||document.body.scrollTop,iswmIC=document.documentElement.clientWidth||document.body.clientWidth||0,iswmRT=document.documentElement.clientHeight||document.body.clientHeight||0,iswmVR={};iswmVR.iswmNQ=0;iswmVR.iswmQK=0;if(iswmDF!=null){iswmVR.iswmNQ-=2;iswmVR.iswmQK-=2}iswmRB.style.left=\"-2500px\";iswmRB.style.top=\"-2500px\";iswmRB.style.display=\"block\";iswmRB.iswmEX=iswmWE;");
                // When the popup mode setting is 0, popups opening above or below are centered on
                // the anchor but never left of 0: anchor at 100 and 80 wide with a 200px popup
                // gives a center of 140 and a left of 40, before the 2px item offset. Otherwise
                // they align with the anchor's left edge.
                writer.Write("iswmRB.iswmGG=iswmDF;iswmGO(iswmBT,iswmRB);iswmVR.iswmGH=iswmRB.offsetWidth;iswmVR.iswmOU=iswmRB.offsetHeight;switch(iswmML){case iswmOX:if(iswmTJ.iswmVG==iswmZY){iswmUI.iswmNQ+=iswmUI.iswmGH/2;iswmVR.iswmNQ+=Math.max(iswmUI.iswmNQ-iswmVR.iswmGH/2,0)}else iswmVR.iswmNQ+=iswmUI.iswmNQ;iswmVR.iswmQK+=iswmUI.iswmQK-iswmVR.iswmOU;break;case iswmHM:if(iswmTJ.iswmVG==iswmZY){iswmUI.iswmNQ+=iswmUI.iswmGH/2;iswmVR.iswmNQ+=Math.max(iswmUI.iswmNQ-iswmVR.iswmGH/2,0)}else iswmVR.iswmNQ+=iswmUI.iswmNQ;iswmVR.iswmQK+=iswmUI.iswmQK+iswmUI.iswmOU;break;case iswmFK:iswmVR.iswmNQ+=iswmUI.iswmNQ+iswmUI.iswmGH;iswmVR.iswmQK+=iswmUI.iswmQK;break;");
                // Edge checks run left, bottom, right, then top. With an effect the popup is
                // hidden again before being moved so the animation starts from nothing; a bottom
                // overflow shows the down scroller, and the id is pushed onto the open stack
                // before animation begins.
                writer.Write("case iswmAS:iswmVR.iswmNQ+=iswmUI.iswmNQ-iswmVR.iswmGH;iswmVR.iswmQK+=iswmUI.iswmQK}iswmML=iswmNV(iswmOJ,iswmIC,iswmML,iswmUI,iswmVR);iswmML=iswmGW(iswmIM,iswmRT,iswmML,iswmUI,iswmVR);iswmML=iswmTR(iswmOJ,iswmIC,iswmML,iswmUI,iswmVR);iswmML=iswmBR(iswmIM,iswmRT,iswmML,iswmUI,iswmVR);iswmRB.iswmML=iswmML;if(iswmTJ.iswmFF!=iswmCO)iswmRB.style.display=\"none\";iswmRB.style.left=iswmSO(iswmVR.iswmNQ);iswmRB.style.top=iswmSO(iswmVR.iswmQK);var iswmFD=iswmBS(iswmBT,iswmRB);iswmFD&&iswmOA(iswmBT,iswmWE,iswmRB);iswmTJ.iswmXB.push(iswmWE);iswmTJ.iswmFF!=iswmCO&&iswmWS(iswmBT,");
                // iswmXY and iswmAT press and release a group's bar button when a bar exists
                // (display setting not 0). iswmZR closes popups from a stack index upward: it
                // cancels a pending show, stops scrolling, unhighlights items in the closing
                // popups and hides each popup from the top down, instantly when asked or with no
                // effect, otherwise by fading them together.
                writer.Write("iswmWE,0)}}function iswmXY(iswmBT,iswmWE){var iswmTJ=iswmZU(iswmBT);if(iswmTJ.iswmEK!=iswmAF){var iswmNE=iswmKW(iswmBT,iswmKI,iswmWE);iswmNE!=null&&iswmUS(iswmBT,iswmNE)}}function iswmAT(iswmBT,iswmWE){var iswmTJ=iswmZU(iswmBT);if(iswmTJ.iswmEK!=iswmAF){var iswmNE=iswmKW(iswmBT,iswmKI,iswmWE);iswmNE!=null&&iswmZH(iswmBT,iswmNE);iswmTJ.iswmCI=-1}}function iswmZR(iswmBT,iswmVT,iswmOK,iswmKO){iswmYO(iswmBT);var iswmTJ=iswmZU(iswmBT);iswmTJ.iswmHU=true;iswmXV(iswmBT,iswmVT+1);var iswmXB=iswmTJ.iswmXB,iswmZZ=iswmXB.length;if(iswmZZ>iswmVT){for(var iswmVB=[],iswmAZ=iswmZZ-1;iswmAZ>=iswmVT;");
                // Closing the last popup at level 0 deselects the bar group unless iswmKO is set.
                // iswmZH gives a bar button its normal look: no border, 2px padding, bar
                // background and button text color, and in vertical mode the plain PopupIcon
                // class.
                writer.Write("iswmAZ--){var iswmWE=iswmXB[iswmAZ],iswmRB=iswmKW(iswmBT,iswmFM,iswmWE);if(iswmOK||iswmTJ.iswmFF==iswmCO)iswmRB.style.display=\"none\";else{iswmRB.iswmTK=true;iswmVB.push(iswmWE)}iswmJK(iswmBT,iswmWE);iswmHA(iswmBT,iswmWE);!iswmKO&&iswmVT==0&&iswmAZ==0&&iswmDH(iswmBT)}iswmXB.length=iswmVT;iswmVB.length>0&&iswmAX(iswmBT,iswmVB,100)}}function iswmZH(iswmBT,iswmNE){var iswmTJ=iswmZU(iswmBT),iswmLI=iswmNE.style;iswmLI.borderWidth=\"0px\";iswmLI.paddingTop=\"2px\";iswmLI.paddingRight=\"2px\";iswmLI.paddingBottom=\"2px\";iswmLI.paddingLeft=\"2px\";iswmLI.backgroundColor=iswmQW(iswmTJ.iswmIY);iswmLI.color=iswmQW(iswmTJ.iswmQL);if(iswmTJ.iswmEK==iswmJF){var iswmQS=iswmBE(iswmNE);");
                // iswmCN is the raised hover look, with the hover highlight on top and left and
                // the hover shadow on bottom and right.
                writer.Write("if(iswmQS!=null)iswmQS.className=iswmGE(iswmBT,iswmPH)}}function iswmCN(iswmBT,iswmNE){var iswmTJ=iswmZU(iswmBT),iswmLI=iswmNE.style;iswmLI.borderWidth=\"1px\";iswmLI.paddingTop=\"1px\";iswmLI.paddingRight=\"1px\";iswmLI.paddingBottom=\"1px\";iswmLI.paddingLeft=\"1px\";iswmLI.borderTopColor=iswmQW(iswmTJ.iswmPS);iswmLI.borderRightColor=iswmQW(iswmTJ.iswmEC);iswmLI.borderBottomColor=iswmQW(iswmTJ.iswmEC);iswmLI.borderLeftColor=iswmQW(iswmTJ.iswmPS);iswmLI.backgroundColor=iswmQW(iswmTJ.iswmOZ);iswmLI.color=iswmQW(iswmTJ.iswmUU)}function iswmUS(iswmBT,iswmNE){var iswmTJ=iswmZU(iswmBT),iswmLI=iswmNE.style;iswmLI.borderWidth=\"1px\";if(iswmTJ.iswmNA){iswmLI.");
                // iswmUS is the pressed look, using the bar selected highlight on top and left and
                // the bar selected shadow on bottom and right; ShiftWhenSelected (iswmNA) chooses
                // the 2 and 0 padding split that moves the caption by a pixel. iswmFU handles a
                // bar button click.
                writer.Write("paddingTop=\"2px\";iswmLI.paddingRight=\"0px\";iswmLI.paddingBottom=\"0px\";iswmLI.paddingLeft=\"2px\"}else{iswmLI.paddingTop=\"1px\";iswmLI.paddingRight=\"1px\";iswmLI.paddingBottom=\"1px\";iswmLI.paddingLeft=\"1px\"}iswmLI.borderTopColor=iswmQW(iswmTJ.iswmXU);iswmLI.borderRightColor=iswmQW(iswmTJ.iswmYK);iswmLI.borderBottomColor=iswmQW(iswmTJ.iswmYK);iswmLI.borderLeftColor=iswmQW(iswmTJ.iswmXU);iswmLI.backgroundColor=iswmQW(iswmTJ.iswmQD);iswmLI.color=iswmQW(iswmTJ.iswmUT);if(iswmTJ.iswmEK==iswmJF){var iswmQS=iswmBE(iswmNE);if(iswmQS!=null)iswmQS.className=iswmGE(iswmBT,iswmKM)}}function iswmFU(iswmBT,iswmNE,iswmWE,iswmLL,iswmGL,");
                // For a button without items iswmFU presses it and runs its bar click script; for
                // one with items the click script runs only when some popup is already open at the
                // moment of the click, and the group's popup opens below, or to the right for a
                // vertical bar. In toggle display style (iswmJJ 1) iswmGK remembers the pressed
                // button id and releases the previous one, so only one stays down; otherwise a
                // leaf button is released at once.
                writer.Write("iswmIZ){var iswmTJ=iswmZU(iswmBT);iswmLL==0&&iswmUS(iswmBT,iswmNE);if(iswmLL==0||iswmTJ.iswmXB.length>0)typeof iswmGL==\"string\"&&iswmJW(iswmBT,iswmGL);var iswmUL=iswmNE.id;if(iswmTJ.iswmJJ==iswmSS){var iswmGK=iswmTJ.iswmGK;if(iswmGK!=null&&iswmGK!=iswmUL){var iswmNZ=document.getElementById(iswmGK);iswmZH(iswmBT,iswmNZ)}iswmTJ.iswmGK=iswmUL}if(iswmLL==0)iswmTJ.iswmJJ!=iswmSS&&iswmZH(iswmBT,iswmNE);else{var iswmEM=\"below\";if(iswmTJ.iswmEK==iswmJF)iswmEM=\"right\";iswmBI(iswmBT,iswmWE,iswmUL,iswmEM,0,0,false,iswmIZ)}}function iswmPW(iswmBT,");
                // iswmPW, the bar mouseover, closes all popups when entering a button without
                // items. In toggle style only a button other than the pressed one gets the raised
                // look; otherwise a button with items opens its popup on hover when
                // ShowOnMouseOver is on or a popup is already open, which lets the pointer sweep
                // between open menus.
                writer.Write("iswmNE,iswmWE,iswmLL){var iswmRW=iswmPM(iswmBT,iswmNE);if(iswmRW){var iswmTJ=iswmZU(iswmBT);iswmLL==0&&iswmZR(iswmBT,0,false,false);if(iswmTJ.iswmJJ==iswmSS){var iswmUL=iswmNE.id;iswmTJ.iswmGK!=iswmUL&&iswmCN(iswmBT,iswmNE)}else if(iswmLL>0&&(iswmTJ.iswmPK||iswmTJ.iswmXB.length>0))iswmFU(iswmBT,iswmNE,iswmWE,iswmLL,0,false);else iswmCN(iswmBT,iswmNE)}}function iswmUO(iswmBT,iswmNE){var iswmRW=iswmPM(iswmBT,iswmNE);iswmRW&&iswmUS(iswmBT,iswmNE)}function iswmBF(iswmBT,iswmNE,iswmWE,iswmLL,iswmGL){var iswmRW=iswmPM(iswmBT,iswmNE);iswmRW&&iswmFU(iswmBT,iswmNE,iswmWE,iswmLL,");
                // iswmFZ, the mouseout, mirrors those rules, scheduling a close instead of
                // opening. iswmUQ shows the dock preview strip just below the bars already docked
                // at the top, or just above those docked at the bottom.
                writer.Write("iswmGL,true)}function iswmFZ(iswmBT,iswmNE,iswmLL){var iswmRW=iswmPM(iswmBT,iswmNE);if(iswmRW){var iswmTJ=iswmZU(iswmBT);if(iswmTJ.iswmJJ==iswmSS){var iswmUL=iswmNE.id;iswmTJ.iswmGK!=iswmUL&&iswmZH(iswmBT,iswmNE)}else if(iswmLL>0&&(iswmTJ.iswmPK||iswmTJ.iswmXB.length>0))iswmGS(iswmBT);else iswmZH(iswmBT,iswmNE)}}function iswmUQ(iswmBT,iswmQO){var iswmPP=iswmGD(iswmBT,iswmSZ);if(iswmQO==iswmWR){var iswmKA=iswmCU();iswmPP.style.top=iswmSO(iswmKA)}else if(iswmQO==iswmZQ){var iswmYC=iswmQV(),iswmKF=iswmGD(iswmBT,iswmCM),iswmDS=iswmKF.offsetHeight,iswmRT=document.documentElement.clientHeight||document.");
                // iswmTS docks a bar: it stretches it to full width without border or shadow,
                // stacks it under the top-docked bars or above the bottom-docked ones, pads the
                // page body by the stacked height when iswmKQ is on, registers it and calls OnDock
                // with "top" or "bottom" and the bar height.
                writer.Write("body.clientHeight||0;iswmPP.style.top=iswmSO(iswmRT-iswmDS-iswmYC)}iswmPP.style.display=\"block\"}function iswmUE(iswmBT){var iswmPP=iswmGD(iswmBT,iswmSZ);iswmPP.style.display=\"none\"}function iswmTS(iswmBT,iswmQO){var iswmTJ=iswmZU(iswmBT);iswmTJ.iswmQO=iswmQO;iswmUE(iswmBT);var iswmXN=null,iswmKF=iswmGD(iswmBT,iswmCM);iswmKF.style.left=\"0px\";iswmKF.style.borderWidth=\"0px\";iswmKF.style.boxShadow=\"none\";iswmKF.style.width=\"100%\";var iswmDS=iswmKF.offsetHeight;if(iswmQO==iswmWR){iswmXN=\"top\";var iswmKA=iswmCU();iswmKF.style.top=iswmSO(iswmKA);if(iswmTJ.iswmKQ)document.body.style.paddingTop=iswmSO(iswmKA+iswmDS)}else if(iswmQO==iswmZQ){iswmXN=\"bottom\";var iswmYC=iswmQV(),iswmRT=document.");
                // iswmMZ undocks: it restores the border and auto width, removes the bar from the
                // registry, which redocks the remaining bars, resets body padding to the heights
                // still docked and runs OnUnDock. iswmUC starts a drag once: it saves the cursors
                // and the document's existing mousemove and mouseup handlers before replacing
                // them, and lifts the bar to ZIndex + 1.
                writer.Write("documentElement.clientHeight||document.body.clientHeight||0;iswmKF.style.top=iswmSO(iswmRT-iswmDS-iswmYC);if(iswmTJ.iswmKQ)document.body.style.paddingBottom=iswmSO(iswmDS+iswmYC)}if(iswmXN!=null){iswmPC(iswmBT,iswmQO,iswmDS);iswmSE(iswmBT,iswmXN,iswmDS)}}function iswmMZ(iswmBT){var iswmTJ=iswmZU(iswmBT);iswmTJ.iswmQO=iswmVL;var iswmKF=iswmGD(iswmBT,iswmCM);iswmKF.style.borderWidth=\"1px\";iswmKF.style.boxShadow=\"\";iswmKF.style.width=\"auto\";iswmSV(iswmBT);if(iswmTJ.iswmKQ){var iswmKA=iswmCU();document.body.style.paddingTop=iswmSO(iswmKA);var iswmYC=iswmQV();document.body.style.paddingBottom=iswmSO(iswmYC)}iswmBG(iswmBT)}function iswmUC(iswmBT,iswmEH){var iswmTJ=iswmZU(iswmBT);");
                // iswmGP moves the bar with the mouse; with docking on, the first move of a docked
                // bar undocks it before moving.
                writer.Write("if(iswmTJ.iswmNJ==null){var iswmNJ={};iswmNJ.iswmQO=iswmTJ.iswmQO;iswmNJ.iswmIX=iswmEH.clientX;iswmNJ.iswmOQ=iswmEH.clientY;iswmNJ.iswmER=document.body.style.cursor;document.body.style.cursor=\"move\";var iswmKF=iswmGD(iswmBT,iswmCM);iswmNJ.iswmZV=iswmKF.style.cursor;iswmKF.style.cursor=\"move\";iswmNJ.iswmEI=document.onmousemove;var iswmEH;document.onmousemove=function(event){iswmEH=event==null?window.event:event;iswmGP(iswmBT,iswmEH)};iswmNJ.iswmZS=document.onmouseup;document.onmouseup=function(event){iswmEH=event==null?window.event:event;iswmFO(iswmBT,iswmEH)};iswmKF.style.zIndex=iswmTJ.iswmJG+1;iswmTJ.iswmNJ=iswmNJ}}function iswmGP(iswmBT,iswmEH){var iswmTJ=iswmZU(iswmBT),iswmNJ=iswmTJ.iswmNJ;if(iswmNJ!=null){iswmTJ.iswmIG&&iswmTJ.");
                // Each step is clamped to the viewport. Example: bar at left 600 and 200 wide in
                // an 850px viewport: a 100px move would end at 900, so it is cut to 850 - 600 -
                // 200 = 50, and the saved start point moves by the same 50 so the bar stays under
                // the pointer.
                writer.Write("iswmQO!=iswmVL&&iswmMZ(iswmBT);var iswmKF=iswmGD(iswmBT,iswmCM),iswmSQ=iswmKF.offsetLeft,iswmMI=iswmKF.offsetTop,iswmDS=iswmKF.offsetHeight,iswmFG=iswmKF.offsetWidth,iswmIC=document.documentElement.clientWidth||document.body.clientWidth||0,iswmRT=document.documentElement.clientHeight||document.body.clientHeight||0,iswmTO=iswmEH.clientX-iswmNJ.iswmIX;if(iswmSQ+iswmTO<0)iswmTO=-iswmSQ;if(iswmSQ+iswmFG+iswmTO>iswmIC)iswmTO=iswmIC-iswmSQ-iswmFG;if(iswmTO!=0){iswmSQ+=iswmTO;iswmKF.style.left=iswmSO(iswmSQ);iswmNJ.iswmIX+=iswmTO}var iswmQB=iswmEH.clientY-iswmNJ.iswmOQ;if(iswmMI+iswmQB<0)iswmQB=-iswmMI;if(iswmMI+iswmDS+iswmQB>iswmRT)iswmQB=iswmRT-iswmMI-iswmDS;");
                // Dock zones: the bar previews a top dock when its top is less than the top-docked
                // height plus half its own height, and a bottom dock when its bottom comes within
                // half its height of the bottom-docked stack. Example: with nothing docked, a 30px
                // bar gets a 15px top zone.
                writer.Write("if(iswmQB!=0){iswmMI+=iswmQB;iswmKF.style.top=iswmSO(iswmMI);iswmNJ.iswmOQ+=iswmQB}if(iswmTJ.iswmIG){var iswmKA=iswmCU(),iswmYC=iswmQV();if(iswmMI<iswmKA+iswmDS/2){iswmNJ.iswmQO=iswmWR;iswmUQ(iswmBT,iswmNJ.iswmQO)}else if(iswmMI+iswmDS>iswmRT-iswmYC-iswmDS/2){iswmNJ.iswmQO=iswmZQ;iswmUQ(iswmBT,iswmNJ.iswmQO)}else{iswmNJ.iswmQO=iswmVL;iswmUE(iswmBT)}}}}function iswmFO(iswmBT,iswmEH){var iswmTJ=iswmZU(iswmBT),iswmNJ=iswmTJ.iswmNJ;if(iswmNJ!=null){document.body.style.cursor=iswmNJ.iswmER;var iswmKF=iswmGD(iswmBT,iswmCM);iswmKF.style.cursor=iswmNJ.iswmZV;");
                // iswmFO ends the drag, restoring cursors, document handlers and z-index before
                // running OnDragEnd with the final left and top; with docking on, releasing above
                // the viewport docks at the top. iswmRX cancels the browser default for a handled
                // key. iswmYH compares the key with the accessor key and the modifier keys with
                // the accessor modifier value: 0 none, 1 Alt, 2 Ctrl, 3 Shift.
                writer.Write("document.onmousemove=iswmNJ.iswmEI;document.onmouseup=iswmNJ.iswmZS;iswmKF.style.zIndex=iswmTJ.iswmJG;var iswmSQ=iswmKF.offsetLeft,iswmMI=iswmKF.offsetTop;iswmNB(iswmBT,iswmSQ,iswmMI);if(iswmTJ.iswmIG){if(iswmEH.clientY<0)iswmNJ.iswmQO=iswmWR;iswmNJ.iswmQO!=iswmVL&&iswmTS(iswmBT,iswmNJ.iswmQO)}iswmTJ.iswmNJ=null}}function iswmRX(iswmEH){if(iswmEH.preventDefault)iswmEH.preventDefault();else iswmEH.returnValue=false}function iswmYH(iswmBT,iswmEH){var iswmWF=false,iswmTJ=iswmZU(iswmBT);if(iswmEH.keyCode==iswmTJ.iswmXT)switch(iswmTJ.iswmXD){case iswmMC:iswmWF=!iswmEH.altKey&&!iswmEH.ctrlKey&&!iswmEH.shiftKey;break;case iswmKH:iswmWF=iswmEH.altKey&&!iswmEH.ctrlKey&&!iswmEH.");
                // Further modifier values: 4 Alt+Ctrl, 5 Alt+Ctrl+Shift, 6 Alt+Shift, 7
                // Ctrl+Shift; GenerateMenu writes AccessorModifier only when it is not None, so
                // None must map to 0. iswmQQ enters keyboard mode on the first enabled button,
                // iswmHL closes all popups and hovers the current button again, and iswmNK leaves
                // keyboard mode.
                writer.Write("shiftKey;break;case iswmJH:iswmWF=!iswmEH.altKey&&iswmEH.ctrlKey&&!iswmEH.shiftKey;break;case iswmIA:iswmWF=!iswmEH.altKey&&!iswmEH.ctrlKey&&iswmEH.shiftKey;break;case iswmGY:iswmWF=iswmEH.altKey&&iswmEH.ctrlKey&&!iswmEH.shiftKey;break;case iswmFS:iswmWF=iswmEH.altKey&&iswmEH.ctrlKey&&iswmEH.shiftKey;break;case iswmEV:iswmWF=iswmEH.altKey&&!iswmEH.ctrlKey&&iswmEH.shiftKey;break;case iswmDR:iswmWF=!iswmEH.altKey&&iswmEH.ctrlKey&&iswmEH.shiftKey}return iswmWF}function iswmQQ(iswmBT){var iswmNE=iswmUV(iswmBT,0);if(iswmNE!=null){var iswmTJ=iswmZU(iswmBT);iswmTJ.iswmCI=0;iswmNE.onmouseover()}}function iswmHL(iswmBT){var iswmTJ=iswmZU(iswmBT),iswmCI=iswmTJ.iswmCI;iswmZR(iswmBT,0,false,false);iswmTJ.iswmCI=iswmCI;");
                // iswmGJ moves keyboard focus to the next or previous enabled bar button by
                // replaying mouseout and mouseover, stopping at either end.
                writer.Write("var iswmNE=iswmUV(iswmBT,iswmCI);iswmNE.onmouseover()}function iswmNK(iswmBT){var iswmTJ=iswmZU(iswmBT),iswmCI=iswmTJ.iswmCI;iswmZR(iswmBT,0,false,false);iswmTJ.iswmCI=-1;var iswmNE=iswmUV(iswmBT,iswmCI);iswmNE.onmouseout()}function iswmGJ(iswmBT,iswmCC){var iswmTJ=iswmZU(iswmBT),iswmCI=iswmTJ.iswmCI,iswmNE=iswmUV(iswmBT,iswmCI),iswmFT=null;if(iswmCC){iswmFT=iswmUV(iswmBT,iswmCI+1);if(iswmFT!=null)iswmTJ.iswmCI++}else if(iswmCI>0){iswmFT=iswmUV(iswmBT,iswmCI-1);iswmTJ.iswmCI--}if(iswmFT!=null){iswmNE.onmouseout();iswmFT.onmouseover()}}function iswmLA(iswmBT,iswmMJ,iswmRQ){var iswmWF=null,iswmAZ=0,");
                // iswmLA counts enabled items from a start element forward or backward and returns
                // the one at the requested distance, 0 meaning the first enabled one from the
                // start. iswmEY moves into the open popup just past the deepest highlighted item,
                // hovering its first enabled item. iswmIF moves one enabled item up or down within
                // the deepest highlighted popup and reports whether it moved.
                writer.Write("iswmHT=iswmMJ;while(iswmHT!=null){var iswmKP=iswmBC(iswmBT,iswmHT);if(iswmKP){if(iswmRQ==iswmAZ){iswmWF=iswmHT;break}if(iswmRQ<0)iswmAZ--;else iswmAZ++}if(iswmRQ<0)iswmHT=iswmHT.previousSibling;else iswmHT=iswmHT.nextSibling}return iswmWF}function iswmEY(iswmBT){var iswmTJ=iswmZU(iswmBT),iswmVT=iswmTJ.iswmPZ.length,iswmWE=iswmTJ.iswmXB[iswmVT],iswmRB=iswmKW(iswmBT,iswmFM,iswmWE),iswmMJ=iswmVY(iswmBT,iswmRB);if(iswmMJ!=null){iswmUK=iswmLA(iswmBT,iswmMJ,0);iswmUK!=null&&iswmUK.onmouseover()}}function iswmIF(iswmBT,iswmCC){var iswmWF=false,iswmTJ=iswmZU(iswmBT),iswmPZ=iswmTJ.iswmPZ,iswmVT=iswmPZ.length,iswmDF=iswmPZ[iswmVT-1],iswmUK=iswmKW(iswmBT,");
                // iswmJO steps back one level, closing the deepest popup; iswmFE clicks the
                // deepest highlighted item. iswmQX dispatches keys: the accessor key toggles
                // keyboard mode, Enter presses the current button or clicks the current item, Left
                // backs out of a submenu and Right enters one.
                writer.Write("iswmXM,iswmDF),iswmRQ=iswmCC?1:-1,iswmEQ=iswmLA(iswmBT,iswmUK,iswmRQ);if(iswmEQ!=null){iswmUK.onmouseout();iswmZR(iswmBT,iswmVT,false,false);iswmTJ.iswmUR=true;iswmEQ.onmouseover();iswmTJ.iswmUR=false;iswmWF=true}return iswmWF}function iswmJO(iswmBT){var iswmTJ=iswmZU(iswmBT),iswmNF=iswmTJ.iswmPZ.length;iswmXV(iswmBT,iswmNF);iswmZR(iswmBT,iswmNF,false,false)}function iswmFE(iswmBT){var iswmTJ=iswmZU(iswmBT),iswmPZ=iswmTJ.iswmPZ,iswmVT=iswmPZ.length,iswmDF=iswmPZ[iswmVT-1];iswmUK=iswmKW(iswmBT,iswmXM,iswmDF);if(iswmUK.click)iswmUK.click();else iswmUK.onclick&&iswmUK.onclick()}function iswmQX(iswmBT,iswmEH){var iswmTJ=iswmZU(iswmBT),");
                // With the horizontal value iswmEJ, Left and Right with no popup open move across
                // buttons, Down opens the menu or moves down, and Up moves up or, from the first
                // popup's top item, returns to the bar. With the vertical value iswmJF, Up and
                // Down move across buttons or items and Right from the bar enters the popup. Every
                // handled key has its default action cancelled.
                writer.Write("iswmQG=iswmYH(iswmBT,iswmEH),iswmGM=iswmTJ.iswmXB.length,iswmNF=iswmTJ.iswmPZ.length,iswmCI=iswmTJ.iswmCI,iswmRA=true;if(iswmCI==-1){if(iswmTJ.iswmEK!=iswmAF)if(iswmQG){iswmQQ(iswmBT);iswmRA=false}}else{if(iswmTJ.iswmEK!=iswmAF)if(iswmQG){iswmNK(iswmBT);iswmRA=false}else if(iswmEH.keyCode==13){if(iswmGM==0){var iswmNE=iswmUV(iswmBT,iswmCI);iswmNE.onmousedown();iswmRA=false}else if(iswmNF>0){iswmFE(iswmBT);iswmRA=false}}else if(iswmEH.keyCode==37){if(iswmNF>1){iswmJO(iswmBT);iswmRA=false}}else if(iswmEH.keyCode==39)if(iswmNF<iswmGM){iswmEY(iswmBT);");
                writer.Write("iswmRA=false}if(iswmTJ.iswmEK==iswmEJ){if(iswmEH.keyCode==37){if(iswmGM==0){iswmGJ(iswmBT,false);iswmRA=false}}else if(iswmEH.keyCode==38){if(iswmNF>0){var iswmFP=iswmIF(iswmBT,false);if(iswmNF==1&&!iswmFP){iswmHL(iswmBT);iswmRA=false}}}else if(iswmEH.keyCode==39){if(iswmGM==0){iswmGJ(iswmBT,true);iswmRA=false}}else if(iswmEH.keyCode==40)if(iswmGM>0)if(iswmNF==0){iswmEY(iswmBT);iswmRA=false}else{iswmIF(iswmBT,true);iswmRA=false}}else if(iswmTJ.iswmEK==iswmJF){if(iswmEH.keyCode==37){if(iswmNF==1){iswmHL(iswmBT);iswmRA=false}}else if(iswmEH.keyCode==38)if(iswmGM==0){iswmGJ(iswmBT,false);iswmRA=false}else if(iswmNF>0){iswmIF(iswmBT,");
                // iswmKG closes open popups at once when the page scrolls, for bars that can drag
                // or dock. iswmBI implements Show: relpos "above", "right" or "left" map to
                // directions and anything else means below; non-number offsets become 0 and a
                // non-boolean absolutepos becomes false.
                writer.Write("false);iswmRA=false}if(iswmEH.keyCode==39){if(iswmGM==1&&iswmNF==0){iswmEY(iswmBT);iswmRA=false}}else if(iswmEH.keyCode==40)if(iswmGM==0){iswmGJ(iswmBT,true);iswmRA=false}else if(iswmNF>0){iswmIF(iswmBT,true);iswmRA=false}}}!iswmRA&&iswmRX(iswmEH)}function iswmKG(iswmBT){var iswmTJ=iswmZU(iswmBT);iswmTJ.iswmXB.length>0&&iswmJV(iswmBT)}function iswmBI(iswmBT,iswmWE,iswmVE,iswmEM,iswmOI,iswmEO,iswmTW,iswmIZ){iswmKC(iswmBT);iswmXV(iswmBT,1);var iswmML=iswmHM;if(typeof iswmEM==\"string\")switch(iswmEM){case\"above\":iswmML=iswmOX;break;case\"right\":iswmML=iswmFK;break;case\"left\":iswmML=iswmAS}var iswmGB=0;if(typeof iswmOI==\"number\")iswmGB=iswmOI;");
                // iswmBI selects the group and opens at stack index 0 without the show delay when
                // asked or when there is no effect, then clears the immediate flag. iswmAV, behind
                // the Show wrapper, then releases the bar button so a scripted show does not leave
                // it pressed. iswmID converts viewport coordinates to page ones by adding the
                // scroll offsets and shows below that absolute point.
                writer.Write("var iswmPN=0;if(typeof iswmEO==\"number\")iswmPN=iswmEO;var iswmSA=false;if(typeof iswmTW==\"boolean\")iswmSA=iswmTW;iswmAM(iswmBT,iswmWE);var iswmTJ=iswmZU(iswmBT);if(iswmIZ||iswmTJ.iswmFF==iswmCO)iswmTJ.iswmUR=true;iswmTT(iswmBT,0,iswmWE,iswmVE,null,iswmML,iswmGB,iswmPN,iswmSA);iswmTJ.iswmUR=false}function iswmAV(iswmBT,iswmWE,iswmVE,iswmEM,iswmOI,iswmEO,iswmTW){iswmBI(iswmBT,iswmWE,iswmVE,iswmEM,iswmOI,iswmEO,iswmTW,false);iswmAT(iswmBT,iswmWE)}function iswmID(iswmBT,iswmWE,iswmTP,iswmKE){var iswmOJ=window.pageXOffset||document.documentElement.scrollLeft||document.body.scrollLeft,iswmIM=window.pageYOffset||document.documentElement.");
                // iswmGS (Hide) cancels a pending show and schedules the level-0 close, while
                // iswmJV (HideNow) closes everything at once without animation. iswmTM (Refresh)
                // redocks every bottom-docked bar on the page, since their top depends on the
                // viewport height, and resizes a vertical bar. iswmAC (MenuBarInit) runs once per
                // menu.
                writer.Write("scrollTop||document.body.scrollTop,iswmOI=iswmOJ+iswmTP,iswmEO=iswmIM+iswmKE;iswmAV(iswmBT,iswmWE,null,\"below\",iswmOI,iswmEO,true)}function iswmGS(iswmBT){iswmYO(iswmBT);iswmLW(iswmBT,0)}function iswmJV(iswmBT){iswmZR(iswmBT,0,true,false)}function iswmTM(iswmBT){iswmXP();var iswmTJ=iswmZU(iswmBT);iswmTJ.iswmEK==iswmJF&&iswmTV(iswmBT)}function iswmAC(iswmBT,iswmYY){var iswmTJ=iswmZU(iswmBT);if(!iswmTJ.iswmEW){if(iswmTJ.iswmEK!=iswmAF){var iswmLX=null;if(iswmYY!=null&&iswmYY.length==1)iswmLX=iswmYY[0];var iswmKF=iswmGD(iswmBT,iswmCM);if(iswmTJ.iswmEK==iswmEJ){if(iswmTJ.iswmDI||iswmTJ.iswmIG){if(iswmTJ.iswmIG){var iswmKY=iswmKF.");
                // For a horizontal bar that can drag or dock, the dock state comes from the single
                // argument object's DockLocation ("undocked", "top" or "bottom") or from iswmAE; a
                // bar that cannot be dragged is docked at the top instead of being left undocked.
                // An undocked bar takes MenuBarLeft and MenuBarTop from the argument or from
                // iswmEG and iswmJN.
                writer.Write("offsetHeight,iswmPP=iswmGD(iswmBT,iswmSZ);iswmPP.style.height=iswmSO(iswmKY)}var iswmQO=iswmTJ.iswmAE;if(iswmLX!=null&&typeof iswmLX.DockLocation==\"string\")switch(iswmLX.DockLocation){case\"undocked\":iswmQO=iswmVL;break;case\"top\":iswmQO=iswmWR;break;case\"bottom\":iswmQO=iswmZQ}if(!iswmTJ.iswmDI&&iswmQO==iswmVL)iswmQO=iswmWR;if(iswmQO!=iswmVL)iswmTS(iswmBT,iswmQO);else{var iswmEG=iswmTJ.iswmEG;if(iswmLX!=null&&typeof iswmLX.MenuBarLeft==\"number\")iswmEG=iswmLX.MenuBarLeft;iswmKF.style.left=iswmSO(iswmEG);var iswmJN=iswmTJ.iswmJN;if(iswmLX!=null&&typeof iswmLX.MenuBarTop==\"number\")iswmJN=iswmLX.MenuBarTop;iswmKF.");
                // In toggle style the group named by the argument's GroupSelected, or by the
                // GroupSelected setting, is pressed by replaying its mousedown and click. The bar
                // becomes visible only here. iswmFI (ButtonEnable) and iswmZN (ItemEnable) switch
                // the enabled and disabled classes and, where the markup carries data-iswmme and
                // data-iswmtx, the matching icon.
                writer.Write("style.top=iswmSO(iswmJN)}}}else iswmTJ.iswmEK==iswmJF&&iswmTV(iswmBT);if(iswmTJ.iswmJJ==iswmSS){var iswmGT=iswmTJ.iswmGT;if(iswmLX!=null&&typeof iswmLX.GroupSelected==\"string\")iswmGT=iswmLX.GroupSelected;if(iswmGT!=null&&iswmGT!=\"\"){var iswmNE=iswmKW(iswmBT,iswmKI,iswmGT);iswmNE.onmousedown();if(iswmNE.click)iswmNE.click();else iswmNE.onclick&&iswmNE.onclick()}}iswmKF.style.visibility=\"visible\"}iswmTJ.iswmEW=true}}function iswmFI(iswmBT,iswmWE,iswmQI){var iswmNE=iswmKW(iswmBT,iswmKI,iswmWE);if(iswmNE!=null){var iswmZB;if(iswmQI)iswmZB=iswmGE(iswmBT,iswmDK);else iswmZB=iswmGE(iswmBT,iswmTD);var iswmKZ=null,iswmKX=iswmZT(iswmBT,iswmNE);");
                writer.Write("if(iswmKX!=null)if(iswmQI)iswmKZ=iswmKX.getAttribute(\"data-iswmme\");else iswmKZ=iswmKX.getAttribute(\"data-iswmtx\");iswmNE.firstChild.className=iswmZB;if(iswmKZ!=null)iswmKX.style.backgroundImage=iswmEN(iswmBT,iswmKZ)}}function iswmZN(iswmBT,iswmDF,iswmQI){var iswmUK=iswmKW(iswmBT,iswmXM,iswmDF);if(iswmUK!=null){var iswmZB;if(iswmQI)iswmZB=iswmGE(iswmBT,iswmOM);else iswmZB=iswmGE(iswmBT,iswmBD);var iswmKZ=null,iswmJM=iswmXW(iswmBT,iswmUK);if(iswmJM!=null)if(iswmQI)iswmKZ=iswmJM.getAttribute(\"data-iswmme\");else iswmKZ=iswmJM.getAttribute(\"data-iswmtx\");iswmUK.firstChild.className=iswmZB;if(iswmKZ!=null)iswmJM.style.backgroundImage=iswmEN(iswmBT,iswmKZ)}}function iswmCW(){if(iswmKS==null){iswmKS={};iswmKS.");
                // iswmKS is created on first use and holds two stacks of docked menu prefixes with
                // their summed heights; iswmCU and iswmQV return the top and bottom totals and
                // iswmPC adds a bar. iswmSV removes a bar by emptying the stack that holds it and
                // redocking every other member, which rebuilds the total without it.
                writer.Write("iswmWQ=[];iswmKS.iswmKA=0;iswmKS.iswmFH=[];iswmKS.iswmYC=0}}function iswmCU(){iswmCW();return iswmKS.iswmKA}function iswmQV(){iswmCW();return iswmKS.iswmYC}function iswmPC(iswmBT,iswmQO,iswmOU){iswmCW();if(iswmQO==iswmWR){iswmKS.iswmWQ.push(iswmBT);iswmKS.iswmKA+=iswmOU}else if(iswmQO==iswmZQ){iswmKS.iswmFH.push(iswmBT);iswmKS.iswmYC+=iswmOU}}function iswmSV(iswmBT){iswmCW();for(var iswmVW=null,iswmAZ=0,iswmZZ=iswmKS.iswmWQ.length,iswmAZ=0;iswmAZ<iswmZZ;iswmAZ++)if(iswmKS.iswmWQ[iswmAZ]==iswmBT){iswmVW=iswmKS.iswmWQ;iswmKS.iswmWQ=[];iswmKS.iswmKA=0;break}if(iswmVW!=null)for(iswmAZ=0;iswmAZ<iswmZZ;");
                // iswmXP redocks all bottom bars. The window and document handlers loop over
                // iswmXK: load runs init only for menus with InsertHandlers (iswmPR), resize runs
                // Refresh for the same menus, scroll closes popups of bars that drag or dock, and
                // keydown reaches only menus whose accessor key code is above 0.
                writer.Write("iswmAZ++)iswmVW[iswmAZ]!=iswmBT&&iswmTS(iswmVW[iswmAZ],iswmWR);iswmVW=null;iswmZZ=iswmKS.iswmFH.length;for(iswmAZ=0;iswmAZ<iswmZZ;iswmAZ++)if(iswmKS.iswmFH[iswmAZ]==iswmBT){iswmVW=iswmKS.iswmFH;iswmKS.iswmFH=[];iswmKS.iswmYC=0;break}if(iswmVW!=null)for(iswmAZ=0;iswmAZ<iswmZZ;iswmAZ++)iswmVW[iswmAZ]!=iswmBT&&iswmTS(iswmVW[iswmAZ],iswmZQ)}function iswmXP(){iswmCW();var iswmVW=iswmKS.iswmFH;if(iswmVW!=null){iswmKS.iswmFH=[];iswmKS.iswmYC=0;for(var iswmZZ=iswmVW.length,iswmAZ=0;iswmAZ<iswmZZ;iswmAZ++)iswmTS(iswmVW[iswmAZ],iswmZQ)}}function iswmFJ(){for(var iswmZZ=iswmXK.length,iswmAZ=0;iswmAZ<iswmZZ;iswmAZ++){var iswmBT=iswmXK[iswmAZ],");
                // iswmUN is tested once, when this statement runs, and gates only the load and
                // resize handlers; scroll and keydown are attached in either case. attachEvent
                // covers browsers without addEventListener.
                writer.Write("iswmTJ=iswmZU(iswmBT);iswmTJ.iswmPR&&iswmAC(iswmBT,null)}}function iswmOL(){for(var iswmZZ=iswmXK.length,iswmAZ=0;iswmAZ<iswmZZ;iswmAZ++){var iswmBT=iswmXK[iswmAZ],iswmTJ=iswmZU(iswmBT);iswmTJ.iswmPR&&iswmTM(iswmBT)}}function iswmBP(){for(var iswmZZ=iswmXK.length,iswmAZ=0;iswmAZ<iswmZZ;iswmAZ++){var iswmBT=iswmXK[iswmAZ],iswmTJ=iswmZU(iswmBT);(iswmTJ.iswmDI||iswmTJ.iswmIG)&&iswmKG(iswmBT)}}function iswmGV(iswmEH){for(var iswmZZ=iswmXK.length,iswmAZ=0;iswmAZ<iswmZZ;iswmAZ++){var iswmBT=iswmXK[iswmAZ],iswmTJ=iswmZU(iswmBT);iswmTJ.iswmXT>0&&iswmQX(iswmBT,iswmEH)}}if(window.addEventListener){if(iswmUN){window.addEventListener(\"load\",iswmFJ,false);window.addEventListener(\"resize\",");
                writer.Write("iswmOL,false)}window.addEventListener(\"scroll\",iswmBP,false)}else if(window.attachEvent){if(iswmUN){window.attachEvent(\"onload\",iswmFJ);window.attachEvent(\"onresize\",iswmOL)}window.attachEvent(\"onscroll\",iswmBP)}if(document.addEventListener)document.addEventListener(\"keydown\",iswmGV,false);else document.attachEvent&&document.attachEvent(\"onkeydown\",iswmGV)");
                writer.Write("\r\n"); if (!menu.IsUserDataKeyMatched() && !menu.IsDesignerStudio()) { writer.Write("// End WebMenu\r\n"); }
            }
        }

        /// <summary>
        /// Writes the popup markup for one group, then recurses into the subgroups of its items.
        /// groupIndex is a counter shared by the whole recursion: each item with a subgroup stamps
        /// the current value on that subgroup as its client id, writes the same number into its
        /// mouseover call, then advances it; the subgroup's popup is written later by the recursive
        /// call under that id. level is the popup depth passed to the script, 1 for top-level
        /// groups. Nothing is written for BasicHTML or for a group without a client id.
        /// </summary>
        private static void GenerateGroup(WebMenu menu, Group group, GenerateConstants generate, ScriptBuilder writer, ref int groupIndex, ref int level)
        {
            if (generate == GenerateConstants.BasicHTML)
            {
                return;
            }
            // The id comes from SetTemplateGroupId: GenerateMenu sets it for top-level groups and
            // the item loop below sets it for nested ones; a null id skips this group and all its
            // subgroups.
            string groupId = group.GetTemplateGroupId();
            if (groupId == null)
            {
                return;
            }

            string localImagePath = menu.LocalImagePath;
            int maxTextLength = menu.MaxTextLength;
            PopupModeConstants popupMode = menu.PopupMode;
            bool scrollEnabled = menu.ScrollEnabled;
            string menuSelectedHighlightColor = menu.SelectedHighlightColor;
            string menuSelectedShadowColor = menu.SelectedShadowColor;
            string serverImagePath = menu.ServerImagePath;
            string imagePath = null;

            if (menu.IsDesignerHost() && !menu.IsDesignerStudio())
            {
                if (!Util.IsNullOrEmpty(localImagePath))
                {
                    imagePath = localImagePath;
                }
            }
            else if (!Util.IsNullOrEmpty(serverImagePath))
            {
                imagePath = serverImagePath;
            }

            string groupBackgroundColor = group.BackgroundColor;
            string groupBackgroundImage = group.BackgroundImage;
            string htmlAboveItems = group.HtmlAboveItems;
            string htmlBelowItems = group.HtmlBelowItems;
            string groupInnerHighlightColor = group.InnerHighlightColor;
            string groupInnerShadowColor = group.InnerShadowColor;
            string groupOuterHighlightColor = group.OuterHighlightColor;
            string groupOuterShadowColor = group.OuterShadowColor;
            string groupSelectedBackgroundImage = group.SelectedBackgroundImage;
            string groupSelectedColor = group.SelectedColor;
            string groupSelectedHighlightColor = group.SelectedHighlightColor;
            string groupSelectedShadowColor = group.SelectedShadowColor;

            // Each has- flag is false only for the literal "inherited" in any letter case, which
            // means the value falls back to the parent; an empty value counts as set. Example:
            // "Inherited" gives false, while "" and "#ff0000" give true. Item flags below follow
            // the same rule, and item values win over group values.
            bool hasBackgroundColor = false;
            if (Util.IsNullOrEmpty(groupBackgroundColor) || groupBackgroundColor.ToLower() != "inherited")
            {
                hasBackgroundColor = true;
            }
            bool hasBackgroundImage = false;
            if (Util.IsNullOrEmpty(groupBackgroundImage) || groupBackgroundImage.ToLower() != "inherited")
            {
                hasBackgroundImage = true;
            }
            bool hasOuterHighlight = false;
            if (Util.IsNullOrEmpty(groupOuterHighlightColor) || groupOuterHighlightColor.ToLower() != "inherited")
            {
                hasOuterHighlight = true;
            }
            bool hasOuterShadow = false;
            if (Util.IsNullOrEmpty(groupOuterShadowColor) || groupOuterShadowColor.ToLower() != "inherited")
            {
                hasOuterShadow = true;
            }
            bool hasInnerHighlight = false;
            if (Util.IsNullOrEmpty(groupInnerHighlightColor) || groupInnerHighlightColor.ToLower() != "inherited")
            {
                hasInnerHighlight = true;
            }
            bool hasInnerShadow = false;
            if (Util.IsNullOrEmpty(groupInnerShadowColor) || groupInnerShadowColor.ToLower() != "inherited")
            {
                hasInnerShadow = true;
            }
            bool hasSelectedColor = false;
            if (Util.IsNullOrEmpty(groupSelectedColor) || groupSelectedColor.ToLower() != "inherited")
            {
                hasSelectedColor = true;
            }
            bool hasSelectedBackgroundImage = false;
            if (Util.IsNullOrEmpty(groupSelectedBackgroundImage) || groupSelectedBackgroundImage.ToLower() != "inherited")
            {
                hasSelectedBackgroundImage = true;
            }
            bool hasSelectedHighlight = false;
            if (Util.IsNullOrEmpty(groupSelectedHighlightColor) || groupSelectedHighlightColor.ToLower() != "inherited")
            {
                hasSelectedHighlight = true;
            }
            bool hasSelectedShadow = false;
            if (Util.IsNullOrEmpty(groupSelectedShadowColor) || groupSelectedShadowColor.ToLower() != "inherited")
            {
                hasSelectedShadow = true;
            }

            // Begin Items
            Items items = group.Items;
            int itemCount = items.Count;
            // Only ModernDHTML writes popup markup; the subgroup loop at the end of the method
            // runs after this block either way. Each popup is complete before its subgroups are
            // written, so all popups end up as siblings rather than nested inside their parent
            // items.
            if (generate == GenerateConstants.ModernDHTML)
            {
                // Popup
                writer.Write("<div class=\"");
                writer.WritePrefixed("Popup\" id=\"");
                // The script finds popups as prefix + "NR" + group id (iswmNP, iswmWS, iswmAX), so
                // this id must use the same group id string that item mouseovers and scrollers
                // pass.
                writer.WritePrefixed("NR"); writer.Write(groupId); writer.Write("\">");
                // OuterBorder
                writer.Write("<div class=\"");
                writer.WritePrefixed("OuterBorder");
                // The style attribute is opened only when the group overrides a ring color:
                // closing the class quote and writing style=" lets the one closing quote below end
                // whichever attribute is open. Top and left take the highlight, right and bottom
                // the shadow.
                if (hasOuterHighlight | hasOuterShadow)
                {
                    writer.Write("\" style=\"");
                    if (hasOuterHighlight) { writer.Write("border-top-color:"); writer.WriteColor(groupOuterHighlightColor); writer.Write(";"); }
                    if (hasOuterShadow) { writer.Write("border-right-color:"); writer.WriteColor(groupOuterShadowColor); writer.Write(";border-bottom-color:"); writer.WriteColor(groupOuterShadowColor); writer.Write(";"); }
                    if (hasOuterHighlight) { writer.Write("border-left-color:"); writer.WriteColor(groupOuterHighlightColor); writer.Write(";"); }
                }
                writer.Write("\">");
                // InnerBorder
                writer.Write("<div class=\"");
                writer.WritePrefixed("InnerBorder");
                if (hasInnerHighlight | hasInnerShadow)
                {
                    writer.Write("\" style=\"");
                    if (hasInnerHighlight) { writer.Write("border-top-color:"); writer.WriteColor(groupInnerHighlightColor); writer.Write(";"); }
                    if (hasInnerShadow) { writer.Write("border-right-color:"); writer.WriteColor(groupInnerShadowColor); writer.Write(";border-bottom-color:"); writer.WriteColor(groupInnerShadowColor); writer.Write(";"); }
                    if (hasInnerHighlight) { writer.Write("border-left-color:"); writer.WriteColor(groupInnerHighlightColor); writer.Write(";"); }
                }
                writer.Write("\">");
                // HTMLAbove
                if (!Util.IsNullOrEmpty(htmlAboveItems))
                {
                    // Hovering the free HTML above the items calls iswmFX, which cancels a pending
                    // close and unhighlights items at this level; leaving it calls iswmIW, which
                    // schedules the usual close from level 0.
                    writer.Write("<div class=\"");
                    writer.WritePrefixed("HtmlAbove\" onmouseover=\"iswmFX(");
                    writer.WritePrefixed("NX,");
                    writer.WriteInt(level); writer.Write(");\" onmouseout=\"iswmIW(");
                    writer.WritePrefixed("NX);\">");
                    writer.Write(htmlAboveItems); writer.Write("</div>");
                }
                // Items
                for (int itemIndex = 0; itemIndex < itemCount; itemIndex++)
                {
                    // Item
                    Item item = items[itemIndex];

                    string itemBackgroundColor = item.BackgroundColor;
                    string itemBackgroundImage = item.BackgroundImage;
                    string caption = item.Caption;
                    string cssClass = item.CssClass;
                    string disabledIconImage = item.DisabledIconImage;
                    bool enabled = item.Enabled;
                    int iconHeight = item.IconHeight;
                    string iconImage = item.IconImage;
                    int iconPaddingRight = item.IconPaddingRight;
                    int iconWidth = item.IconWidth;
                    string itemId = item.ID;
                    string itemSelectedBackgroundImage = item.SelectedBackgroundImage;
                    string itemSelectedColor = item.SelectedColor;
                    string itemSelectedHighlightColor = item.SelectedHighlightColor;
                    string selectedIconImage = item.SelectedIconImage;
                    string itemSelectedShadowColor = item.SelectedShadowColor;
                    StyleConstants style = item.Style;
                    string url;
                    // In a designer host item URLs become "#" and click scripts are dropped, so an
                    // item click there navigates only to "#" and runs no page code.
                    if (!menu.IsDesignerHost())
                    {
                        url = item.URL;
                    }
                    else
                    {
                        url = "#";
                    }
                    string onClick;
                    if (!menu.IsDesignerHost())
                    {
                        onClick = item.GetClickScript();
                    }
                    else
                    {
                        onClick = "";
                    }
                    string onMouseOut;
                    string onMouseOver;
                    // Mouse hook text is dropped only in a designer host outside IsDesignerStudio,
                    // so item hover hooks still run under IsDesignerStudio.
                    if (menu.IsDesignerHost() && !menu.IsDesignerStudio())
                    {
                        onMouseOut = "";
                        onMouseOver = "";
                    }
                    else
                    {
                        onMouseOut = item.OnMouseOut;
                        onMouseOver = item.OnMouseOver;
                    }
                    bool itemHasBackgroundColor = false;
                    if (Util.IsNullOrEmpty(itemBackgroundColor) || itemBackgroundColor.ToLower() != "inherited")
                    {
                        itemHasBackgroundColor = true;
                    }
                    bool itemHasBackgroundImage = false;
                    if (Util.IsNullOrEmpty(itemBackgroundImage) || itemBackgroundImage.ToLower() != "inherited")
                    {
                        itemHasBackgroundImage = true;
                    }
                    bool itemHasSelectedColor = false;
                    if (Util.IsNullOrEmpty(itemSelectedColor) || itemSelectedColor.ToLower() != "inherited")
                    {
                        itemHasSelectedColor = true;
                    }
                    bool itemHasSelectedBackgroundImage = false;
                    if (Util.IsNullOrEmpty(itemSelectedBackgroundImage) || itemSelectedBackgroundImage.ToLower() != "inherited")
                    {
                        itemHasSelectedBackgroundImage = true;
                    }
                    bool itemHasSelectedHighlight = false;
                    if (Util.IsNullOrEmpty(itemSelectedHighlightColor) || itemSelectedHighlightColor.ToLower() != "inherited")
                    {
                        itemHasSelectedHighlight = true;
                    }
                    bool itemHasSelectedShadow = false;
                    if (Util.IsNullOrEmpty(itemSelectedShadowColor) || itemSelectedShadowColor.ToLower() != "inherited")
                    {
                        itemHasSelectedShadow = true;
                    }
                    string icon = null;
                    // A disabled item shows its disabled icon when one is set and its normal icon
                    // otherwise; an enabled item always shows the normal icon.
                    if (!enabled && !Util.IsNullOrEmpty(disabledIconImage))
                    {
                        icon = disabledIconImage;
                    }
                    else
                    {
                        icon = iconImage;
                    }
                    if (style == StyleConstants.Normal)
                    {
                        Group subGroup = item.Group;
                        // The subgroup's numeric id is stamped before anything is written, so the
                        // number in this item's mouseover and the id of the popup the recursive
                        // call writes later are the same value. Example: with groupIndex at 3,
                        // this subgroup becomes "3", the mouseover passes 3, and the counter moves
                        // to 4 after the item.
                        if (subGroup != null)
                        {
                            subGroup.SetTemplateGroupId(groupIndex.ToString());
                        }
                        // Item
                        writer.Write("<div class=\"");
                        writer.WritePrefixed("ItemBorder\" id=\"");
                        // Item ids are prefix + "YT" + the item ID, or group id + "_" + index when
                        // no ID is set; for example the third item of group "3" without an ID gets
                        // "YT3_2" after the prefix. iswmFA strips and iswmTL and iswmZN rebuild
                        // exactly this form, and lookups go through getElementById, so item ids
                        // must be unique within the page.
                        writer.WritePrefixed("YT");
                        if (!Util.IsNullOrEmpty(itemId))
                        {
                            writer.Write(itemId);
                        }
                        else
                        {
                            writer.Write(groupId);
                            writer.Write("_");
                            writer.WriteInt(itemIndex);
                        }
                        // The mouseover arguments are, in order: the prefix variable, the element,
                        // the level, the subgroup number or 0, then selected color, selected
                        // background image and selected icon, each a quoted string or 0 meaning
                        // the menu default, since iswmOR tests for a string. User OnMouseOver text
                        // is appended after the call.
                        writer.Write("\" onmouseover=\"iswmFA(");
                        writer.WritePrefixed("NX,this,");
                        writer.WriteInt(level);
                        // The number names the popup to open; whether one opens at all is decided
                        // by the script finding a PopupIcon element in the item, which this method
                        // writes in the same subGroup case.
                        writer.Write(","); if (subGroup != null) { writer.WriteInt(groupIndex); } else { writer.Write("0"); }
                        // An item color beats the group color; with neither set, 0 lets the script
                        // fall back to the menu's SelectedColor setting.
                        if (hasSelectedColor | itemHasSelectedColor)
                        {
                            writer.Write(",'");
                            if (itemHasSelectedColor)
                            {
                                writer.Write(itemSelectedColor);
                            }
                            else
                            {
                                writer.Write(groupSelectedColor);
                            }
                            writer.Write("'");
                        }
                        else
                        {
                            writer.Write(",0");
                        }
                        // Item and group selected images are both written as image path + name,
                        // ready to be wrapped in url('') by iswmEN.
                        if (hasSelectedBackgroundImage | itemHasSelectedBackgroundImage)
                        {
                            writer.Write(",'");
                            if (itemHasSelectedBackgroundImage)
                            {
                                writer.Write(imagePath);
                                writer.Write(itemSelectedBackgroundImage);
                            }
                            else
                            {
                                writer.Write(imagePath);
                                writer.Write(groupSelectedBackgroundImage);
                            }
                            writer.Write("'");
                        }
                        else
                        {
                            writer.Write(",0");
                        }
                        // A selected icon is passed only when the item shows an icon and has a
                        // selected icon, since iswmOR changes the ItemIcon element's background
                        // and needs that element to exist.
                        if (!Util.IsNullOrEmpty(icon) && !Util.IsNullOrEmpty(selectedIconImage))
                        {
                            writer.Write(",'");
                            writer.Write(imagePath);
                            writer.Write(selectedIconImage);
                            writer.Write("'");
                        }
                        else
                        {
                            writer.Write(",0");
                        }
                        // User hook text follows the generated call in the same attribute, so it
                        // runs after the menu has updated its highlight.
                        writer.Write(")"); if (!Util.IsNullOrEmpty(onMouseOver)) { writer.Write(";"); writer.Write(onMouseOver); }
                        writer.Write(";\" onmouseout=\"iswmWN(");
                        writer.WritePrefixed("NX)"); if (!Util.IsNullOrEmpty(onMouseOut)) { writer.Write(";"); writer.Write(onMouseOut); }
                        writer.Write(";\"");
                        // A click script takes priority over a URL; with neither the item gets no
                        // onclick, so clicking it changes nothing beyond what hovering already
                        // did.
                        if (!Util.IsNullOrEmpty(onClick))
                        {
                            writer.Write(" onclick=\"iswmTL("); writer.WritePrefixed("NX,'");
                            if (!Util.IsNullOrEmpty(itemId))
                            {
                                writer.Write(itemId);
                            }
                            else
                            {
                                writer.Write(groupId);
                                writer.Write("_");
                                writer.WriteInt(itemIndex);
                            }
                            // WriteEscaped is used because the script text sits inside a quoted
                            // JavaScript string within an HTML attribute.
                            writer.Write("','"); writer.WriteEscaped(onClick); writer.Write("');\"");
                        }
                        else if (!Util.IsNullOrEmpty(url))
                        {
                            writer.Write(" onclick=\"iswmGX(");
                            writer.WritePrefixed("NX,'");
                            if (!Util.IsNullOrEmpty(itemId))
                            {
                                writer.Write(itemId);
                            }
                            else
                            {
                                writer.Write(groupId);
                                writer.Write("_");
                                writer.WriteInt(itemIndex);
                            }
                            // The URL also sits inside a quoted JavaScript string within an HTML attribute, and a double
                            // quote is written as an entity so that it does not end the attribute.
                            writer.Write("','"); writer.WriteEscaped(url.Replace("\"", "&quot;")); writer.Write("');\"");
                        }
                        // Background and selection border overrides share one inline style. The
                        // border-color shorthand lists top, right, bottom, left, so highlight,
                        // shadow, shadow, highlight gives for example "border-color:#ffffff
                        // #808080 #808080 #ffffff"; these colors show only when the script widens
                        // the item border on hover, which depends on the menu-level selected
                        // colors.
                        if (hasBackgroundColor | itemHasBackgroundColor | hasBackgroundImage | itemHasBackgroundImage | hasSelectedHighlight | itemHasSelectedHighlight)
                        {
                            writer.Write(" style=\"");
                            if (hasBackgroundColor | itemHasBackgroundColor)
                            {
                                writer.Write("background-color:"); if (itemHasBackgroundColor) { writer.WriteColor(itemBackgroundColor); } else { writer.WriteColor(groupBackgroundColor); }
                                writer.Write(";");
                            }
                            if (hasBackgroundImage | itemHasBackgroundImage)
                            {
                                writer.Write("background-image:");
                                if (itemHasBackgroundImage)
                                {
                                    writer.WriteImageUrl(imagePath, itemBackgroundImage);
                                }
                                else
                                {
                                    writer.WriteImageUrl(imagePath, groupBackgroundImage);
                                }
                                writer.Write(";");
                            }
                            if (hasSelectedHighlight | itemHasSelectedHighlight)
                            {
                                writer.Write("border-color:"); if (itemHasSelectedHighlight) { writer.WriteColor(itemSelectedHighlightColor); }
                                else if (hasSelectedHighlight) { writer.WriteColor(groupSelectedHighlightColor); } else { writer.WriteColor(menuSelectedHighlightColor); }
                                writer.Write(" ");
                                if (itemHasSelectedShadow) { writer.WriteColor(itemSelectedShadowColor); writer.Write(" "); writer.WriteColor(itemSelectedShadowColor); writer.Write(" "); }
                                else if (hasSelectedShadow) { writer.WriteColor(groupSelectedShadowColor); writer.Write(" "); writer.WriteColor(groupSelectedShadowColor); writer.Write(" "); } else { writer.WriteColor(menuSelectedShadowColor); writer.Write(" "); writer.WriteColor(menuSelectedShadowColor); writer.Write(" "); }
                                if (itemHasSelectedHighlight) { writer.WriteColor(itemSelectedHighlightColor); }
                                else if (hasSelectedHighlight) { writer.WriteColor(groupSelectedHighlightColor); } else { writer.WriteColor(menuSelectedHighlightColor); }
                                writer.Write(";");
                            }
                            writer.Write("\"");
                        }
                        writer.Write("><div class=\"");
                        // The class decides hover behavior: iswmBC accepts only EnabledItem, and
                        // iswmZN (ItemEnable) later switches between the two classes.
                        if (enabled) { writer.WritePrefixed("EnabledItem"); } else { writer.WritePrefixed("DisabledItem"); }
                        writer.Write("\">");
                        if (!Util.IsNullOrEmpty(icon))
                        {
                            writer.Write("<div class=\"");
                            writer.WritePrefixed("ItemIcon\"");
                            // Both data attributes are written only when the item has both a
                            // normal and a disabled icon, so ItemEnable can swap icons only for
                            // such items; other items keep their current icon.
                            if (!Util.IsNullOrEmpty(iconImage) && !Util.IsNullOrEmpty(disabledIconImage))
                            {
                                writer.Write(" data-iswmme=\"");
                                writer.Write(imagePath); writer.Write(iconImage);
                                writer.Write("\" data-iswmtx=\"");
                                writer.Write(imagePath); writer.Write(disabledIconImage); writer.Write("\"");
                            }
                            writer.Write(" style=\"background-image:");
                            writer.WriteImageUrl(imagePath, icon);
                            writer.Write(";");
                            // Icon height, width and padding of 0 or less are left out, leaving
                            // the CSS defaults in effect.
                            if (iconHeight > 0)
                            {
                                writer.Write("height:");
                                writer.WriteInt(iconHeight); writer.Write("px;");
                            }
                            if (iconPaddingRight > 0)
                            {
                                writer.Write("margin-right:");
                                writer.WriteInt(iconPaddingRight); writer.Write("px;");
                            }
                            if (iconWidth > 0)
                            {
                                writer.Write("width:");
                                writer.WriteInt(iconWidth); writer.Write("px;");
                            }
                            writer.Write("\"></div>");
                        }
                        if (!Util.IsNullOrEmpty(cssClass))
                        {
                            writer.Write("<span class=\"");
                            writer.Write(cssClass); writer.Write("\">");
                        }
                        // MaxTextLength 0 means no limit; longer captions are cut and get "...".
                        // Example: "Preferences" with a limit of 5 becomes "Prefe...".
                        if (caption != null && maxTextLength != 0 && caption.Length > maxTextLength)
                        {
                            writer.Write(caption.Substring(0, maxTextLength));
                            writer.Write("...");
                        }
                        else
                        {
                            writer.Write(caption);
                        }
                        if (!Util.IsNullOrEmpty(cssClass))
                        {
                            writer.Write("</span>");
                        }
                        writer.Write("</div>");
                        // The PopupIcon must be the second child of ItemBorder, directly after the
                        // text box: iswmDW takes firstChild.nextSibling to find it, and iswmGO
                        // uses the same sibling test when setting minimum widths.
                        if (subGroup != null)
                        {
                            // PopupIcon
                            writer.Write("<div class=\"");
                            writer.WritePrefixed("PopupIcon\"></div>");
                        }
                        // Advancing after the item keeps numbers unique across the whole menu,
                        // because the counter is passed by ref through every recursive call.
                        if (subGroup != null)
                        {
                            groupIndex++;
                        }
                    }
                    else if (style == StyleConstants.Divider)
                    {
                        // Dividers take no click or popup handlers; only their hover handlers
                        // matter to the script.
                        string dividerBackgroundImage = item.DividerBackgroundImage;
                        string dividerColor = item.DividerColor;
                        int dividerHeight = item.DividerHeight;
                        string dividerImage = item.DividerImage;
                        string dividerImageAlignment = item.DividerImageAlignment;
                        writer.Write("<div class=\"");
                        // Divider hover calls iswmQN, which cancels the pending close and
                        // unhighlights items at this level; leaving calls iswmZL, which schedules
                        // the level-0 close.
                        writer.WritePrefixed("Divider\" onmouseover=\"iswmQN(");
                        writer.WritePrefixed("NX,");
                        writer.WriteInt(level); writer.Write(");");
                        writer.Write("\" onmouseout=\"iswmZL(");
                        writer.WritePrefixed("NX);\" style=\"");
                        if (!Util.IsNullOrEmpty(dividerBackgroundImage))
                        {
                            writer.Write("background-image:");
                            writer.WriteImageUrl(imagePath, dividerBackgroundImage);
                            writer.Write(";");
                        }
                        else
                        {
                            writer.Write("background-color:");
                            writer.WriteColor(dividerColor);
                            writer.Write(";");
                        }
                        // Without a divider image the thickness comes from DividerHeight, as
                        // height in vertical popup mode and as width in horizontal mode where the
                        // divider sits inline; with an image, the image's size sets it. A
                        // background image replaces the divider color.
                        if (Util.IsNullOrEmpty(dividerImage))
                        {
                            if (popupMode == PopupModeConstants.Horizontal)
                            {
                                writer.Write("width:");
                            }
                            else
                            {
                                writer.Write("height:");
                            }
                            writer.WriteInt(dividerHeight); writer.Write("px;");
                        }
                        // The alignment is lowercased so values such as "Center" become valid CSS;
                        // it positions the divider image inside the divider.
                        if (!Util.IsNullOrEmpty(dividerImageAlignment))
                        {
                            writer.Write("text-align:");
                            dividerImageAlignment = dividerImageAlignment.ToLower(); writer.Write(dividerImageAlignment); writer.Write(";");
                        }
                        writer.Write("\">");
                        if (!Util.IsNullOrEmpty(dividerImage))
                        {
                            writer.Write("<img alt=\"\" src=\"");
                            writer.Write(imagePath); writer.Write(dividerImage); writer.Write("\" />");
                        }
                    }
                    // End Item
                    writer.Write("</div>");
                }
                // HTMLBelow
                if (!Util.IsNullOrEmpty(htmlBelowItems))
                {
                    writer.Write("<div class=\"");
                    writer.WritePrefixed("HtmlBelow\" onmouseover=\"iswmFX(");
                    writer.WritePrefixed("NX,");
                    writer.WriteInt(level); writer.Write(");\" onmouseout=\"iswmIW(");
                    writer.WritePrefixed("NX);\">");
                    writer.Write(htmlBelowItems); writer.Write("</div>");
                }
                // End Popup
                writer.Write("</div></div></div>");
                // Scroller
                if (scrollEnabled)
                {
                    // ScrollUpEnabledImage
                    writer.Write("<div class=\"");
                    // Two scrollers follow the popup when scrolling is on, with ids prefix + "DB"
                    // + id for up and prefix + "KT" + id for down; hovering starts scrolling
                    // through iswmOC or iswmWA at this popup's level, and leaving stops it through
                    // iswmBK.
                    writer.WritePrefixed("Scroller\" id=\"");
                    writer.WritePrefixed("DB"); writer.Write(groupId);
                    writer.Write("\" onmouseover=\"iswmOC(");
                    writer.WritePrefixed("NX,");
                    writer.WriteInt(level); writer.Write(",'");
                    writer.Write(groupId); writer.Write("');\" onmouseout=\"iswmBK(");
                    writer.WritePrefixed("NX,'"); writer.Write(groupId);
                    writer.Write("');\"><div class=\"");
                    writer.WritePrefixed("ScrollUpEnabledImage\"></div></div>");
                    // ScrollDownEnabledImage
                    writer.Write("<div class=\"");
                    writer.WritePrefixed("Scroller\" id=\"");
                    writer.WritePrefixed("KT"); writer.Write(groupId);
                    writer.Write("\" onmouseover=\"iswmWA(");
                    writer.WritePrefixed("NX,");
                    writer.WriteInt(level); writer.Write(",'");
                    writer.Write(groupId); writer.Write("');\" onmouseout=\"iswmBK(");
                    writer.WritePrefixed("NX,'"); writer.Write(groupId);
                    writer.Write("');\"><div class=\"");
                    writer.WritePrefixed("ScrollDownEnabledImage\"></div></div>");
                }
            }
            // Subgroups are rendered only after this group's popup is complete, one level deeper.
            // Example: a top-level group at level 1 whose items open groups "1" and "2": those get
            // level 2, and a group opened from "1" gets number 3 and level 3 and is written before
            // "2", because the recursion is depth first.
            for (int itemIndex = 0; itemIndex < itemCount; itemIndex++)
            {
                Group subGroup = items[itemIndex].Group;
                if (subGroup != null)
                {
                    level++;
                    GenerateGroup(menu, subGroup, generate, writer, ref groupIndex, ref level);
                    level--;
                }
            }
            // End Items
        }

        /// <summary>
        /// Writes the root Reset div containing the bar (HTML tables for BasicHTML, or DockSpace,
        /// MenuBar, handle and button divs for ModernDHTML) and every popup through GenerateGroup,
        /// then, for ModernDHTML, the hidden JSON settings element, and finally a script block with
        /// this menu's prefix variable and wrapper functions. The client ids stored on the groups
        /// by the first loop are read back by the bar and popup code, so that loop must run before
        /// either.
        /// </summary>
        internal static void GenerateMenu(WebMenu menu, GenerateConstants generate, ScriptBuilder writer)
        {
            // The prefix becomes the script variable that every generated handler passes first,
            // tying the markup to this menu's settings cache.
            string prefix = menu.GeneratedPrefix;
            bool isLicensed = menu.IsLicensed();
            int accessorKeyCode = menu.AccessorKeyCode;
            AccessorModifierConstants accessorModifier = menu.AccessorModifier;
            string backgroundColor = menu.BackgroundColor;
            int borderSize = menu.BorderSize;
            string disabledTextColor = menu.DisabledTextColor;
            DocTypeConstants docType = menu.DocType;
            EffectConstants effect = menu.Effect;
            string groupSelected = menu.GroupSelected;
            bool hideOnMouseOut = menu.HideOnMouseOut;
            int hideTimer = menu.HideTimer;
            string localImagePath = menu.LocalImagePath;
            bool insertHandlers = menu.InsertHandlers;
            string onHide = menu.OnHide;
            string onShow = menu.OnShow;
            PopupModeConstants popupMode = menu.PopupMode;
            bool scrollEnabled = menu.ScrollEnabled;
            string selectedBackgroundImage = menu.SelectedBackgroundImage;
            string selectedColor = menu.SelectedColor;
            string selectedHighlightColor = menu.SelectedHighlightColor;
            string selectedShadowColor = menu.SelectedShadowColor;
            string selectedTextColor = menu.SelectedTextColor;
            string serverImagePath = menu.ServerImagePath;
            int showTimer = menu.ShowTimer;
            int zIndex = menu.ZIndex;
            string imagePath = null;

            if (menu.IsDesignerHost() && !menu.IsDesignerStudio())
            {
                if (!Util.IsNullOrEmpty(localImagePath))
                {
                    imagePath = localImagePath;
                }
            }
            else if (!Util.IsNullOrEmpty(serverImagePath))
            {
                imagePath = serverImagePath;
            }

            ButtonFont buttonFont = menu.ButtonFont;
            string buttonColor = buttonFont.Color;
            string buttonFamily = buttonFont.Family;
            // Repeats the one-pixel reduction from GenerateStyleSheet so the iswmII and iswmAU
            // settings equal the padding in the CSS; only left and right are needed here, for
            // iswmTV.
            int buttonPaddingLeft = buttonFont.PaddingLeft;
            if (buttonPaddingLeft > 0)
            {
                buttonPaddingLeft--;
            }

            int buttonPaddingRight = buttonFont.PaddingRight;
            if (buttonPaddingRight > 0)
            {
                buttonPaddingRight--;
            }

            MenuBar menuBar = menu.MenuBar;
            bool dragEnabled = menuBar.AbsoluteDragEnabled;
            bool dockEnabled = menuBar.AbsoluteDockEnabled;
            bool dockPaddingAdjust = menuBar.AbsoluteDockPaddingAdjust;
            AbsoluteDockStateConstants dockState = menuBar.AbsoluteDockState;
            int absoluteLeft = menuBar.AbsoluteLeft;
            int absoluteTop = menuBar.AbsoluteTop;
            string barBackgroundColor = menuBar.BackgroundColor;
            int barBorderSize = menuBar.BorderSize;
            DisplayModeConstants displayMode = menuBar.DisplayMode;
            DisplayStyleConstants displayStyle = menuBar.DisplayStyle;
            string hoverColor = menuBar.HoverColor;
            string hoverHighlightColor = menuBar.HoverHighlightColor;
            string hoverShadowColor = menuBar.HoverShadowColor;
            string hoverTextColor = menuBar.HoverTextColor;
            string barInnerHighlightColor = menuBar.InnerHighlightColor;
            string barInnerShadowColor = menuBar.InnerShadowColor;
            string onDragEnd = menuBar.OnDragEnd;
            string onDock = menuBar.OnDock;
            string onUnDock = menuBar.OnUnDock;
            string barOuterHighlightColor = menuBar.OuterHighlightColor;
            string barOuterShadowColor = menuBar.OuterShadowColor;
            string barSelectedColor = menuBar.SelectedColor;
            string barSelectedHighlightColor = menuBar.SelectedHighlightColor;
            string barSelectedShadowColor = menuBar.SelectedShadowColor;
            string barSelectedTextColor = menuBar.SelectedTextColor;
            bool shiftWhenSelected = menuBar.ShiftWhenSelected;
            bool showOnMouseOver = menuBar.ShowOnMouseOver;
            string itemColor = menu.ItemFont.Color;
            writer.Write("\r\n");
            if (!menu.IsUserDataKeyMatched())
            {
                if (menu.IsDesignerStudio())
                {
                    writer.Write("<!-- "); writer.Write("Norsarex WebMenu Studio - Build "); writer.WriteInt(Util.VersionBuild); writer.Write(" - HTML Structure -->\r\n");
                }
                else
                {
                    writer.Write("<!-- "); writer.Write("Norsarex WebMenu"); writer.Write(" for "); writer.Write(Util.PlatformName); writer.Write(" - Build "); writer.WriteInt(Util.VersionBuild); writer.Write(" - HTML Structure -->\r\n");
                }

                // The license notice sits inside the same gate as the banner, so it is left out
                // whenever the banner is.
                if (!isLicensed)
                {
                    writer.Write("<!-- NOT LICENSED FOR PRODUCTION USE -->\r\n");
                }
            }
            // Bar and popups land inside this root div, which closes after GenerateGroup has run
            // for every group; the settings element and script follow outside it.
            writer.Write("<div class=\""); writer.WritePrefixed("Reset\">");
            Groups groups = menu.Groups;
            int groupCount = groups.Count;
            // Assign client ids to the top level groups
            int groupIndex, level;
            // Top-level groups reuse their own ID as client id, so their buttons get prefix + "XC"
            // + ID and their popups prefix + "NR" + ID. A null ID ends GenerateMenu at this point.
            for (int index = 0; index < groupCount; index++)
            {
                Group group = groups[index];
                string groupId = group.ID;
                if (groupId == null)
                {
                    return;
                }
                group.SetTemplateGroupId(groupId);
            }
            // Basic HTML menu bar
            if (generate == GenerateConstants.BasicHTML)
            {
                if (displayMode == DisplayModeConstants.Horizontal)
                {
                    // In BasicHTML a size-1 border uses the outer colors for its single ring,
                    // since at that size the table writes only the inner ring cells. Example: size
                    // 1 gives a top row of three cells (highlight, highlight, shadow) and a bottom
                    // row of three shadow cells; size 2 adds an outer cell on each side and a full
                    // extra row above and below.
                    if (barBorderSize == 1)
                    {
                        barInnerShadowColor = barOuterShadowColor;
                        barInnerHighlightColor = barOuterHighlightColor;
                    }
                    writer.Write("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">");
                    // Top Border
                    if (barBorderSize > 0)
                    {
                        writer.Write("<tr>");
                        if (barBorderSize == 2)
                        {
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterHighlightColor); writer.Write("\" width=\"1\"></td>");
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterHighlightColor); writer.Write("\" colspan=\"3\" width=\"100%\"></td>");
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterShadowColor); writer.Write("\" width=\"1\"></td>");
                            writer.Write("</tr>");
                            writer.Write("<tr><td bgcolor=\""); writer.WriteColor(barOuterHighlightColor); writer.Write("\" width=\"1\"></td>");
                        }
                        if (barBorderSize >= 1)
                        {
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barInnerHighlightColor); writer.Write("\" width=\"1\"></td>");
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barInnerHighlightColor); writer.Write("\" width=\"100%\"></td>");
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barInnerShadowColor); writer.Write("\" width=\"1\"></td>");
                        }
                        if (barBorderSize == 2)
                        {
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterShadowColor); writer.Write("\" width=\"1\"></td>");
                        }
                        writer.Write("</tr>");
                    }
                    // Main
                    writer.Write("<tr>");
                    if (barBorderSize == 2)
                    {
                        writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterHighlightColor); writer.Write("\" width=\"1\"></td>");
                    }
                    if (barBorderSize >= 1)
                    {
                        writer.Write("<td bgcolor=\""); writer.WriteColor(barInnerHighlightColor); writer.Write("\" width=\"1\"></td>");
                    }
                    writer.Write("<td bgcolor=\""); writer.WriteColor(barBackgroundColor); writer.Write("\" width=\"100%\">");
                    writer.Write("<table cellpadding=\"0\" cellspacing=\"0\" border=\"0\"><tr>");
                    // Each visible group becomes a link cell: enabled groups link to DownLevelURL
                    // and disabled ones to "#", colored with the button or disabled text color. No
                    // popup markup is written for BasicHTML.
                    for (int index = 0; index < groupCount; index++)
                    {
                        Group group = groups[index];
                        string caption = group.Caption;
                        string disabledIconImage = group.DisabledIconImage;
                        string downLevelUrl = group.DownLevelURL;
                        bool enabled = group.Enabled;
                        int iconHeight = group.IconHeight;
                        string iconImage = group.IconImage;
                        int iconPaddingRight = group.IconPaddingRight;
                        int iconWidth = group.IconWidth;
                        bool showMenuBarItem = group.ShowMenuBarItem;
                        if (group.GetTemplateGroupId() == null)
                        {
                            return;
                        }
                        string icon = null;
                        if (!enabled && !Util.IsNullOrEmpty(disabledIconImage))
                        {
                            icon = disabledIconImage;
                        }
                        else
                        {
                            icon = iconImage;
                        }
                        if (showMenuBarItem)
                        {
                            writer.Write("<td>");
                            writer.Write("&nbsp;&nbsp;"); writer.Write("<a href=\"");
                            if (enabled)
                            {
                                writer.Write(downLevelUrl);
                            }
                            else
                            {
                                writer.Write("#");
                            }
                            writer.Write("\">");
                            writer.Write("<font color=\""); if (enabled) { writer.WriteColor(buttonColor); } else { writer.WriteColor(disabledTextColor); }
                            writer.Write("\" face=\""); writer.Write(buttonFamily); writer.Write("\">");
                            if (!Util.IsNullOrEmpty(icon))
                            {
                                writer.Write("<span");
                                if (iconPaddingRight > 0) { writer.Write(" style=\"margin-right:"); writer.WriteInt(iconPaddingRight); writer.Write("px\""); }
                                writer.Write(">");
                                writer.Write("<img src=\""); writer.Write(imagePath); writer.Write(icon);
                                writer.Write("\" alt=\"\" border=\"0\"");
                                if (iconHeight > 0) { writer.Write(" height=\""); writer.WriteInt(iconHeight); writer.Write("\""); }
                                if (iconWidth > 0) { writer.Write(" width=\""); writer.WriteInt(iconWidth); writer.Write("\""); }
                                writer.Write(">");
                                writer.Write("</span>");
                            }
                            // An empty caption shows "X", and a caption starting with "[" is left
                            // out so only the icon shows; the ModernDHTML bar applies the same
                            // caption rules.
                            if (Util.IsNullOrEmpty(caption))
                            {
                                writer.Write("X");
                            }
                            else if (caption[0] != '[')
                            {
                                writer.Write(caption);
                            }
                            writer.Write("</font>");
                            writer.Write("</a>");
                            writer.Write("&nbsp;&nbsp;");
                            writer.Write("</td>");
                        }
                    }
                    writer.Write("</tr>"); writer.Write("</table>");
                    writer.Write("</td>");
                    if (barBorderSize >= 1)
                    {
                        writer.Write("<td bgcolor=\""); writer.WriteColor(barInnerShadowColor); writer.Write("\" width=\"1\"></td>");
                    }
                    if (barBorderSize == 2)
                    {
                        writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterShadowColor); writer.Write("\" width=\"1\"></td>");
                    }
                    writer.Write("</tr>");
                    // Bottom Border
                    if (barBorderSize > 0)
                    {
                        writer.Write("<tr>");
                        if (barBorderSize == 2)
                        {
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterHighlightColor); writer.Write("\" width=\"1\"></td>");
                        }
                        if (barBorderSize >= 1)
                        {
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barInnerShadowColor); writer.Write("\" width=\"1\"></td>");
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barInnerShadowColor); writer.Write("\" width=\"100%\"></td>");
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barInnerShadowColor); writer.Write("\" width=\"1\"></td>");
                        }
                        if (barBorderSize == 2)
                        {
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterShadowColor); writer.Write("\" width=\"1\"></td>");
                            writer.Write("</tr>");
                            writer.Write("<tr>");
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterShadowColor); writer.Write("\" width=\"100%\" colspan=\"5\"></td>");
                        }
                        writer.Write("</tr>");
                    }
                    writer.Write("</table>");
                }
                // The vertical layout repeats the horizontal table with one row per group instead
                // of one cell per group.
                if (displayMode == DisplayModeConstants.Vertical)
                {
                    if (barBorderSize == 1)
                    {
                        barInnerShadowColor = barOuterShadowColor;
                        barInnerHighlightColor = barOuterHighlightColor;
                    }
                    writer.Write("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">");
                    // Top Border
                    if (barBorderSize > 0)
                    {
                        writer.Write("<tr>");
                        if (barBorderSize == 2)
                        {
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterHighlightColor); writer.Write("\" width=\"1\"></td>");
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterHighlightColor); writer.Write("\" colspan=\"3\" width=\"100%\"></td>");
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterShadowColor); writer.Write("\" width=\"1\"></td>");
                            writer.Write("</tr>");
                            writer.Write("<tr>");
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterHighlightColor); writer.Write("\" width=\"1\"></td>");
                        }
                        if (barBorderSize >= 1)
                        {
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barInnerHighlightColor); writer.Write("\" width=\"1\"></td>");
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barInnerHighlightColor); writer.Write("\" width=\"100%\"></td>");
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barInnerShadowColor); writer.Write("\" width=\"1\"></td>");
                        }
                        if (barBorderSize == 2)
                        {
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterShadowColor); writer.Write("\" width=\"1\"></td>");
                        }
                        writer.Write("</tr>");
                    }
                    writer.Write("<tr>");
                    if (barBorderSize == 2)
                    {
                        writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterHighlightColor); writer.Write("\" width=\"1\"></td>");
                    }
                    if (barBorderSize >= 1)
                    {
                        writer.Write("<td bgcolor=\""); writer.WriteColor(barInnerHighlightColor); writer.Write("\" width=\"1\"></td>");
                    }
                    writer.Write("<td bgcolor=\""); writer.WriteColor(barBackgroundColor); writer.Write("\" width=\"100%\">");
                    writer.Write("<table width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\">");
                    // Vertical
                    for (int index = 0; index < groupCount; index++)
                    {
                        Group group = groups[index];
                        string caption = group.Caption;
                        string disabledIconImage = group.DisabledIconImage;
                        string downLevelUrl = group.DownLevelURL;
                        bool enabled = group.Enabled;
                        int iconHeight = group.IconHeight;
                        string iconImage = group.IconImage;
                        int iconPaddingRight = group.IconPaddingRight;
                        int iconWidth = group.IconWidth;
                        bool showMenuBarItem = group.ShowMenuBarItem;
                        if (group.GetTemplateGroupId() == null)
                        {
                            return;
                        }
                        string icon = null;
                        if (!enabled && !Util.IsNullOrEmpty(disabledIconImage))
                        {
                            icon = disabledIconImage;
                        }
                        else
                        {
                            icon = iconImage;
                        }
                        if (showMenuBarItem)
                        {
                            writer.Write("<tr>");
                            writer.Write("<td width=\"100%\">");
                            writer.Write("&nbsp;&nbsp;"); writer.Write("<a href=\"");
                            if (enabled)
                            {
                                writer.Write(downLevelUrl);
                            }
                            else
                            {
                                writer.Write("#");
                            }
                            writer.Write("\">");
                            writer.Write("<font color=\""); if (enabled) { writer.WriteColor(buttonColor); } else { writer.WriteColor(disabledTextColor); }
                            writer.Write("\" face=\""); writer.Write(buttonFamily); writer.Write("\">");
                            if (!Util.IsNullOrEmpty(icon))
                            {
                                writer.Write("<span");
                                if (iconPaddingRight > 0) { writer.Write(" style=\"margin-right:"); writer.WriteInt(iconPaddingRight); writer.Write("px\""); }
                                writer.Write(">");
                                writer.Write("<img src=\""); writer.Write(imagePath); writer.Write(icon);
                                writer.Write("\" alt=\"\" border=\"0\"");
                                if (iconHeight > 0) { writer.Write(" height=\""); writer.WriteInt(iconHeight); writer.Write("\""); }
                                if (iconWidth > 0) { writer.Write(" width=\""); writer.WriteInt(iconWidth); writer.Write("\""); }
                                writer.Write(">");
                                writer.Write("</span>");
                            }
                            if (Util.IsNullOrEmpty(caption))
                            {
                                writer.Write("X");
                            }
                            else if (caption[0] != '[')
                            {
                                writer.Write(caption);
                            }
                            writer.Write("</font>");
                            writer.Write("</a>");
                            writer.Write("&nbsp;&nbsp;");
                            writer.Write("</td>");
                            writer.Write("</tr>");
                        }
                    }
                    writer.Write("</table>");
                    writer.Write("</td>");
                    if (barBorderSize >= 1)
                    {
                        writer.Write("<td bgcolor=\""); writer.WriteColor(barInnerShadowColor); writer.Write("\" width=\"1\"></td>");
                    }
                    if (barBorderSize == 2)
                    {
                        writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterShadowColor); writer.Write("\" width=\"1\"></td>");
                    }
                    writer.Write("</tr>");
                    // Bottom Border
                    if (barBorderSize > 0)
                    {
                        writer.Write("<tr>");
                        if (barBorderSize == 2)
                        {
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterHighlightColor); writer.Write("\" width=\"1\"></td>");
                        }
                        if (barBorderSize >= 1)
                        {
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barInnerShadowColor); writer.Write("\" width=\"1\"></td>");
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barInnerShadowColor); writer.Write("\" width=\"100%\"></td>");
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barInnerShadowColor); writer.Write("\" width=\"1\"></td>");
                        }
                        if (barBorderSize == 2)
                        {
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterShadowColor); writer.Write("\" width=\"1\"></td>");
                            writer.Write("</tr>");
                            writer.Write("<tr>");
                            writer.Write("<td bgcolor=\""); writer.WriteColor(barOuterShadowColor); writer.Write("\" width=\"100%\" colspan=\"5\"></td>");
                        }
                        writer.Write("</tr>");
                    }
                    writer.Write("</table>");
                }
            }
            // Modern DHTML menu bar
            if (generate == GenerateConstants.ModernDHTML)
            {
                // The DockSpace preview strip is written only when a horizontal bar can dock; the
                // script finds it by prefix + "JI" during a drag and in iswmAC.
                if (displayMode == DisplayModeConstants.Horizontal && dockEnabled)
                {
                    // DockSpace
                    writer.Write("<div class=\""); writer.WritePrefixed("DockSpace\" id=\""); writer.WritePrefixed("JI"); writer.Write("\"></div>");
                }
                // For display modes other than Horizontal and Vertical no bar is written, but the
                // popups are still rendered below and can be opened through the Show wrapper.
                if (displayMode == DisplayModeConstants.Horizontal || displayMode == DisplayModeConstants.Vertical)
                {
                    // MenuBar
                    writer.Write("<div class=\"");
                    writer.WritePrefixed("MenuBar\" id=\"");
                    writer.WritePrefixed("SI"); writer.Write("\">");
                    writer.Write("<div class=\"");
                    writer.WritePrefixed("MenuBarBorder\">");
                }
                // The handle's mousedown passes the event to iswmUC, which records the pointer
                // position and starts the drag.
                if (displayMode == DisplayModeConstants.Horizontal && dragEnabled)
                {
                    // Handle
                    writer.Write("<div class=\"");
                    writer.WritePrefixed("Handle\" onmousedown=\"iswmUC(");
                    writer.WritePrefixed("NX"); writer.Write(",event);\">");
                    writer.Write("<div class=\"");
                    writer.WritePrefixed("HandleBorder\">");
                    writer.Write("&nbsp;"); writer.Write("</div>");
                    writer.Write("</div>");
                }
                // Menu
                if (displayMode == DisplayModeConstants.Horizontal || displayMode == DisplayModeConstants.Vertical)
                {
                    // Groups with ShowMenuBarItem off get no button, but their popups are still
                    // rendered later and stay reachable through Show.
                    for (int index = 0; index < groupCount; index++)
                    {
                        Group group = groups[index];
                        string caption = group.Caption;
                        bool clickOnMouseDown = group.ClickOnMouseDown;
                        string disabledIconImage = group.DisabledIconImage;
                        bool enabled = group.Enabled;
                        int iconHeight = group.IconHeight;
                        string iconImage = group.IconImage;
                        int iconPaddingRight = group.IconPaddingRight;
                        string iconToolTip = group.IconToolTip;
                        int iconWidth = group.IconWidth;
                        string onMenuBarClick;
                        if (!menu.IsDesignerHost())
                        {
                            onMenuBarClick = group.OnMenuBarClick;
                        }
                        else
                        {
                            onMenuBarClick = "";
                        }
                        bool showMenuBarItem = group.ShowMenuBarItem;
                        string clientId = group.GetTemplateGroupId();
                        if (clientId == null)
                        {
                            return;
                        }
                        string icon = null;
                        if (!enabled && !Util.IsNullOrEmpty(disabledIconImage))
                        {
                            icon = disabledIconImage;
                        }
                        else
                        {
                            icon = iconImage;
                        }
                        if (showMenuBarItem)
                        {
                            Items items = group.Items;
                            int itemCount = items.Count;
                            writer.Write("<div class=\"");
                            writer.WritePrefixed("ButtonBorder\" id=\"");
                            writer.WritePrefixed("XC"); writer.Write(clientId);
                            // Button handlers take the prefix variable, the element, the group's
                            // client id and an items flag: 1 when the group has items and so opens
                            // a popup, 0 for a plain button.
                            writer.Write("\" onmouseover=\"iswmPW(");
                            writer.WritePrefixed("NX"); writer.Write(",this,'");
                            writer.Write(clientId); writer.Write("'");
                            if (itemCount == 0)
                            {
                                writer.Write(",0");
                            }
                            else
                            {
                                writer.Write(",1");
                            }
                            writer.Write(");\" onmouseout=\"iswmFZ(");
                            writer.WritePrefixed("NX"); writer.Write(",this");
                            if (itemCount == 0)
                            {
                                writer.Write(",0");
                            }
                            else
                            {
                                writer.Write(",1");
                            }
                            writer.Write(");\"");
                            // One value serves two attributes: with ClickOnMouseDown the attribute
                            // name written is onmousedown; otherwise an iswmUO mousedown handler,
                            // which gives the pressed look, is written first and the name is
                            // onclick. The "=" and iswmBF call written next complete whichever
                            // name was chosen.
                            if (clickOnMouseDown)
                            {
                                writer.Write(" onmousedown");
                            }
                            else
                            {
                                writer.Write(" onmousedown=\"iswmUO(");
                                writer.WritePrefixed("NX"); writer.Write(",this);\" onclick");
                            }
                            writer.Write("=\"iswmBF(");
                            writer.WritePrefixed("NX"); writer.Write(",this,'"); writer.Write(clientId); writer.Write("'");
                            if (itemCount == 0)
                            {
                                writer.Write(",0");
                            }
                            else
                            {
                                writer.Write(",1");
                            }
                            // The bar click script goes into a single-quoted argument through
                            // WriteEscaped, like item click scripts; 0 means none, and iswmFU runs
                            // the argument only when it is a string.
                            if (!Util.IsNullOrEmpty(onMenuBarClick))
                            {
                                writer.Write(",'");
                                writer.WriteEscaped(onMenuBarClick);
                                writer.Write("'");
                            }
                            else
                            {
                                writer.Write(",0");
                            }
                            writer.Write(");");
                            // A caption starting with "[" gets zero line height so an icon-only
                            // button is not padded by an empty text line.
                            if (!Util.IsNullOrEmpty(caption) && caption[0] == '[')
                            {
                                writer.Write("\" style=\"line-height:0px;");
                            }
                            writer.Write("\">");
                            writer.Write("<div class=\"");
                            if (enabled)
                            {
                                writer.WritePrefixed("EnabledButton");
                            }
                            else
                            {
                                writer.WritePrefixed("DisabledButton");
                            }
                            writer.Write("\">");
                            if (!Util.IsNullOrEmpty(icon))
                            {
                                // ButtonIcon
                                writer.Write("<div class=\"");
                                writer.WritePrefixed("ButtonIcon\"");
                                // As for items, both data attributes are written only when a
                                // normal and a disabled icon exist, so ButtonEnable can swap icons
                                // only for such buttons.
                                if (!Util.IsNullOrEmpty(iconImage) && !Util.IsNullOrEmpty(disabledIconImage))
                                {
                                    writer.Write(" data-iswmme=\"");
                                    writer.Write(imagePath); writer.Write(iconImage);
                                    writer.Write("\" data-iswmtx=\"");
                                    writer.Write(imagePath); writer.Write(disabledIconImage); writer.Write("\"");
                                }
                                writer.Write(" style=\"background-image:");
                                writer.WriteImageUrl(imagePath, icon);
                                writer.Write(";");
                                if (iconHeight > 0)
                                {
                                    writer.Write("height:");
                                    writer.WriteInt(iconHeight); writer.Write("px;");
                                }
                                if (iconPaddingRight > 0)
                                {
                                    writer.Write("margin-right:");
                                    writer.WriteInt(iconPaddingRight); writer.Write("px;");
                                }
                                if (iconWidth > 0)
                                {
                                    writer.Write("width:");
                                    writer.WriteInt(iconWidth); writer.Write("px;");
                                }
                                // The tooltip is added by closing the style attribute and opening
                                // title, so the closing quote written next ends title when present
                                // and style otherwise.
                                if (!Util.IsNullOrEmpty(iconToolTip))
                                {
                                    writer.Write("\" title=\"");
                                    writer.Write(iconToolTip);
                                }
                                writer.Write("\"></div>");
                            }
                            // Each branch closes the EnabledButton or DisabledButton div itself so
                            // that, on a vertical bar, the PopupIcon can follow it as the button's
                            // second child, where iswmBE and iswmTV look for it.
                            if (Util.IsNullOrEmpty(caption))
                            {
                                writer.Write("X");
                                writer.Write("</div>");
                            }
                            else if (caption[0] != '[')
                            {
                                writer.Write(caption);
                                writer.Write("</div>");
                                // PopupIcon
                                if (displayMode == DisplayModeConstants.Vertical && itemCount > 0)
                                {
                                    writer.Write("<div class=\"");
                                    writer.WritePrefixed("PopupIcon\"></div>");
                                }
                            }
                            else
                            {
                                writer.Write("</div>");
                            }
                            writer.Write("</div>");
                        }
                    }
                }
                // Closes the MenuBarBorder and MenuBar divs opened above.
                if (displayMode == DisplayModeConstants.Horizontal || displayMode == DisplayModeConstants.Vertical)
                {
                    writer.Write("</div>");
                    writer.Write("</div>");
                }
            }
            // Begin Menu Generation
            groupIndex = 1;
            // Nested groups are numbered from 1, and every top-level group starts at level 1, the
            // level its items pass to the script.
            level = 1;
            // Popups are rendered in top-level group order after the bar, sharing the counter and
            // level set above.
            for (int index = 0; index < groupCount; index++)
            {
                Group group = groups[index];
                GenerateGroup(menu, group, generate, writer, ref groupIndex, ref level);
            }
            // End Menu Generation
            writer.Write("</div>");
            // The settings element and the real script functions exist only for ModernDHTML;
            // BasicHTML gets empty function stubs instead.
            if (generate == GenerateConstants.ModernDHTML)
            {
                // Menu settings
                bool disableHandlers;
                // In a designer host outside IsDesignerStudio the script is told through iswmLS to
                // suppress every hook it gates, matching the blanked item handlers in
                // GenerateGroup.
                if (menu.IsDesignerHost() && !menu.IsDesignerStudio())
                {
                    disableHandlers = true;
                }
                else
                {
                    disableHandlers = false;
                }
                writer.Write("<div id=\"");
                // Settings are written as JSON with every quote encoded as &quot;. The script
                // reads the innerHTML of this hidden element, decodes the entities and parses it.
                // Each key is written only when it differs from the default filled in by the
                // script, so changing a default here requires the same change in GenerateLoader.
                writer.WritePrefixed("BH"); writer.Write("\" style=\"display:none;\">{");
                // Only the document type is written unconditionally, and it comes first, so every
                // later key always has a preceding member and can start with a comma.
                writer.Write("&quot;iswmDT&quot;:"); writer.WriteInt((int)docType);
                // A key code of 0 leaves the keyboard support off for this menu, since the keydown
                // loop visits only menus whose iswmXT is above 0.
                if (accessorKeyCode != 0)
                {
                    writer.Write(",&quot;iswmXT&quot;:"); writer.WriteInt(accessorKeyCode);
                }
                if (accessorModifier != AccessorModifierConstants.None)
                {
                    writer.Write(",&quot;iswmXD&quot;:"); writer.WriteInt((int)accessorModifier);
                }
                // Example: BackgroundColor "#D4D0C8" is omitted because the test is lower-cased,
                // while "" or "#ffffff" is written. Text values go through WriteAttributeScript
                // because they sit in a JSON string inside the HTML element.
                if (Util.IsNullOrEmpty(backgroundColor) || backgroundColor.ToLower() != "#d4d0c8")
                {
                    writer.Write(",&quot;iswmEA&quot;:&quot;"); writer.WriteAttributeScript(backgroundColor); writer.Write("&quot;");
                }
                if (borderSize != 2)
                {
                    writer.Write(",&quot;iswmSW&quot;:"); writer.WriteInt(borderSize);
                }
                if (Util.IsNullOrEmpty(buttonColor) || buttonColor.ToLower() != "#000000")
                {
                    writer.Write(",&quot;iswmQL&quot;:&quot;"); writer.WriteAttributeScript(buttonColor); writer.Write("&quot;");
                }
                // The test uses the reduced value: a configured padding of 7 reduces to 6 and is
                // omitted, while a configured 6 becomes 5 and is written.
                if (buttonPaddingLeft != 6)
                {
                    writer.Write(",&quot;iswmII&quot;:"); writer.WriteInt(buttonPaddingLeft);
                }
                if (buttonPaddingRight != 6)
                {
                    writer.Write(",&quot;iswmAU&quot;:"); writer.WriteInt(buttonPaddingRight);
                }
                if (effect != EffectConstants.None)
                {
                    writer.Write(",&quot;iswmFF&quot;:"); writer.WriteInt((int)effect);
                }
                if (!Util.IsNullOrEmpty(groupSelected))
                {
                    writer.Write(",&quot;iswmGT&quot;:&quot;"); writer.WriteAttributeScript(groupSelected); writer.Write("&quot;");
                }
                // Booleans are written only in the state opposite to the script default, so each
                // of these checks must mirror the default coded in iswmZU.
                if (!hideOnMouseOut)
                {
                    writer.Write(",&quot;iswmSY&quot;:"); writer.WriteBool(hideOnMouseOut);
                }
                if (hideTimer != 350)
                {
                    writer.Write(",&quot;iswmZX&quot;:"); writer.WriteInt(hideTimer);
                }
                // InsertHandlers decides whether the window load and resize handlers initialise
                // and refresh this menu; when it is off the page must call the functions named by
                // GenerateOnLoadEvent and GenerateOnResizeEvent.
                if (insertHandlers)
                {
                    writer.Write(",&quot;iswmPR&quot;:"); writer.WriteBool(insertHandlers);
                }
                if (Util.IsNullOrEmpty(itemColor) || itemColor.ToLower() != "#000000")
                {
                    writer.Write(",&quot;iswmPJ&quot;:&quot;"); writer.WriteAttributeScript(itemColor); writer.Write("&quot;");
                }
                if (!Util.IsNullOrEmpty(localImagePath))
                {
                    writer.Write(",&quot;iswmUH&quot;:&quot;"); writer.WriteAttributeScript(localImagePath); writer.Write("&quot;");
                }
                if (!dragEnabled)
                {
                    writer.Write(",&quot;iswmDI&quot;:"); writer.WriteBool(dragEnabled);
                }
                if (!dockEnabled)
                {
                    writer.Write(",&quot;iswmIG&quot;:"); writer.WriteBool(dockEnabled);
                }
                if (!dockPaddingAdjust)
                {
                    writer.Write(",&quot;iswmKQ&quot;:"); writer.WriteBool(dockPaddingAdjust);
                }
                // Dock state, display mode, display style, effect, popup mode and accessor
                // modifier go out as raw enum integers that the script compares with its own
                // constants; for dock state these are undocked 0, top 1 and bottom 2.
                if (dockState != AbsoluteDockStateConstants.UnDocked)
                {
                    writer.Write(",&quot;iswmAE&quot;:"); writer.WriteInt((int)dockState);
                }
                if (absoluteLeft != 10)
                {
                    writer.Write(",&quot;iswmEG&quot;:"); writer.WriteInt(absoluteLeft);
                }
                if (absoluteTop != 10)
                {
                    writer.Write(",&quot;iswmJN&quot;:"); writer.WriteInt(absoluteTop);
                }
                if (Util.IsNullOrEmpty(barBackgroundColor) || barBackgroundColor.ToLower() != "#d4d0c8")
                {
                    writer.Write(",&quot;iswmIY&quot;:&quot;"); writer.WriteAttributeScript(barBackgroundColor); writer.Write("&quot;");
                }
                // Omitting Horizontal leaves the script value 1, which it handles as a horizontal
                // bar, so the integer written for Vertical must equal 2, the value the script
                // handles as vertical.
                if (displayMode != DisplayModeConstants.Horizontal)
                {
                    writer.Write(",&quot;iswmEK&quot;:"); writer.WriteInt((int)displayMode);
                }
                if (displayStyle != DisplayStyleConstants.Normal)
                {
                    writer.Write(",&quot;iswmJJ&quot;:"); writer.WriteInt((int)displayStyle);
                }
                if (Util.IsNullOrEmpty(hoverColor) || hoverColor.ToLower() != "#d4d0c8")
                {
                    writer.Write(",&quot;iswmOZ&quot;:&quot;"); writer.WriteAttributeScript(hoverColor); writer.Write("&quot;");
                }
                if (Util.IsNullOrEmpty(hoverHighlightColor) || hoverHighlightColor.ToLower() != "#ffffff")
                {
                    writer.Write(",&quot;iswmPS&quot;:&quot;"); writer.WriteAttributeScript(hoverHighlightColor); writer.Write("&quot;");
                }
                if (Util.IsNullOrEmpty(hoverShadowColor) || hoverShadowColor.ToLower() != "#808080")
                {
                    writer.Write(",&quot;iswmEC&quot;:&quot;"); writer.WriteAttributeScript(hoverShadowColor); writer.Write("&quot;");
                }
                if (Util.IsNullOrEmpty(hoverTextColor) || hoverTextColor.ToLower() != "#000000")
                {
                    writer.Write(",&quot;iswmUU&quot;:&quot;"); writer.WriteAttributeScript(hoverTextColor); writer.Write("&quot;");
                }
                if (!Util.IsNullOrEmpty(onDragEnd))
                {
                    writer.Write(",&quot;iswmRC&quot;:&quot;"); writer.WriteAttributeScript(onDragEnd); writer.Write("&quot;");
                }
                if (!Util.IsNullOrEmpty(onDock))
                {
                    writer.Write(",&quot;iswmTH&quot;:&quot;"); writer.WriteAttributeScript(onDock); writer.Write("&quot;");
                }
                if (!Util.IsNullOrEmpty(onUnDock))
                {
                    writer.Write(",&quot;iswmYV&quot;:&quot;"); writer.WriteAttributeScript(onUnDock); writer.Write("&quot;");
                }
                if (Util.IsNullOrEmpty(barSelectedColor) || barSelectedColor.ToLower() != "#d4d0c8")
                {
                    writer.Write(",&quot;iswmQD&quot;:&quot;"); writer.WriteAttributeScript(barSelectedColor); writer.Write("&quot;");
                }
                if (Util.IsNullOrEmpty(barSelectedHighlightColor) || barSelectedHighlightColor.ToLower() != "#808080")
                {
                    writer.Write(",&quot;iswmXU&quot;:&quot;"); writer.WriteAttributeScript(barSelectedHighlightColor); writer.Write("&quot;");
                }
                if (Util.IsNullOrEmpty(barSelectedShadowColor) || barSelectedShadowColor.ToLower() != "#ffffff")
                {
                    writer.Write(",&quot;iswmYK&quot;:&quot;"); writer.WriteAttributeScript(barSelectedShadowColor); writer.Write("&quot;");
                }
                if (Util.IsNullOrEmpty(barSelectedTextColor) || barSelectedTextColor.ToLower() != "#000000")
                {
                    writer.Write(",&quot;iswmUT&quot;:&quot;"); writer.WriteAttributeScript(barSelectedTextColor); writer.Write("&quot;");
                }
                if (!shiftWhenSelected)
                {
                    writer.Write(",&quot;iswmNA&quot;:"); writer.WriteBool(shiftWhenSelected);
                }
                if (showOnMouseOver)
                {
                    writer.Write(",&quot;iswmPK&quot;:"); writer.WriteBool(showOnMouseOver);
                }
                if (!Util.IsNullOrEmpty(onHide))
                {
                    writer.Write(",&quot;iswmWU&quot;:&quot;"); writer.WriteAttributeScript(onHide); writer.Write("&quot;");
                }
                if (!Util.IsNullOrEmpty(onShow))
                {
                    writer.Write(",&quot;iswmUG&quot;:&quot;"); writer.WriteAttributeScript(onShow); writer.Write("&quot;");
                }
                // Omitting Vertical leaves the script value 1; a written 0 makes the script center
                // popups opened above or below and open item submenus below instead of to the
                // right.
                if (popupMode != PopupModeConstants.Vertical)
                {
                    writer.Write(",&quot;iswmVG&quot;:"); writer.WriteInt((int)popupMode);
                }
                if (Util.IsNullOrEmpty(selectedColor) || selectedColor.ToLower() != "#0a246a")
                {
                    writer.Write(",&quot;iswmIR&quot;:&quot;"); writer.WriteAttributeScript(selectedColor); writer.Write("&quot;");
                }
                if (!Util.IsNullOrEmpty(selectedBackgroundImage))
                {
                    writer.Write(",&quot;iswmLC&quot;:&quot;"); writer.WriteAttributeScript(selectedBackgroundImage); writer.Write("&quot;");
                }
                // SelectedHighlightColor and SelectedShadowColor are sent only when set; iswmOR
                // gives hovered items a 1px border only when either is present, matching the 1px
                // padding GenerateStyleSheet reserves under the same condition.
                if (!Util.IsNullOrEmpty(selectedHighlightColor))
                {
                    writer.Write(",&quot;iswmGI&quot;:&quot;"); writer.WriteAttributeScript(selectedHighlightColor); writer.Write("&quot;");
                }
                if (!Util.IsNullOrEmpty(selectedShadowColor))
                {
                    writer.Write(",&quot;iswmBV&quot;:&quot;"); writer.WriteAttributeScript(selectedShadowColor); writer.Write("&quot;");
                }
                if (Util.IsNullOrEmpty(selectedTextColor) || selectedTextColor.ToLower() != "#ffffff")
                {
                    writer.Write(",&quot;iswmNM&quot;:&quot;"); writer.WriteAttributeScript(selectedTextColor); writer.Write("&quot;");
                }
                if (!Util.IsNullOrEmpty(serverImagePath))
                {
                    writer.Write(",&quot;iswmZF&quot;:&quot;"); writer.WriteAttributeScript(serverImagePath); writer.Write("&quot;");
                }
                if (scrollEnabled)
                {
                    writer.Write(",&quot;iswmVU&quot;:"); writer.WriteBool(scrollEnabled);
                }
                if (disableHandlers)
                {
                    writer.Write(",&quot;iswmLS&quot;:"); writer.WriteBool(disableHandlers);
                }
                if (showTimer != 350)
                {
                    writer.Write(",&quot;iswmFL&quot;:"); writer.WriteInt(showTimer);
                }
                if (zIndex != 999)
                {
                    writer.Write(",&quot;iswmJG&quot;:"); writer.WriteInt(zIndex);
                }
                writer.Write("}</div>");
            }
            // Begin Menu Scripting
            writer.Write("<script type=\"text/javascript\">");
            // The BasicHTML stubs define the same public function names with empty bodies, so page
            // code calling them, such as the call from GenerateOnLoadEvent, does not fail with
            // either output.
            if (generate == GenerateConstants.BasicHTML)
            {
                writer.Write("var "); writer.WritePrefixed("DetectedBrowser=\"BasicHTML\";function ");
                // Show
                writer.WritePrefixed("Show(id,srcid, relpos,offsetX,offsetY,absolutepos){}function ");
                // ShowInFrame
                writer.WritePrefixed("ShowInFrame(MenuID,x,y){}function ");
                // Hide
                writer.WritePrefixed("Hide(){}function ");
                // HideNow
                writer.WritePrefixed("HideNow(){}function ");
                // Refresh
                writer.WritePrefixed("Refresh(){}function ");
                // MenuBarInit
                writer.WritePrefixed("MenuBarInit(){}function ");
                // ButtonEnable
                writer.WritePrefixed("ButtonEnable(id,state){}function ");
                // ItemEnable
                writer.WritePrefixed("ItemEnable(id,state){}");
            }
            if (generate == GenerateConstants.ModernDHTML)
            {
                // NX holds the prefix string every generated handler passes; DetectedBrowser
                // records which output was generated.
                writer.Write("var "); writer.WritePrefixed("DetectedBrowser=\"ModernDHTML\";var "); writer.WritePrefixed("NX=\"");
                writer.Write(prefix); writer.Write("\";");
                // Registration in iswmXK lets the loader's window and key handlers reach this
                // menu; the typeof test skips it when the loader script is not on the page.
                writer.Write("if(typeof iswmXK!=\"undefined\"){iswmXK.push("); writer.WritePrefixed("NX);");
                // This sets iswmUN to false; the loader reads that flag only at the moment it
                // attaches its load and resize handlers.
                if (menu.IsDesignerStudio()) { writer.Write("iswmUN=false;"); }
                writer.Write("}");
                // Show
                writer.Write("function "); writer.WritePrefixed("Show(id,srcid, relpos,offsetX,offsetY,absolutepos){");
                // Show forwards all six arguments to iswmAV: the group's client id, an optional
                // source element id, the relative position keyword, the two offsets and the
                // absolute flag.
                writer.Write("iswmAV("); writer.WritePrefixed("NX"); writer.Write(",id,srcid, relpos,offsetX,offsetY,absolutepos);}");
                // ShowInFrame
                writer.Write("function "); writer.WritePrefixed("ShowInFrame(MenuID,x,y){");
                // ShowInFrame shows a group below a point given in viewport coordinates. Hide,
                // HideNow, Refresh and MenuBarInit follow as thin wrappers, MenuBarInit forwarding
                // its arguments so the page can pass one options object.
                writer.Write("iswmID("); writer.WritePrefixed("NX"); writer.Write(",MenuID,x,y);}");
                // Hide
                writer.Write("function "); writer.WritePrefixed("Hide(){iswmGS("); writer.WritePrefixed("NX"); writer.Write(");}");
                // HideNow
                writer.Write("function "); writer.WritePrefixed("HideNow(){iswmJV("); writer.WritePrefixed("NX"); writer.Write(");}");
                // Refresh
                writer.Write("function "); writer.WritePrefixed("Refresh(){iswmTM("); writer.WritePrefixed("NX"); writer.Write(");}");
                // MenuBarInit
                writer.Write("function "); writer.WritePrefixed("MenuBarInit(){iswmAC("); writer.WritePrefixed("NX"); writer.Write(",arguments);}");
                // ButtonEnable
                writer.Write("function "); writer.WritePrefixed("ButtonEnable(id,state){iswmFI("); writer.WritePrefixed("NX");
                // ButtonEnable and ItemEnable take an id and a boolean state; the id is a group's
                // client id for buttons and an item id without prefix and "YT" for items.
                writer.Write(",id,state);}");
                // ItemEnable
                writer.Write("function "); writer.WritePrefixed("ItemEnable(id,state){iswmZN("); writer.WritePrefixed("NX"); writer.Write(",id,state);}");
            }
            writer.Write("</script>\r\n");
            if (!menu.IsUserDataKeyMatched()) { writer.Write("<!-- End WebMenu -->\r\n"); }
        }

        /// <summary>
        /// Builds the client call to the MenuBarInit function that GenerateMenu emits for this
        /// prefix.
        /// </summary>
        internal static string GenerateOnLoadEvent(WebMenu menu)
        {
            // Example: with GeneratedPrefix "menu1_" this returns "menu1_MenuBarInit()", the
            // wrapper GenerateMenu defines for ModernDHTML and as an empty stub for BasicHTML. The
            // bar stays hidden until this runs, so pages without InsertHandlers need to call it
            // after load.
            return menu.GeneratedPrefix + "MenuBarInit()";
        }

        /// <summary>
        /// Builds the client call to the Refresh function that GenerateMenu emits for this prefix.
        /// </summary>
        internal static string GenerateOnResizeEvent(WebMenu menu)
        {
            // Example: with GeneratedPrefix "menu1_" this returns "menu1_Refresh()", which redocks
            // bottom-docked bars and resizes a vertical bar after the window size changes.
            return menu.GeneratedPrefix + "Refresh()";
        }
        #endregion
    }
}
