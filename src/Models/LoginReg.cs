using System.Web.Helpers;

namespace CytaLin.Models
{
    public class LoginReg : ILogin
    {
        calririxdbEntities6 db1 = new calririxdbEntities6();
        public void register(Customer c)
        {
            #region
            c.Password = Crypto.HashPassword(c.Password);
            db1.Customers.Add(c);
            db1.SaveChanges();
            #endregion
        }

        public string CheckUserName(string uName)
        {
            #region
            string str = "UserName available!";
            foreach (var i in db1.Customers)
            {
                if (i.Name == uName)
                {
                    str = "UserName already registered " + uName;
                    return str;
                }
            }
            str = "UserName available!";
            return str;
            #endregion

        }

        public int login(Customer c)
        {
            #region
            bool x = false;
            int count = 0;
            foreach (var i in db1.Customers)
            {
                if (c.Name == i.Name && Crypto.VerifyHashedPassword(i.Password, c.Password))
                {
                    if (c.Name == "admin")
                    {
                        count = 2;
                        return count;
                    }
                    x = true;
                    count = 1;
                    break;
                }
            }
            if (x)
            {
                return count;
            }
            else
                return count;
            #endregion
        }

    }
}
