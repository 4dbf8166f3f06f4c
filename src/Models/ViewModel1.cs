/*
 * Holds an uploaded file that model validation requires to be present.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace CytaLin.Models
{
    public class ViewModel1
    {
        [Required]
        public HttpPostedFileBase File { get; set; }
    }
}
