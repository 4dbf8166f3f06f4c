/*
 * Registers and signs in customers against the Customers table using hashed passwords from
 * System.Web.Helpers.Crypto.
 */
using System.Web.Helpers;

namespace CytaLin.Models
{
    public class LoginReg : ILogin
    {
        calririxdbEntities6 db = new calririxdbEntities6();
        public void register(Customer c)
        {
            #region
            // Replaces the plain password on the passed Customer with its salted hash before it is
            // saved.
            c.Password = Crypto.HashPassword(c.Password);
            db.Customers.Add(c);
            db.SaveChanges();
            #endregion
        }

        public string CheckUserName(string uName)
        {
            #region
            // Reads every customer and compares names exactly and case-sensitively.
            foreach (var i in db.Customers)
            {
                if (i.Name == uName)
                {
                    return "UserName already registered " + uName;
                }
            }
            return "UserName available!";
            #endregion

        }

        public int login(Customer c)
        {
            #region
            foreach (var i in db.Customers)
            {
                // The first row whose name matches and whose stored hash verifies against the
                // typed password decides the result.
                if (c.Name == i.Name && Crypto.VerifyHashedPassword(i.Password, c.Password))
                {
                    // Admin is decided by the name alone.
                    if (c.Name == "admin")
                    {
                        return 2;
                    }
                    return 1;
                }
            }
            return 0;
            #endregion
        }

    }
}
