/*
 * Signs users in: GET shows the form, and POST looks for a user whose email and password both
 * match. On a match the email goes into Session["username"] and the browser is redirected to
 * Medicine/ViewMedicine; otherwise TempData gets an alert script and the form is shown again.
 */
using mypharmacy.Models;
using System.Linq;
using System.Web.Mvc;
namespace mypharmacy.Controllers
{
    public class UserController : Controller
    {
        /// <summary>
        /// Each controller instance opens its own context and closes it in Dispose.
        /// </summary>
        pharmacydatabaseEntities7 db = new pharmacydatabaseEntities7();
        public ActionResult Login()
        {
            return View();
        }
        [HttpPost]
        public ActionResult Login(string Email, string Password)
        {
            user u = db.users.FirstOrDefault(x => x.Email == Email && x.Password == Password);
            if (u == null)
            {
                TempData["msg"] = "<script>alert(' Wrong email or password...!');</script>";
                return View();
            }
            Session["username"] = u.Email;
            return RedirectToAction("ViewMedicine", "Medicine");
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing) db.Dispose();
            base.Dispose(disposing);
        }
    }
}
