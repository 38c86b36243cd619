/*
 * Entry point of the fluent menu API. The constructor creates one WebMenu and gives it a default
 * user agent; every later call writes to that menu, or runs a load, save or reset on it, and
 * returns the same builder, so a whole menu can be set up in one chained expression. Nested parts
 * are set up through methods that take a lambda: each builds a child builder on the matching part
 * of the menu and runs the lambda at once. A chain ends with RenderControl or RenderAbout, which
 * return MvcHtmlString for the view.
 */
using System;
using System.IO;
using System.Web.Mvc;
using System.Xml;

namespace Norsarex.WebMenu.Mvc
{
    public class WebMenuBuilder
    {
        /// <summary>
        /// The only menu this builder ever touches. No method replaces it, so Reset and the load
        /// methods work on the same instance the setters filled.
        /// </summary>
        private WebMenu webmenu;

        public WebMenuBuilder()
        {
            // Each builder creates its own menu here; nothing in this class lets it take an
            // existing one.
            this.webmenu = new WebMenu();
            // A default applied before any chained call. A later UserAgent call in the chain
            // overwrites it.
            this.webmenu.UserAgent = "Browser like Gecko";
        }

        public virtual WebMenuBuilder UserData(Object value)
        {
            this.webmenu.UserData = value;
            return this;
        }

        public virtual WebMenuBuilder HideOnMouseOut(bool value)
        {
            this.webmenu.HideOnMouseOut = value;
            return this;
        }

        public virtual WebMenuBuilder Effect(EffectConstants value)
        {
            this.webmenu.Effect = value;
            return this;
        }

        /// <summary>
        /// Case-sensitive Enum.Parse on an EffectConstants member name. An unknown name throws
        /// ArgumentException and null throws ArgumentNullException, both before the menu is
        /// changed. A digit string such as "3" is accepted as the underlying number even if no
        /// member has that value.
        /// </summary>
        public virtual WebMenuBuilder Effect(string value)
        {
            this.webmenu.Effect = (EffectConstants)Enum.Parse(typeof(EffectConstants), value);
            return this;
        }

        /// <summary>
        /// Int values such as ZIndex, MaxTextLength, BorderSize and the timers are written as
        /// given, with no range check in this builder.
        /// </summary>
        public virtual WebMenuBuilder ZIndex(int value)
        {
            this.webmenu.ZIndex = value;
            return this;
        }

        public virtual WebMenuBuilder MaxTextLength(int value)
        {
            this.webmenu.MaxTextLength = value;
            return this;
        }

        public virtual WebMenuBuilder BorderSize(int value)
        {
            this.webmenu.BorderSize = value;
            return this;
        }

        public virtual WebMenuBuilder HideTimer(int value)
        {
            this.webmenu.HideTimer = value;
            return this;
        }

        public virtual WebMenuBuilder OuterHighlightColor(string value)
        {
            this.webmenu.OuterHighlightColor = value;
            return this;
        }

        public virtual WebMenuBuilder OuterShadowColor(string value)
        {
            this.webmenu.OuterShadowColor = value;
            return this;
        }

        public virtual WebMenuBuilder InnerHighlightColor(string value)
        {
            this.webmenu.InnerHighlightColor = value;
            return this;
        }

        public virtual WebMenuBuilder InnerShadowColor(string value)
        {
            this.webmenu.InnerShadowColor = value;
            return this;
        }

        public virtual WebMenuBuilder BackgroundColor(string value)
        {
            this.webmenu.BackgroundColor = value;
            return this;
        }

        public virtual WebMenuBuilder SelectedColor(string value)
        {
            this.webmenu.SelectedColor = value;
            return this;
        }

        public virtual WebMenuBuilder SelectedTextColor(string value)
        {
            this.webmenu.SelectedTextColor = value;
            return this;
        }

        public virtual WebMenuBuilder PopupIcon(string value)
        {
            this.webmenu.PopupIcon = value;
            return this;
        }

        public virtual WebMenuBuilder SelectedPopupIcon(string value)
        {
            this.webmenu.SelectedPopupIcon = value;
            return this;
        }

