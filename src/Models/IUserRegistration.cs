/*
 * User account operations, bound to registerUserRepository: sign-up, name lookup, login check and
 * id lookup.
 */
using System.Web;

namespace Virssa.Models
{
    public interface IUserRegistration
    {
        void addUsersInRegister(registerdUser user);
        
        bool ICheckUserName(string userName);

        bool IloginUser(registerdUser user);

       int getUserId(string name);
    }
}
