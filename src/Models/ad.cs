/*
 * Ad record mapped to the ads table and bound from the post-ad and edit forms; the Required rules
 * are checked by MVC model binding and again by Entity Framework when changes are saved.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace Virssa.Models
{
    public class ad
    {
        public int Id { get; set; }

        [Required(ErrorMessage = "Title must be Required")]
        [Display(Name = "title")]
        public string title { get; set; }

        /// <summary>
        /// Holds a site-relative path such as \Files\42817cat.png set by PostAdController, not the
        /// image bytes.
        /// </summary>
        [Required(ErrorMessage = "Ad Image must be Required")]
        public string photo { get; set; }

        [Required(ErrorMessage = "Description must be Required")]
        public string description { get; set; }

        [Required(ErrorMessage = "Ad Price must be Required")]
        public string price { get; set; }

        [Required(ErrorMessage = "Contact Name must be Required")]
        public string contactName { get; set; }

        [Required(ErrorMessage = "Email must be Required")]
        [DataType(DataType.EmailAddress)]
        public string email { get; set; }

        [Required(ErrorMessage = "Phone Number must be Required")]
        public string phone { get; set; }

        [Required]
        public string location { get; set; }

        [Required]
        public string address { get; set; }
    }
}