        public virtual WebMenuBuilder UserAgent(string value)
        {
            this.webmenu.UserAgent = value;
            return this;
        }

        public virtual WebMenuBuilder BackgroundImage(string value)
        {
            this.webmenu.BackgroundImage = value;
            return this;
        }

        public virtual WebMenuBuilder DisabledTextColor(string value)
        {
            this.webmenu.DisabledTextColor = value;
            return this;
        }

        /// <summary>
        /// ShadowEnabled and the shadow strength, offsets and colour are separate properties. This
        /// builder does not switch the shadow on when an offset or colour is set.
        /// </summary>
        public virtual WebMenuBuilder ShadowEnabled(bool value)
        {
            this.webmenu.ShadowEnabled = value;
            return this;
        }

        public virtual WebMenuBuilder ShadowStrength(int value)
        {
            this.webmenu.ShadowStrength = value;
            return this;
        }

        public virtual WebMenuBuilder ShadowXOffset(int value)
        {
            this.webmenu.ShadowXOffset = value;
            return this;
        }

        public virtual WebMenuBuilder ShadowYOffset(int value)
        {
            this.webmenu.ShadowYOffset = value;
            return this;
        }

        public virtual WebMenuBuilder ShadowColor(string value)
        {
            this.webmenu.ShadowColor = value;
            return this;
        }

        public virtual WebMenuBuilder OnShow(string value)
        {
            this.webmenu.OnShow = value;
            return this;
        }

        public virtual WebMenuBuilder OnHide(string value)
        {
            this.webmenu.OnHide = value;
            return this;
        }

        public virtual WebMenuBuilder ShowTimer(int value)
        {
            this.webmenu.ShowTimer = value;
            return this;
        }

        public virtual WebMenuBuilder GeneratedPrefix(string value)
        {
            this.webmenu.GeneratedPrefix = value;
            return this;
        }

        /// <summary>
        /// ScrollEnabled and the four scroll images are each set by their own call; this builder
        /// does not link them.
        /// </summary>
        public virtual WebMenuBuilder ScrollEnabled(bool value)
        {
            this.webmenu.ScrollEnabled = value;
            return this;
        }

        public virtual WebMenuBuilder ScrollUpEnabledImage(string value)
        {
            this.webmenu.ScrollUpEnabledImage = value;
            return this;
        }

        public virtual WebMenuBuilder ScrollUpActiveImage(string value)
        {
            this.webmenu.ScrollUpActiveImage = value;
            return this;
        }

        public virtual WebMenuBuilder ScrollDownEnabledImage(string value)
        {
            this.webmenu.ScrollDownEnabledImage = value;
            return this;
        }

        public virtual WebMenuBuilder ScrollDownActiveImage(string value)
        {
            this.webmenu.ScrollDownActiveImage = value;
            return this;
        }

        public virtual WebMenuBuilder SelectedHighlightColor(string value)
        {
            this.webmenu.SelectedHighlightColor = value;
            return this;
        }

        public virtual WebMenuBuilder SelectedShadowColor(string value)
        {
            this.webmenu.SelectedShadowColor = value;
            return this;
        }

        public virtual WebMenuBuilder SelectedBackgroundImage(string value)
        {
            this.webmenu.SelectedBackgroundImage = value;
            return this;
        }

        /// <summary>
        /// Stored as a raw int; this builder neither maps nor checks the key code.
        /// </summary>
        public virtual WebMenuBuilder AccessorKeyCode(int value)
        {
            this.webmenu.AccessorKeyCode = value;
            return this;
        }

        public virtual WebMenuBuilder AccessorModifier(AccessorModifierConstants value)
        {
            this.webmenu.AccessorModifier = value;
            return this;
        }

        /// <summary>
        /// Parses an AccessorModifierConstants name the same way as Effect. The typed and string
        /// overloads write the same property, so the last call in the chain wins.
        /// </summary>
        public virtual WebMenuBuilder AccessorModifier(string value)
        {
            this.webmenu.AccessorModifier = (AccessorModifierConstants)Enum.Parse(typeof(AccessorModifierConstants), value);
            return this;
        }

