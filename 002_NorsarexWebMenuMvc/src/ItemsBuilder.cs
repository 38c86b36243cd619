/*
 * Fluent access to one group's item collection, handed to the lambda of GroupBuilder.Items. Get
 * and Add step down into a fresh ItemBuilder on the chosen or created item. UserData, Remove and
 * Clear stay on this builder, so more collection calls can follow.
 */
using System;
using System.Collections.Generic;

namespace Norsarex.WebMenu.Mvc
{
    public class ItemsBuilder
    {
        private Items items;

        internal ItemsBuilder(Items items)
        {
            this.items = items;
        }

        public virtual ItemsBuilder UserData(Object value)
        {
            this.items.UserData = value;
            return this;
        }

        public virtual ItemBuilder Get(int index)
        {
            var item = this.items[index];
            var itemBuilder = new ItemBuilder(item);
            return itemBuilder;
        }

        public virtual ItemBuilder Get(string index)
        {
            var item = this.items[index];
            var itemBuilder = new ItemBuilder(item);
            return itemBuilder;
        }

        /// <summary>
        /// The index goes straight to Items.Add and the new item is wrapped as returned. Where it
        /// lands, and what an out-of-range index does, is decided by Items.
        /// </summary>
        public virtual ItemBuilder Add(int index)
        {
            var item = this.items.Add(index);
            var itemBuilder = new ItemBuilder(item);
            return itemBuilder;
        }

        public virtual ItemBuilder Add()
        {
            var item = this.items.Add();
            var itemBuilder = new ItemBuilder(item);
            return itemBuilder;
        }

        public virtual ItemsBuilder Remove(int index)
        {
            this.items.Remove(index);
            return this;
        }

        public virtual ItemsBuilder Remove(string index)
        {
            this.items.Remove(index);
            return this;
        }

        public virtual ItemsBuilder Clear()
        {
            this.items.Clear();
            return this;
        }
    }
}
