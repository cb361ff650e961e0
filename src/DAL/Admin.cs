/*
 * An admin account entity with a key, a user name and stored password text.
 */
namespace DAL.Entities
{
    public class Admin
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
