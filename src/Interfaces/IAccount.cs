/*
 * Contract for admin checks and for a login that returns an admin Id.
 */
using DAL.Entities;

namespace BLL.Interfaces
{
    public interface IAccount
    {
        bool IsAdmin(int IdAdmins);
        int Login(string UserName, string Password);

    }
}
