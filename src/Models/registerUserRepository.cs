using System;
using System.Linq;
using System.Web;

namespace Virssa.Models
{
    public class registerUserRepository : IUserRegistration
    {
        public void addUsersInRegister(registerdUser user)
        {
            Database1Entities1 obj = new Database1Entities1() { registerdUsers = { user } };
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
            int found = (from z in obj.registerdUsers where z.username.Equals(user.username) && z.password.Equals(user.password) select z).Count();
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
                int userId = id.Id;
                return userId;
            }
            return 0;
        }
    }
}
