/*
 * Customer record read and written through the context's Customers set; validation rejects a
 * missing Name or Password, while Email may be left null.
 */
using System.ComponentModel.DataAnnotations;

namespace CytaLin.Models
{
    public partial class Customer
    {
        public int Id { get; set; }
        [Required]
        public string Name { get; set; }
        public string Email { get; set; }
        [Required]
        public string Password { get; set; }
    }
}
