/*
 * Serves the catalogue pages and the admin actions that add, edit and delete items across four
 * tables (medicines, surgicals, consumers, healthcares). All four share the shape Id, name, int
 * price, image and pid. Read actions copy whichever row matches an Id into a mysingle, so one view
 * can show any kind. Edit GET finds an item and stores its table name in Session["ctgry"]. Edit
 * POST reads that value to choose which entity type to overwrite, so the two must run in that
 * order in the same session. Save, Delete and Edit GET send visitors without Session["username"]
 * back to Medicine.
 */
using mypharmacy.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
namespace mypharmacy.Controllers
{
    public class MedicineController : Controller
    {
        /// <summary>
        /// One context per controller instance, shared by every action in the request and released
        /// in Dispose.
        /// </summary>
        pharmacydatabaseEntities7 db = new pharmacydatabaseEntities7();
        // GET: Medicine
        public ActionResult Medicine()
        {
            // ToList runs the query here, so the view gets a loaded list rather than a live query.
            return View(db.medicines.ToList());
        }
        public ActionResult ViewMedicine()
        {
            return View();
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // Without a logged-in username the delete is refused with a redirect, not an error.
            if (Session["username"] == null)
            {
                return RedirectToAction("Medicine");
            }
            // Only the medicines table is searched, so an Id that exists only in the other three
            // tables yields 404 here.
            medicine m = db.medicines.Find(id);
            if (m == null)
            {
                return HttpNotFound();
            }
            db.medicines.Remove(m);
            db.SaveChanges();
            // TempData survives the redirect and is read once, so the alert script shows on the
            // next page only.
            TempData["msg"] = "<script>alert(' Record has been Deleted...!');</script>";
            return RedirectToAction("ViewMedicine");
        }
        [HttpPost]
        public ActionResult ProductDetails(string name)
        {
            mysingle m = new mysingle();
            // name must hold a numeric Id; int.Parse throws FormatException for anything else.
            // Tables are tried in the order medicine, surgical, consumer, healthcare, and the
            // first match wins, so an Id present in two tables shows the earlier one.
            medicine s = db.medicines.Find(int.Parse(name));
            if (s != null)
            {
                m.Id = s.Id;
                m.pid = s.pid;
                m.name = s.medicinename;
                m.price = s.medicineprice;
                m.image = s.medicineimage;
                // This branch passes the item only as the model; the later branches also put it in
                // ViewBag.single.
                return View(m);
            }
            surgical ss = db.surgicals.Find(int.Parse(name));
            if (ss != null)
            {
                m.Id = ss.Id;
                m.pid = ss.pid;
                m.name = ss.surgicalname;
                m.price = ss.surgicalprice;
                m.image = ss.surgicalimage;
                ViewBag.single = m;
                return View(m);
            }
            consumer c = db.consumers.Find(int.Parse(name));
            if (c != null)
            {
                m.Id = c.Id;
                m.pid = c.pid;
                m.name = c.consumername;
                m.price = c.consumerprice;
                m.image = c.consumerimage;
               
                   ViewBag.single = m;
                return View(m);

            }
            healthcare h = db.healthcares.Find(int.Parse(name));
            if (h != null)
            {
                m.Id = h.Id;
                m.pid = h.pid;
                m.name = h.healthname;
                m.price = h.halthprice;
                m.image = h.healthimage;
                ViewBag.single = m;

                return View(m);

            }
            // Reached only when none of the four tables holds the Id.
            return HttpNotFound();
        }






        public ActionResult AddMedicine()
        {
            return View();
        }
        [HttpPost]
        public ActionResult Save(string medicinename, string medicineprice,string ctgry)
        {
            if (Session["username"] == null)
            {
                return RedirectToAction("Medicine");
            }
            // ctgry picks the target table. The four branches differ only in entity type and
            // property names, and any other value falls through to the last redirect.
            if (ctgry == "consumer")
            {

                HttpPostedFileBase file = null;
                // Every uploaded image is written to ~/UplodedImages under its own file name,
                // overwriting a file of the same name, and non-images are skipped. After the loop,
                // file holds the last upload, so the record gets that file's name: with uploads
                // a.png then b.txt, a.png is saved but the image column is null.
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    file = Request.Files[i];
                    if (ImageName(file) != null) file.SaveAs(Server.MapPath("~/UplodedImages/" + ImageName(file)));
                }

                consumer m = new consumer();
                m.consumername = medicinename;
                // Convert.ToInt32 turns a missing price into 0 and throws FormatException on
                // non-numeric text; by then the images are already on disk.
                m.consumerprice = Convert.ToInt32(medicineprice);
                m.consumerimage = ImageName(file);
                db.consumers.Add(m);
                db.SaveChanges();

                TempData["msg"] = "<script>alert(' Record has been Saved...!');</script>";
                // Redirect takes a URL relative to the current one, so from /Medicine/Save this
                // lands on /Medicine/AddMedicine.
                return Redirect("AddMedicine");
            }
            if (ctgry == "healthcare")
            {

                HttpPostedFileBase file = null;
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    file = Request.Files[i];
                    if (ImageName(file) != null) file.SaveAs(Server.MapPath("~/UplodedImages/" + ImageName(file)));
                }

                healthcare m = new healthcare();
                m.healthname = medicinename;
                m.halthprice = Convert.ToInt32(medicineprice);
                m.healthimage = ImageName(file);
                db.healthcares.Add(m);
                db.SaveChanges();