        public virtual WebMenuBuilder InsertHandlers(bool value)
        {
            this.webmenu.InsertHandlers = value;
            return this;
        }

        public virtual WebMenuBuilder MouseCursor(string value)
        {
            this.webmenu.MouseCursor = value;
            return this;
        }

        public virtual WebMenuBuilder PopupMode(PopupModeConstants value)
        {
            this.webmenu.PopupMode = value;
            return this;
        }

        /// <summary>
        /// Parsing happens when this method is called. A bad PopupModeConstants name therefore
        /// throws here, and the rest of the chain does not run.
        /// </summary>
        public virtual WebMenuBuilder PopupMode(string value)
        {
            this.webmenu.PopupMode = (PopupModeConstants)Enum.Parse(typeof(PopupModeConstants), value);
            return this;
        }

        public virtual WebMenuBuilder GroupSelected(string value)
        {
            this.webmenu.GroupSelected = value;
            return this;
        }

        public virtual WebMenuBuilder Name(string value)
        {
            this.webmenu.Name = value;
            return this;
        }

        /// <summary>
        /// IncludeScript and InstanceScript are independent switches, each set by its own call.
        /// </summary>
        public virtual WebMenuBuilder IncludeScript(bool value)
        {
            this.webmenu.IncludeScript = value;
            return this;
        }

        public virtual WebMenuBuilder InstanceScript(bool value)
        {
            this.webmenu.InstanceScript = value;
            return this;
        }

        /// <summary>
        /// The path and file setters from here down to CoreLibraryFile only assign strings to the
        /// menu; this builder does not check them.
        /// </summary>
        public virtual WebMenuBuilder LocalImagePath(string value)
        {
            this.webmenu.LocalImagePath = value;
            return this;
        }

        public virtual WebMenuBuilder ServerImagePath(string value)
        {
            this.webmenu.ServerImagePath = value;
            return this;
        }

        public virtual WebMenuBuilder LocalURLPath(string value)
        {
            this.webmenu.LocalURLPath = value;
            return this;
        }

        public virtual WebMenuBuilder LocalCompilePath(string value)
        {
            this.webmenu.LocalCompilePath = value;
            return this;
        }

        public virtual WebMenuBuilder ServerIncludePath(string value)
        {
            this.webmenu.ServerIncludePath = value;
            return this;
        }

        public virtual WebMenuBuilder LoaderFile(string value)
        {
            this.webmenu.LoaderFile = value;
            return this;
        }

        public virtual WebMenuBuilder SnippetsFile(string value)
        {
            this.webmenu.SnippetsFile = value;
            return this;
        }

        public virtual WebMenuBuilder BasicHTMLFile(string value)
        {
            this.webmenu.BasicHTMLFile = value;
            return this;
        }

        public virtual WebMenuBuilder ModernDHTMLFile(string value)
        {
            this.webmenu.ModernDHTMLFile = value;
            return this;
        }

        public virtual WebMenuBuilder CoreLibraryFile(string value)
        {
            this.webmenu.CoreLibraryFile = value;
            return this;
        }

        /// <summary>
        /// A plain int written straight to the menu. This builder does not relate it to the number
        /// of groups actually added.
        /// </summary>
        public virtual WebMenuBuilder GroupsCounter(int value)
        {
            this.webmenu.GroupsCounter = value;
            return this;
        }

        /// <summary>
        /// LoadState, SaveState, LoadXml and SaveXml run at once, at their place in the chain, so
        /// their position among the setters decides what they act on. For example,
        /// Name("a").SaveState(f) runs the save after Name is set.
        /// </summary>
        public virtual WebMenuBuilder LoadState(string file)
        {
            this.webmenu.LoadState(file);
            return this;
        }
        
        /// <summary>
        /// The stream is passed on and is neither disposed nor rewound by this method, so the
        /// caller keeps ownership and positioning.
        /// </summary>
        public virtual WebMenuBuilder LoadState(Stream stream)
        {
            this.webmenu.LoadState(stream);
            return this;
        }
        
        public virtual WebMenuBuilder SaveState(string file)
        {
            this.webmenu.SaveState(file);
            return this;
        }
        
