/*
 * Fluent setters for a button font. The constructor stores the font handed in by
 * WebMenuBuilder.ButtonFont, and each method assigns one value to the matching property of that
 * stored font. Each method then returns the same builder, so calls can be chained inside one
 * lambda. Nothing is checked or converted here: padding takes ints, and colour, size, family,
 * weight, style and decoration take strings that are assigned unchanged.
 */
using System;

namespace Norsarex.WebMenu.Mvc
{
    public class ButtonFontBuilder
    {
        private ButtonFont font;

        /// <summary>
        /// Internal, so callers outside the assembly reach it only through
        /// WebMenuBuilder.ButtonFont. A null font is stored as is, and the first setter would then
        /// throw NullReferenceException.
        /// </summary>
        internal ButtonFontBuilder(ButtonFont font)
        {
            this.font = font;
        }

        public virtual ButtonFontBuilder PaddingLeft(int value)
        {
            this.font.PaddingLeft = value;
            return this;
        }

        public virtual ButtonFontBuilder PaddingRight(int value)
        {
            this.font.PaddingRight = value;
            return this;
        }

        public virtual ButtonFontBuilder PaddingTop(int value)
        {
            this.font.PaddingTop = value;
            return this;
        }

        public virtual ButtonFontBuilder PaddingBottom(int value)
        {
            this.font.PaddingBottom = value;
            return this;
        }

        public virtual ButtonFontBuilder UserData(Object value)
        {
            this.font.UserData = value;
            return this;
        }

        public virtual ButtonFontBuilder Color(string value)
        {
            this.font.Color = value;
            return this;
        }

        public virtual ButtonFontBuilder Size(string value)
        {
            this.font.Size = value;
            return this;
        }

        public virtual ButtonFontBuilder Family(string value)
        {
            this.font.Family = value;
            return this;
        }

        public virtual ButtonFontBuilder Weight(string value)
        {
            this.font.Weight = value;
            return this;
        }

        public virtual ButtonFontBuilder Style(string value)
        {
            this.font.Style = value;
            return this;
        }

        public virtual ButtonFontBuilder TextDecoration(string value)
        {
            this.font.TextDecoration = value;
            return this;
        }
    }
}