                TempData["msg"] = "<script>alert(' Record has been Saved...!');</script>";
                return Redirect("AddMedicine");
            }
            if (ctgry == "surgical")
            {
                HttpPostedFileBase file = null;
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    file = Request.Files[i];
                    if (ImageName(file) != null) file.SaveAs(Server.MapPath("~/UplodedImages/" + ImageName(file)));
                }

                surgical m = new surgical();
                m.surgicalname = medicinename;
                m.surgicalprice = Convert.ToInt32(medicineprice);
                m.surgicalimage = ImageName(file);
                db.surgicals.Add(m);
                db.SaveChanges();

                TempData["msg"] = "<script>alert(' Record has been Saved...!');</script>";
                return Redirect("AddMedicine");
            }
            if (ctgry == "medicine")
            {






                HttpPostedFileBase file = null;
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    file = Request.Files[i];
                    if (ImageName(file) != null) file.SaveAs(Server.MapPath("~/UplodedImages/" + ImageName(file)));
                }

                medicine m = new medicine();
                m.medicinename = medicinename;
                m.medicineprice = Convert.ToInt32(medicineprice);
                m.medicineimage = ImageName(file);
                db.medicines.Add(m);
                db.SaveChanges();

                TempData["msg"] = "<script>alert(' Record has been Saved...!');</script>";
                return Redirect("AddMedicine");
            }
            // Unknown categories are sent to the Httpnotfound path rather than given a 404 result.
            return Redirect("Httpnotfound");
        }
        // The uploaded file's own name, without any folder, or null when it is no image.
        static string ImageName(HttpPostedFileBase file)
        {
            // A null file or file name becomes an empty name, whose empty extension fails the
            // check. Example: "C:\pics\Photo.PNG" gives "Photo.PNG"; the extension is lowercased
            // only for the comparison, so the returned name keeps its case.
            string name = Path.GetFileName(file?.FileName ?? "");
            return new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" }.Contains(Path.GetExtension(name).ToLowerInvariant()) ? name : null;
        }
        public ActionResult Edit(int id)
        {
            if (Session["username"] == null)
            {
                return RedirectToAction("Medicine");
            }
            mysingle m = new mysingle();
            // Same lookup order as ProductDetails. The matching table's name goes into
            // Session["ctgry"] for the POST to use.
            medicine s = db.medicines.Find(id);
            if (s != null)
            {
                m.Id = s.Id;
                m.pid = s.pid;
                m.name = s.medicinename;
                m.price = s.medicineprice;

                m.image = s.medicineimage;
                ViewBag.single = m;
                Session["ctgry"] = "medicine";
                return View(m);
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
                Session["ctgry"] = "surgical";
                return View(m);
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
                Session["ctgry"] = "consumer";
                return View(m);
            }
            healthcare h = db.healthcares.Find(id);
            if (h != null)
            {
                m.Id = h.Id;
                m.pid = h.pid;
                m.name = h.healthname;
                m.price = h.halthprice;

                m.image = h.healthimage;
                ViewBag.single = m;
                Session["ctgry"] = "healthcare";
                return View(m);
            }
            return HttpNotFound();
        }
        [HttpPost]
        public ActionResult Edit(mysingle s)
        {
            // Convert.ToString of a missing session value gives an empty string, so with no
            // earlier GET only the final else runs, which just redirects. Each branch builds a
            // fresh entity and attaches it as Modified, so every column, including image and pid,
            // takes the posted value; an image not posted back is stored as null.
            if (Convert.ToString(Session["ctgry"]).Equals("medicine"))
            {
                medicine m = new medicine();
                m.Id = s.Id;
                m.medicinename = s.name;
                m.medicineprice = s.price;
                m.medicineimage = s.image;
                m.pid = s.pid;
                db.Entry(m).State = System.Data.Entity.EntityState.Modified;
                db.SaveChanges();
                TempData["msg"] = "<script>alert(' Record has been Saved...!');</script>";
                return RedirectToAction("ViewMedicine");
            }
            else if (Convert.ToString(Session["ctgry"]).Equals("healthcare"))
            {
                healthcare c=new healthcare();
                c.Id = s.Id;
                c.healthname = s.name;
                c.halthprice = s.price;
                c.healthimage = s.image;
                c.pid = s.pid;
                db.Entry(c).State = System.Data.Entity.EntityState.Modified;
                db.SaveChanges();
                // The healthcare, consumer and surgical branches fall through to the final
                // redirect, which reaches the same page as the medicine branch.
                TempData["msg"] = "<script>alert(' Record has been Saved...!');</script>";

            }
            else if (Convert.ToString(Session["ctgry"]).Equals("consumer"))
            {
                consumer m = new consumer();
                m.Id = s.Id;
                m.consumername = s.name;
                m.consumerprice = s.price;
                m.consumerimage = s.image;
                m.pid = s.pid;
                db.Entry(m).State = System.Data.Entity.EntityState.Modified;
                db.SaveChanges();
                TempData["msg"] = "<script>alert(' Record has been Saved...!');</script>";

            }
            else if (Convert.ToString(Session["ctgry"]).Equals("surgical"))
            {
                surgical m = new surgical();
                m.Id = s.Id;
                m.surgicalname = s.name;
                m.surgicalprice = s.price;
                m.surgicalimage = s.image;
                m.pid = s.pid;
                db.Entry(m).State = System.Data.Entity.EntityState.Modified;
                db.SaveChanges();
                TempData["msg"] = "<script>alert(' Record has been Saved...!');</script>";

            }
            else
            {
                return RedirectToAction("ViewMedicine");
            }
      
            return RedirectToAction("ViewMedicine");
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the context created with the controller; disposing is false only when
            // called from a finalizer.
            if (disposing) db.Dispose();
            base.Dispose(disposing);
        }
    }

   
}
