/*
 * Checks admin credentials against the Admins table. Login strips script blocks, tags and entities
 * from the user name, filters admins by that name in the database, then verifies the password hash
 * in memory. Every failure, exceptions included, comes back as false or 0.
 */
using DAL.Entities;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace BLL.Class
{
    public class Account : BLL.Interfaces.IAccount
    {
        private readonly IDapper dapper;
        protected BarCodeContext db;
        private readonly Config.IParameterSetting ipar;

        public Account(BarCodeContext _db, IDapper _dapper, BLL.Config.IParameterSetting _ipar)
        {
            db = _db;
            dapper = _dapper;
            ipar = _ipar;
        }
        /// <summary>
        /// Any database error yields false instead of an exception.
        /// </summary>
        public bool IsAdmin(int IdAdmins)
        {
            try
            {
                return db.Admins.AsNoTracking().Any(b => b.Id == IdAdmins);
            }
            catch (Exception)
            {

                return false;
            }

        }
        /// <summary>
        /// Lazy patterns keep each match short, so "&lt;b&gt;Ali&lt;/b&gt;&amp;amp;" becomes "Ali".
        /// A regex error returns the input unchanged.
        /// </summary>
        private string HtmlRemove(string source)
        {
            try
            {
                return Regex.Replace(source, "<.*?>|&.*?;", string.Empty);

            }
            catch (Exception)
            {

                return source;
            }

        }

        private string RemoveScript(string T)
        {
            if (string.IsNullOrWhiteSpace(T))
            {
                return T;
            }
            // Whole script elements go first so their contents are not left behind as plain text
            // after the tag strip.
            Regex exp = new Regex("<script[^>]*>[\\s\\S]*?</script>");
            return HtmlRemove(exp.Replace(T, ""));
        }
        public int Login(string UserName, string Password)
        {
            try
            {
                UserName = RemoveScript(UserName);
                var hasher = new PasswordHasher<Admin>();
                // AsEnumerable moves the hash check into memory, where SQL cannot run it. A
                // rehash-needed result still counts as a match.
                var data = db.Admins.AsNoTracking().Where(b=>b.UserName == UserName).AsEnumerable().FirstOrDefault(b=>hasher.VerifyHashedPassword(b, b.Password, Password) != PasswordVerificationResult.Failed);
                if (data != null) 
                {
                   return data.Id;
                }
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }

        }

    }
}
