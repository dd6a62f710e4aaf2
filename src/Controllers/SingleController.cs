/*
 * Shows a quick view of one product by Id. It searches the medicine, surgical, consumer and
 * healthcare tables in that order and takes the first match. The row is copied into a mysingle and
 * handed to the view through ViewBag.single rather than as the model. The context is created per
 * controller instance and disposed with it.
 */
using mypharmacy.Models;
using System;
using System.Web;
using System.Web.Mvc;
namespace mypharmacy.Controllers
{
    public class SingleController : Controller
    {

        // GET: Single
        pharmacydatabaseEntities7 db = new pharmacydatabaseEntities7();
        public ActionResult QuickView(int id)
        {  mysingle m = new mysingle();
            medicine s = db.medicines.Find(id);
            if (s != null)
            {
                m.Id = s.Id;
                m.pid = s.pid;
                m.name = s.medicinename;
                m.price = s.medicineprice;
                m.image = s.medicineimage;
                ViewBag.single = m;
                return View();
            }
            surgical ss = db.surgicals.Find(id);
            if (ss != null)
            {
                m.Id = ss.Id;
                m.pid = ss.pid;
                m.name = ss.surgicalname;
                m.price = ss.surgicalprice;
                m.image = ss.surgicalimage;
                ViewBag.single = m;
                return View();
            }
            consumer c = db.consumers.Find(id);
            if (c != null)
            {
                m.Id = c.Id;
                m.pid = c.pid;
                m.name = c.consumername;
                m.price = c.consumerprice;
                m.image = c.consumerimage;
                ViewBag.single = m;
                return View();

            }
            healthcare h = db.healthcares.Find(id);
            if(h!= null)
            {
                m.Id = h.Id;
                m.pid = h.pid;
                m.name = h.healthname;
                m.price = h.halthprice;
                m.image = h.healthimage;
                ViewBag.single = m;
                return View();

            }
            // With no match the view still renders, but ViewBag.single is never set, so the view
            // reads null.
            return View();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing) db.Dispose();
            base.Dispose(disposing);
        }
    }
}
