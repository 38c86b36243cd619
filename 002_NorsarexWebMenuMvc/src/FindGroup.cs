/*
 * Lookup builders behind WebMenuBuilder.FindGroup and FindItem. Each holds the menu, and Find
 * passes the identifier to the menu's own search. It then wraps the result in a fresh GroupBuilder
 * or ItemBuilder, so chained edits can follow.
 */
namespace Norsarex.WebMenu.Mvc
{
    public class FindGroupBuilder
    {
        private WebMenu webmenu;

        internal FindGroupBuilder(WebMenu webmenu)
        {
            this.webmenu = webmenu;
        }

        public virtual GroupBuilder Find(string identifier)
        {
            var group = webmenu.FindGroup(identifier);
            var groupBuilder = new GroupBuilder(group);
            return groupBuilder;
        }
    }

    public class FindItemBuilder
    {
        private WebMenu webmenu;

        internal FindItemBuilder(WebMenu webmenu)
        {
            this.webmenu = webmenu;
        }

        public virtual ItemBuilder Find(string identifier)
        {
            var item = webmenu.FindItem(identifier);
            var itemBuilder = new ItemBuilder(item);
            return itemBuilder;
        }
    }
}
