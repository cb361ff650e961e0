/*
 * Tests the account service against the database. Each test inserts a fresh admin with a unique
 * name and a known password stored as a hash. It then checks the id or boolean the service
 * returns.
 */
using BLL.Interfaces;
using DAL.Entities;
using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace BLL.Tests
{
    public class AccountTests
    {
        private readonly System.IServiceProvider provider = Services.Build();

        private const string Password = "Pass-1";

        private Admin AddAdmin()
        {
            var admin = new Admin { UserName = Services.Unique() };
            // The stored Password is the PasswordHasher hash, not "Pass-1" itself, so Login has to
            // verify the hash to succeed.
            admin.Password = new PasswordHasher<Admin>().HashPassword(admin, Password);
            var db = provider.GetRequiredService<BarCodeContext>();
            db.Admins.Add(admin);
            db.SaveChanges();
            return admin;
        }

        [Fact]
        public void LoginGivesTheAdminsIdForTheRightPairOnly()
        {
            var admin = AddAdmin();
            var account = provider.GetRequiredService<IAccount>();

            Assert.Equal(admin.Id, account.Login(admin.UserName, Password));
            Assert.Equal(0, account.Login(admin.UserName, "wrong"));
            // Passing the stored hash as the password must give 0, so the hash itself is not
            // accepted as a password.
            Assert.Equal(0, account.Login(admin.UserName, admin.Password));
            // Markup wrapped around or placed before the user name is expected to be ignored, so
            // both calls still resolve to the same admin.
            Assert.Equal(admin.Id, account.Login("<b>" + admin.UserName + "</b>", Password));
            Assert.Equal(admin.Id, account.Login("<script>alert('x')</script>" + admin.UserName, Password));
        }

        [Fact]
        public void IsAdminSaysWhetherTheAdminExists()
        {
            var admin = AddAdmin();
            var account = provider.GetRequiredService<IAccount>();

            Assert.True(account.IsAdmin(admin.Id));
            Assert.False(account.IsAdmin(-1));
        }
    }
}
