/*
 * Fluent setters for the menu bar, handed to the lambda of WebMenuBuilder.MenuBar along with the
 * menu's MenuBar. Each method assigns one property on the stored bar and returns the same builder.
 * That lets docking, dragging, position, colour, hover, selection, handler and display settings be
 * chained in one expression. The three enum-valued settings, DisplayMode, AbsoluteDockState and
 * DisplayStyle, each come as a typed overload and as a string overload that parses a member name.
 */
using System;

namespace Norsarex.WebMenu.Mvc
{
    public class MenuBarBuilder
    {
        /// <summary>
        /// Set once by the constructor, and every setter writes through it, so a null bar makes
        /// them throw NullReferenceException.
        /// </summary>
        private MenuBar _menubar;

        internal MenuBarBuilder(MenuBar menubar)
        {
            _menubar = menubar;
        }

        public virtual MenuBarBuilder UserData(Object value)
        {
            _menubar.UserData = value;
            return this;
        }

        /// <summary>
        /// The drag switch and the dock switch are separate booleans, each written on its own; this
        /// builder does not tie one to the other.
        /// </summary>
        public virtual MenuBarBuilder AbsoluteDragEnabled(bool value)
        {
            _menubar.AbsoluteDragEnabled = value;
            return this;
        }

        public virtual MenuBarBuilder AbsoluteDockEnabled(bool value)
        {
            _menubar.AbsoluteDockEnabled = value;
            return this;
        }

        public virtual MenuBarBuilder AbsoluteDockPaddingAdjust(bool value)
        {
            _menubar.AbsoluteDockPaddingAdjust = value;
            return this;
        }

        public virtual MenuBarBuilder DisplayMode(DisplayModeConstants value)
        {
            _menubar.DisplayMode = value;
            return this;
        }

        /// <summary>
        /// Case-sensitive Enum.Parse on a DisplayModeConstants name. An unknown name throws
        /// ArgumentException and null throws ArgumentNullException. In both cases the bar's
        /// DisplayMode keeps its old value, because the assignment never runs.
        /// </summary>
        public virtual MenuBarBuilder DisplayMode(string value)
        {
            _menubar.DisplayMode = (DisplayModeConstants)Enum.Parse(typeof(DisplayModeConstants), value);
            return this;
        }

        public virtual MenuBarBuilder AbsoluteDockState(AbsoluteDockStateConstants value)
        {
            _menubar.AbsoluteDockState = value;
            return this;
        }

        /// <summary>
        /// Parses an AbsoluteDockStateConstants name the same way as DisplayMode. A numeric string
        /// such as "0" is accepted as the underlying value without checking that any member has it.
        /// </summary>
        public virtual MenuBarBuilder AbsoluteDockState(string value)
        {
            _menubar.AbsoluteDockState = (AbsoluteDockStateConstants)Enum.Parse(typeof(AbsoluteDockStateConstants), value);
            return this;
        }

        public virtual MenuBarBuilder BorderSize(int value)
        {
            _menubar.BorderSize = value;
            return this;
        }

        /// <summary>
        /// A raw int with no range check. Left and top are set by separate calls, and calling
        /// either one twice keeps the last value.
        /// </summary>
        public virtual MenuBarBuilder AbsoluteLeft(int value)
        {
            _menubar.AbsoluteLeft = value;
            return this;
        }

        public virtual MenuBarBuilder AbsoluteTop(int value)
        {
            _menubar.AbsoluteTop = value;
            return this;
        }

        public virtual MenuBarBuilder OuterHighlightColor(string value)
        {
            _menubar.OuterHighlightColor = value;
            return this;
        }

        public virtual MenuBarBuilder OuterShadowColor(string value)
        {
            _menubar.OuterShadowColor = value;
            return this;
        }

        public virtual MenuBarBuilder InnerHighlightColor(string value)
        {
            _menubar.InnerHighlightColor = value;
            return this;
        }

        public virtual MenuBarBuilder InnerShadowColor(string value)
        {
            _menubar.InnerShadowColor = value;
            return this;
        }

        public virtual MenuBarBuilder BackgroundColor(string value)
        {
            _menubar.BackgroundColor = value;
            return this;
        }

        public virtual MenuBarBuilder SelectedColor(string value)
        {
            _menubar.SelectedColor = value;
            return this;
        }

        public virtual MenuBarBuilder SelectedTextColor(string value)
        {
            _menubar.SelectedTextColor = value;
            return this;
        }

        public virtual MenuBarBuilder SelectedHighlightColor(string value)
        {
            _menubar.SelectedHighlightColor = value;
            return this;
        }

        public virtual MenuBarBuilder SelectedShadowColor(string value)
        {
            _menubar.SelectedShadowColor = value;
            return this;
        }

        public virtual MenuBarBuilder HoverColor(string value)
        {
            _menubar.HoverColor = value;
            return this;
        }

        public virtual MenuBarBuilder HoverTextColor(string value)
        {
            _menubar.HoverTextColor = value;
            return this;
        }

        public virtual MenuBarBuilder HoverHighlightColor(string value)
        {
            _menubar.HoverHighlightColor = value;
            return this;
        }

        public virtual MenuBarBuilder HoverShadowColor(string value)
        {
            _menubar.HoverShadowColor = value;
            return this;
        }

        /// <summary>
        /// OnDragEnd, OnDock and OnUnDock take plain strings that are stored unchanged, with no
        /// check in this builder.
        /// </summary>
        public virtual MenuBarBuilder OnDragEnd(string value)
        {
            _menubar.OnDragEnd = value;
            return this;
        }

        public virtual MenuBarBuilder OnDock(string value)
        {
            _menubar.OnDock = value;
            return this;
        }

        public virtual MenuBarBuilder OnUnDock(string value)
        {
            _menubar.OnUnDock = value;
            return this;
        }

        public virtual MenuBarBuilder ShowOnMouseOver(bool value)
        {
            _menubar.ShowOnMouseOver = value;
            return this;
        }

        public virtual MenuBarBuilder DisplayStyle(DisplayStyleConstants value)
        {
            _menubar.DisplayStyle = value;
            return this;
        }

        /// <summary>
        /// Parses a DisplayStyleConstants name like the other string overloads. The typed and
        /// string forms write the same property, so whichever is called last in the chain wins.
        /// </summary>
        public virtual MenuBarBuilder DisplayStyle(string value)
        {
            _menubar.DisplayStyle = (DisplayStyleConstants)Enum.Parse(typeof(DisplayStyleConstants), value);
            return this;
        }

        public virtual MenuBarBuilder ShiftWhenSelected(bool value)
        {
            _menubar.ShiftWhenSelected = value;
            return this;
        }
    }
}
