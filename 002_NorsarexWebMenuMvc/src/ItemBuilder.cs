/*
 * Fluent editing of one menu item, reached from ItemsBuilder.Get or Add, or from
 * FindItemBuilder.Find. Each setter writes one value to the stored item and returns the same
 * builder. The enum-valued Style has a typed overload and a string overload parsed by name. Group
 * opens a NestedGroupBuilder that creates a sub-group under the item, and RemoveGroup hands
 * removal to the item, so both can appear in one chain.
 */
using System;

namespace Norsarex.WebMenu.Mvc
{
    public class ItemBuilder
    {
        private Item item;

        internal ItemBuilder(Item item)
        {
            // Stored as given: ItemsBuilder and FindItemBuilder pass whatever the collection or
            // search returned. A null item makes every setter throw NullReferenceException.
            this.item = item;
        }

        public virtual ItemBuilder UserData(Object value)
        {
            this.item.UserData = value;
            return this;
        }

        public virtual ItemBuilder Caption(string value)
        {
            this.item.Caption = value;
            return this;
        }

        public virtual ItemBuilder Style(StyleConstants value)
        {
            this.item.Style = value;
            return this;
        }

        /// <summary>
        /// Enum.Parse here is case-sensitive and needs a StyleConstants member name. A name that
        /// does not match throws ArgumentException and null throws ArgumentNullException, both
        /// before Style changes. A digit string such as "1" is taken as the underlying number even
        /// if no member has that value.
        /// </summary>
        public virtual ItemBuilder Style(string value)
        {
            this.item.Style = (StyleConstants)Enum.Parse(typeof(StyleConstants), value);
            return this;
        }

        public virtual ItemBuilder DividerHeight(int value)
        {
            this.item.DividerHeight = value;
            return this;
        }

        public virtual ItemBuilder DividerColor(string value)
        {
            this.item.DividerColor = value;
            return this;
        }

        public virtual ItemBuilder URL(string value)
        {
            this.item.URL = value;
            return this;
        }

        public virtual ItemBuilder OnClick(string value)
        {
            this.item.OnClick = value;
            return this;
        }

        public virtual ItemBuilder Enabled(bool value)
        {
            this.item.Enabled = value;
            return this;
        }

        public virtual ItemBuilder IconWidth(int value)
        {
            this.item.IconWidth = value;
            return this;
        }

        public virtual ItemBuilder IconHeight(int value)
        {
            this.item.IconHeight = value;
            return this;
        }

        public virtual ItemBuilder IconPaddingRight(int value)
        {
            this.item.IconPaddingRight = value;
            return this;
        }

        public virtual ItemBuilder IconImage(string value)
        {
            this.item.IconImage = value;
            return this;
        }

        public virtual ItemBuilder SelectedIconImage(string value)
        {
            this.item.SelectedIconImage = value;
            return this;
        }

        public virtual ItemBuilder BackgroundColor(string value)
        {
            this.item.BackgroundColor = value;
            return this;
        }

        public virtual ItemBuilder SelectedColor(string value)
        {
            this.item.SelectedColor = value;
            return this;
        }

        public virtual ItemBuilder BackgroundImage(string value)
        {
            this.item.BackgroundImage = value;
            return this;
        }

        public virtual ItemBuilder CssClass(string value)
        {
            this.item.CssClass = value;
            return this;
        }

        public virtual ItemBuilder DividerImage(string value)
        {
            this.item.DividerImage = value;
            return this;
        }

        public virtual ItemBuilder DividerImageAlignment(string value)
        {
            this.item.DividerImageAlignment = value;
            return this;
        }

        public virtual ItemBuilder DividerBackgroundImage(string value)
        {
            this.item.DividerBackgroundImage = value;
            return this;
        }

        public virtual ItemBuilder OnMouseOver(string value)
        {
            this.item.OnMouseOver = value;
            return this;
        }

        public virtual ItemBuilder OnMouseOut(string value)
        {
            this.item.OnMouseOut = value;
            return this;
        }

        public virtual ItemBuilder DisabledIconImage(string value)
        {
            this.item.DisabledIconImage = value;
            return this;
        }

        public virtual ItemBuilder ID(string value)
        {
            this.item.ID = value;
            return this;
        }

        public virtual ItemBuilder SelectedHighlightColor(string value)
        {
            this.item.SelectedHighlightColor = value;
            return this;
        }

        public virtual ItemBuilder SelectedShadowColor(string value)
        {
            this.item.SelectedShadowColor = value;
            return this;
        }

        public virtual ItemBuilder SelectedBackgroundImage(string value)
        {
            this.item.SelectedBackgroundImage = value;
            return this;
        }

        /// <summary>
        /// The nested builder gets the item, not a group, so the lambda must call Add, which
        /// creates the sub-group, before any setter. The lambda runs synchronously and this returns
        /// the item builder, so chaining continues on the item, e.g. i.Group(g =&gt;
        /// g.Add().Caption("Sub")).URL("/x").
        /// </summary>
        public virtual ItemBuilder Group(Action<NestedGroupBuilder> nested)
        {
            var nestedBuilder = new NestedGroupBuilder(this.item);
            nested(nestedBuilder);
            return this;
        }

        /// <summary>
        /// Delegates to Item.RemoveGroup and returns this builder, so item setters can still follow
        /// in the chain.
        /// </summary>
        public virtual ItemBuilder RemoveGroup()
        {
            this.item.RemoveGroup();
            return this;
        }
    }
}
