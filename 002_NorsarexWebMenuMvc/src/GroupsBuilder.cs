/*
 * Fluent access to the menu's top-level group collection, handed to the lambda of
 * WebMenuBuilder.Groups. Get and Add return a new GroupBuilder on the chosen or created group, so
 * the chain moves down into that group. UserData, Remove and Clear return this builder, so more
 * collection calls can follow.
 */
using System;
using System.Collections.Generic;

namespace Norsarex.WebMenu.Mvc
{
    public class GroupsBuilder
    {
        private Groups groups;

        internal GroupsBuilder(Groups groups)
        {
            this.groups = groups;
        }

        public virtual GroupsBuilder UserData(Object value)
        {
            this.groups.UserData = value;
            return this;
        }

        /// <summary>
        /// The int and string overloads both go straight to the collection's indexer, and each call
        /// wraps the result in a new builder. How a bad index or a missing key is handled is
        /// decided by the collection.
        /// </summary>
        public virtual GroupBuilder Get(int index)
        {
            var group = this.groups[index];
            var groupBuilder = new GroupBuilder(group);
            return groupBuilder;
        }

        public virtual GroupBuilder Get(string index)
        {
            var group = this.groups[index];
            var groupBuilder = new GroupBuilder(group);
            return groupBuilder;
        }

        public virtual GroupBuilder Add(int index)
        {
            var group = this.groups.Add(index);
            var groupBuilder = new GroupBuilder(group);
            return groupBuilder;
        }

        public virtual GroupBuilder Add()
        {
            var group = this.groups.Add();
            var groupBuilder = new GroupBuilder(group);
            return groupBuilder;
        }

        public virtual GroupsBuilder Remove(int index)
        {
            this.groups.Remove(index);
            return this;
        }

        public virtual GroupsBuilder Remove(string index)
        {
            this.groups.Remove(index);
            return this;
        }

        public virtual GroupsBuilder Clear()
        {
            this.groups.Clear();
            return this;
        }
    }
}
