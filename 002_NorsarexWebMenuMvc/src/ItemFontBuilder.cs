/*
 * Fluent setters for the item font, matching ButtonFontBuilder member for member.
 * WebMenuBuilder.ItemFont passes in the menu's item font and the constructor stores it. Each
 * method assigns one value to the matching property and returns the same builder for chaining.
 * Padding values are ints and the text settings are strings, all assigned without checks or
 * conversion.
 */
using System;

namespace Norsarex.WebMenu.Mvc
{
    public class ItemFontBuilder
    {
        private ItemFont font;

        /// <summary>
        /// Internal, so the only way in is WebMenuBuilder.ItemFont. A null font would make each
        /// setter throw NullReferenceException.
        /// </summary>
        internal ItemFontBuilder(ItemFont font)
        {
            this.font = font;
        }

        public virtual ItemFontBuilder PaddingLeft(int value)
        {
            this.font.PaddingLeft = value;
            return this;
        }

        public virtual ItemFontBuilder PaddingRight(int value)
        {
            this.font.PaddingRight = value;
            return this;
        }

        public virtual ItemFontBuilder PaddingTop(int value)
        {
            this.font.PaddingTop = value;
            return this;
        }

        public virtual ItemFontBuilder PaddingBottom(int value)
        {
            this.font.PaddingBottom = value;
            return this;
        }

        public virtual ItemFontBuilder UserData(Object value)
        {
            this.font.UserData = value;
            return this;
        }

        public virtual ItemFontBuilder Color(string value)
        {
            this.font.Color = value;
            return this;
        }

        public virtual ItemFontBuilder Size(string value)
        {
            this.font.Size = value;
            return this;
        }

        public virtual ItemFontBuilder Family(string value)
        {
            this.font.Family = value;
            return this;
        }

        public virtual ItemFontBuilder Weight(string value)
        {
            this.font.Weight = value;
            return this;
        }

        public virtual ItemFontBuilder Style(string value)
        {
            this.font.Style = value;
            return this;
        }

        public virtual ItemFontBuilder TextDecoration(string value)
        {
            this.font.TextDecoration = value;
            return this;
        }
    }
}
