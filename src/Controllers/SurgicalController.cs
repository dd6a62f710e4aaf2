/*
 * Lists every surgical row for the Surgical view, loading the table in full through its own
 * context, which is disposed along with the controller.
 */
using mypharmacy.Models;
using System.Linq;
using System.Web;
using System.Web.Mvc;
namespace mypharmacy.Controllers
{
    public class SurgicalController : Controller
    {
        pharmacydatabaseEntities7 db = new pharmacydatabaseEntities7();
        public ActionResult Surgical()
        {
            return View(db.surgicals.ToList());
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing) db.Dispose();
            base.Dispose(disposing);
        }
    }
    }
