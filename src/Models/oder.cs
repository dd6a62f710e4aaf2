/*
 * Entity row for the oders set, holding a customer's email, name, telephone, address and city as
 * text.
 */
namespace mypharmacy.Models
{
    public partial class oder
    {
        public int Id { get; set; }
        public string email { get; set; }
        public string name { get; set; }
        public string telephone { get; set; }
        public string address { get; set; }
        public string city { get; set; }
    }
}
