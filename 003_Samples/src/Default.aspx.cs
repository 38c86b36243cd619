/*
 * Hands the request to the MVC handler with the path temporarily rewritten to the application
 * root, then restores the original path.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Samples
{
    public class _Default : System.Web.UI.Page
    {
        public void Page_Load(object sender, EventArgs e)
        {
            string currentPath = Request.Path;
            // The MVC handler then sees the application root rather than this page's own path.
            System.Web.HttpContext.Current.RewritePath(Request.ApplicationPath, /* setClientFilePath = */ false);
            System.Web.IHttpHandler httpHandler = new System.Web.Mvc.MvcHttpHandler();
            httpHandler.ProcessRequest(System.Web.HttpContext.Current);
            // Restores the path saved before the rewrite.
            System.Web.HttpContext.Current.RewritePath(currentPath, /* setClientFilePath = */ false);
        }
    }
}
