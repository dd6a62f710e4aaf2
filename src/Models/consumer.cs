/*
 * Entity row for the consumers set: name, whole-number price, image file name and pid.
 */
namespace mypharmacy.Models
{
    public partial class consumer
    {
        public int Id { get; set; }
        public string consumername { get; set; }
        public int consumerprice { get; set; }
        public string consumerimage { get; set; }
        public int pid { get; set; }
    }
}
