/*
 * Entity row for the healthcares set: name, whole-number price, image file name and pid.
 */
namespace mypharmacy.Models
{
    public partial class healthcare
    {
        public int Id { get; set; }
        public string healthname { get; set; }
        public int halthprice { get; set; }
        public string healthimage { get; set; }
        public int pid { get; set; }
    }
}
