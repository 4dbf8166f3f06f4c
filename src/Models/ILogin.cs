/*
 * Login contract: register, check a name, and sign in with a result code.
 */
namespace CytaLin.Models
{
    public interface ILogin
    {
        void register(Customer c);

        string CheckUserName(string uName);
        int login(Customer c);
    }
}
