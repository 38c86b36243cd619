/*
 * Wraps a WebMenu of its own, created in the constructor and not shared with any WebMenuBuilder,
 * and exposes loading and saving of its state and XML files. All four calls act on that one
 * instance. A save therefore writes whatever earlier loads on the same Persister left in it.
 */
using System.ComponentModel;
using System.Linq;
using System.Web.Mvc;

namespace Norsarex.WebMenu.Mvc
{
    public class Persister
    {
        private WebMenu webmenu;

        public Persister()
        {
            this.webmenu = new WebMenu();
        }

        [Description("Loads the webmenu state from the specified file.")]
        public virtual void LoadState(string file)
        {
            webmenu.LoadState(file);
        }

        [Description("Saves the webmenu state to the specified file.")]
        public virtual void SaveState(string file)
        {
            webmenu.SaveState(file);
        }

        [Description("Loads the webmenu xml from the specified file.")]
        public virtual void LoadXml(string file)
        {
            webmenu.LoadXml(file);
        }

        [Description("Saves the webmenu xml to the specified file.")]
        public virtual void SaveXml(string file)
        {
            webmenu.SaveXml(file);
        }
    }
}
