/*
 * Entity row for the surgicals set: name, whole-number price, image file name and pid.
 */
namespace mypharmacy.Models
{
    public partial class surgical
    {
        public int Id { get; set; }
        public string surgicalname { get; set; }
        public int surgicalprice { get; set; }
        public string surgicalimage { get; set; }
        public int pid { get; set; }
    }
}
