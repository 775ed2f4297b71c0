/*
 * Stores users and checks logins against salted PBKDF2 hashes. Sign-up replaces the plain password
 * with the hash before saving; login recomputes the hash with the salt taken from the front of
 * each stored value and compares strings. Name checks and id lookups query registerdUsers by exact
 * user name.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Web;

namespace Virssa.Models
{
    public class registerUserRepository : IUserRegistration
    {
        public void addUsersInRegister(registerdUser user)
        {
            // A new random 16-byte salt per user, so equal passwords are stored differently.
            byte[] salt = new byte[16];
            RandomNumberGenerator.Create().GetBytes(salt);
            user.password = hashPassword(user.password, salt);
            Database1Entities1 obj = new Database1Entities1();
            obj.registerdUsers.Add(user);
            obj.SaveChanges();
        }

        public bool ICheckUserName(string userName)
        {
            Database1Entities1 obj = new Database1Entities1();
            int found = (from u in obj.registerdUsers where u.username.Equals(userName) select u).Count();
            if (found > 0)
                return true;
            else
                return false;
        }

        public bool IloginUser(registerdUser user)
        {
            Database1Entities1 obj = new Database1Entities1();
            // Decoding the stored base64 gives salt plus key, and hashPassword uses only its first
            // 16 bytes, the salt. AsEnumerable moves the comparison into memory, since the hash
            // cannot run in the database.
            int found = (from z in obj.registerdUsers where z.username.Equals(user.username) select z.password).AsEnumerable()
                .Count(p => user.password != null && p == hashPassword(user.password, Convert.FromBase64String(p)));
            if (found > 0)
                return true;
            else
                return false;
        }

        public int getUserId(string name)
        {
            Database1Entities1 obj = new Database1Entities1();
            var data = from x in obj.registerdUsers where x.username.Equals(name) select new { x.Id };
            foreach(var id in data)
            {
                return id.Id;
            }
            // Returns the first match's id, or 0 when no user has the name.
            return 0;
        }

        // A password is stored as base64 of its 16-byte salt followed by its PBKDF2 key with that salt
        private static string hashPassword(string password, byte[] salt)
        {
            Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(password, salt.Take(16).ToArray(), 10000);
            return Convert.ToBase64String(kdf.Salt.Concat(kdf.GetBytes(32)).ToArray());
        }
    }
}
