/*
 * Entity row for the users set: email, password and a role string.
 */
namespace mypharmacy.Models
{
    public partial class user
    {
        public int Id { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Role { get; set; }
    }
}
