/*
 * Flat view model that the controllers fill from any one of the four product tables, unifying
 * their differently named columns.
 */
using System.Web;
namespace mypharmacy.Models
{
    public class mysingle
    {
        public int Id { get; set; }
        public string name { get; set; }
        public int price { get; set; }
        public string image { get; set; }
        public int pid { get; set; }
    }
}
