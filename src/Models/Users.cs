/*
 * Username is the SQLite primary key, so usernames are unique there.
 */
using SQLite;

namespace BOOSTER.Models
{
    public class Users
    {
        [PrimaryKey]
        public string Username { get; set; }
        public string Password { get; set; }
        public string Salt { get; set; }
    }

}
