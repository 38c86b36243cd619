/*
 * Fluent editing of one menu group. GroupBuilder stores a group; each setter writes one value to
 * it and returns itself, while Items opens an ItemsBuilder on the group's item collection inside a
 * lambda. NestedGroupBuilder reuses every GroupBuilder setter for a sub-group that hangs off an
 * item. It starts with no group and only gets one when Add asks the item to create it and repoints
 * the shared field through SetGroup. On a nested builder, Add must therefore come before any other
 * call.
 */
using System;

namespace Norsarex.WebMenu.Mvc
{
    public class GroupBuilder
    {
        /// <summary>
        /// Target of every setter. In a NestedGroupBuilder it is null until Add runs, so any setter
        /// called earlier throws NullReferenceException.
        /// </summary>
        private Group group;

        internal GroupBuilder(Group group)
        {
            this.group = group;
        }

        /// <summary>
        /// Switches the target after construction. Later setters on this builder act on the new
        /// group, while values already written stay on the old one.
        /// </summary>
        internal void SetGroup(Group group)
        {
            this.group = group;
        }

        public virtual GroupBuilder UserData(Object value)
        {
            this.group.UserData = value;
            return this;
        }

        public virtual GroupBuilder ID(string value)
        {
            this.group.ID = value;
            return this;
        }

        public virtual GroupBuilder OuterHighlightColor(string value)
        {
            this.group.OuterHighlightColor = value;
            return this;
        }

        public virtual GroupBuilder OuterShadowColor(string value)
        {
            this.group.OuterShadowColor = value;
            return this;
        }

        public virtual GroupBuilder InnerHighlightColor(string value)
        {
            this.group.InnerHighlightColor = value;
            return this;
        }

        public virtual GroupBuilder InnerShadowColor(string value)
        {
            this.group.InnerShadowColor = value;
            return this;
        }

        public virtual GroupBuilder BackgroundColor(string value)
        {
            this.group.BackgroundColor = value;
            return this;
        }

        public virtual GroupBuilder SelectedColor(string value)
        {
            this.group.SelectedColor = value;
            return this;
        }

        public virtual GroupBuilder BackgroundImage(string value)
        {
            this.group.BackgroundImage = value;
            return this;
        }

        public virtual GroupBuilder Caption(string value)
        {
            this.group.Caption = value;
            return this;
        }

        public virtual GroupBuilder DownLevelURL(string value)
        {
            this.group.DownLevelURL = value;
            return this;
        }

        public virtual GroupBuilder ShowMenuBarItem(bool value)
        {
            this.group.ShowMenuBarItem = value;
            return this;
        }

        public virtual GroupBuilder SelectedHighlightColor(string value)
        {
            this.group.SelectedHighlightColor = value;
            return this;
        }

        public virtual GroupBuilder SelectedShadowColor(string value)
        {
            this.group.SelectedShadowColor = value;
            return this;
        }

        public virtual GroupBuilder SelectedBackgroundImage(string value)
        {
            this.group.SelectedBackgroundImage = value;
            return this;
        }

        public virtual GroupBuilder OnMenuBarClick(string value)
        {
            this.group.OnMenuBarClick = value;
            return this;
        }

        public virtual GroupBuilder IconWidth(int value)
        {
            this.group.IconWidth = value;
            return this;
        }

        public virtual GroupBuilder IconHeight(int value)
        {
            this.group.IconHeight = value;
            return this;
        }

        public virtual GroupBuilder IconPaddingRight(int value)
        {
            this.group.IconPaddingRight = value;
            return this;
        }

        public virtual GroupBuilder IconImage(string value)
        {
            this.group.IconImage = value;
            return this;
        }

        public virtual GroupBuilder IconToolTip(string value)
        {
            this.group.IconToolTip = value;
            return this;
        }

        public virtual GroupBuilder ClickOnMouseDown(bool value)
        {
            this.group.ClickOnMouseDown = value;
            return this;
        }

        public virtual GroupBuilder HtmlAboveItems(string value)
        {
            this.group.HtmlAboveItems = value;
            return this;
        }

        public virtual GroupBuilder HtmlBelowItems(string value)
        {
            this.group.HtmlBelowItems = value;
            return this;
        }

        public virtual GroupBuilder Enabled(bool value)
        {
            this.group.Enabled = value;
            return this;
        }

        public virtual GroupBuilder DisabledIconImage(string value)
        {
            this.group.DisabledIconImage = value;
            return this;
        }


        /// <summary>
        /// The lambda runs at once, before this method returns, so the group must already be set. A
        /// fresh ItemsBuilder is built on each call over whatever group.Items returns, and a null
        /// lambda throws NullReferenceException.
        /// </summary>
        public virtual GroupBuilder Items(Action<ItemsBuilder> items)
        {
            var itemsBuilder = new ItemsBuilder(this.group.Items);
            items(itemsBuilder);
            return this;
        }
    }

    /// <summary>
    /// Handed to the lambda of ItemBuilder.Group. It keeps the owning item so that Add can create
    /// the sub-group there.
    /// </summary>
    public class NestedGroupBuilder : GroupBuilder
    {
        private Item item;

        /// <summary>
        /// base(null) leaves the inherited group empty, so a chain must begin with Add, e.g.
        /// item.Group(g =&gt; g.Add().Caption("More")). Calling g.Caption("More") without Add
        /// throws NullReferenceException.
        /// </summary>
        internal NestedGroupBuilder(Item item) : base(null)
        {
            this.item = item;
        }

        /// <summary>
        /// Each call asks the item for a new group through AddGroup and points this builder at it;
        /// what a second call does to the first sub-group is up to Item.AddGroup. It returns
        /// NestedGroupBuilder so that Add stays reachable, while the inherited setters that follow
        /// return GroupBuilder.
        /// </summary>
        public virtual NestedGroupBuilder Add()
        {
            var nested = this.item.AddGroup();
            this.SetGroup(nested);
            return this;
        }
    }
}
