/*
 * Serves the site's root page by returning its default view.
 */
using System.Web.Mvc;

namespace Samples.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
