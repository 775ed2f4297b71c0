/*
 * User account row; password holds the base64 salt-and-hash string after sign-up, but the plain
 * text when bound from the login form.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace Virssa.Models
{
    public class registerdUser
    {
        public int Id { get; set; }

        [Required(ErrorMessage = "UserName must be Required")]
        [Display(Name = "username")]
        public string username { get; set; }

        [Required(ErrorMessage = "Email must be Required")]
        public string email { get; set; }

        [Required(ErrorMessage = "Password must be Required")]
        public string password { get; set; }
    }
}
