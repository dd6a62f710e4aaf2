/*
 * Entity row for the medicines set: name, whole-number price, image file name and pid.
 */
namespace mypharmacy.Models
{
    public partial class medicine
    {
        public int Id { get; set; }
        public string medicinename { get; set; }
        public int medicineprice { get; set; }
        public string medicineimage { get; set; }
        public int pid { get; set; }
    }
}