        public virtual WebMenuBuilder SaveState(Stream stream)
        {
            this.webmenu.SaveState(stream);
            return this;
        }
        
        /// <summary>
        /// Delegates to WebMenu.Reset and keeps the same menu instance, so calls after it go on
        /// with that object.
        /// </summary>
        public virtual WebMenuBuilder Reset()
        {
            this.webmenu.Reset();
            return this;
        }

        public virtual WebMenuBuilder LoadXml(string file) 
        {
            this.webmenu.LoadXml(file);
            return this;
        }
        
        /// <summary>
        /// The reader is handed over as is. Opening, position and disposal stay with the caller, as
        /// with the Stream overloads.
        /// </summary>
        public virtual WebMenuBuilder LoadXml(XmlTextReader reader) 
        {
            this.webmenu.LoadXml(reader);
            return this;
        }
        
        public virtual WebMenuBuilder SaveXml(string file) 
        { 
            this.webmenu.SaveXml(file);
            return this;
        }
        
        public virtual WebMenuBuilder SaveXml(XmlTextWriter writer) 
        { 
            this.webmenu.SaveXml(writer);
            return this;
        }

        /// <summary>
        /// The lambda runs at once with a new FindGroupBuilder on this menu, and the menu builder
        /// is returned afterwards. Changes made through a Find result go to whatever group the
        /// search returned. A null lambda throws NullReferenceException.
        /// </summary>
        public virtual WebMenuBuilder FindGroup(Action<FindGroupBuilder> find)
        {
            var findGroupBuilder = new FindGroupBuilder(this.webmenu);
            find(findGroupBuilder);
            return this;
        }

        /// <summary>
        /// Mirrors FindGroup with a FindItemBuilder; each Find inside the lambda runs its own
        /// search.
        /// </summary>
        public virtual WebMenuBuilder FindItem(Action<FindItemBuilder> find)
        {
            var findItemBuilder = new FindItemBuilder(this.webmenu);
            find(findItemBuilder);
            return this;
        }

        /// <summary>
        /// Same lambda pattern as FindGroup, over the menu's Groups collection. For example,
        /// Groups(g =&gt; g.Add().Caption("File").Items(i =&gt; i.Add().Caption("Open"))) adds a
        /// group and an item before this method returns.
        /// </summary>
        public virtual WebMenuBuilder Groups(Action<GroupsBuilder> groups)
        {
            var groupsBuilder = new GroupsBuilder(this.webmenu.Groups);
            groups(groupsBuilder);
            return this;
        }

        /// <summary>
        /// Builds the MenuBarBuilder on the value of the menu's MenuBar property at call time and
        /// runs the lambda before returning.
        /// </summary>
        public virtual WebMenuBuilder MenuBar(Action<MenuBarBuilder> menubar)
        {
            var menubarBuilder = new MenuBarBuilder(this.webmenu.MenuBar);
            menubar(menubarBuilder);
            return this;
        }

        /// <summary>
        /// ButtonFont and ItemFont follow the same pattern, each on its own font object of the
        /// menu.
        /// </summary>
        public virtual WebMenuBuilder ButtonFont(Action<ButtonFontBuilder> font)
        {
            var fontBuilder = new ButtonFontBuilder(this.webmenu.ButtonFont);
            font(fontBuilder);
            return this;
        }

        public virtual WebMenuBuilder ItemFont(Action<ItemFontBuilder> font)
        {
            var fontBuilder = new ItemFontBuilder(this.webmenu.ItemFont);
            font(fontBuilder);
            return this;
        }

        /// <summary>
        /// Ends the chain: it returns the menu's MvcHtmlString rather than the builder, so no
        /// builder calls can follow.
        /// </summary>
        public virtual MvcHtmlString RenderAbout()
        {
            return this.webmenu.RenderAbout();
        }

        /// <summary>
        /// Renders whatever state the menu holds at this moment, after every setter, load and
        /// lambda earlier in the chain has run.
        /// </summary>
        public virtual MvcHtmlString RenderControl()
        {
            return this.webmenu.RenderControl();
        }
    }
}
