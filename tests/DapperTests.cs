/*
 * Tests the Dapper wrapper with raw SQL against the Admins table. Each test uses a fresh unique
 * user name and counts matching rows to see what was committed.
 */
using System.Data;
using Dapper;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace BLL.Tests
{
    public class DapperTests
    {
        private readonly IDapper dapper = Services.Build().GetRequiredService<IDapper>();

        private DynamicParameters Name(string name)
        {
            var param = new DynamicParameters();
            param.Add("@UserName", name);
            return param;
        }

        /// <summary>
        /// This counts rows for the name through the wrapper's scalar Get. It is used after each
        /// call to see which inserts persisted.
        /// </summary>
        private int Count(string name) =>
            dapper.Get<int>("SELECT COUNT(*) FROM Admins WHERE UserName = @UserName", Name(name), CommandType.Text);

        [Fact]
        public void InsertCommitsItsRow()
        {
            string name = Services.Unique();
            // The second statement selects the new key, and Insert returns that scalar as its
            // result.
            int id = dapper.Insert<int>("INSERT INTO Admins (UserName, Password) VALUES (@UserName, 'p'); SELECT LAST_INSERT_ID();", Name(name), CommandType.Text);

            Assert.True(id > 0);
            Assert.Equal(1, Count(name));
        }

        [Fact]
        public void InsertThatFailsThrowsAndRollsBack()
        {
            string name = Services.Unique();

            // The first statement succeeds and the second fails. A count of 0 afterwards means the
            // first row must be undone together with the failure, not left committed.
            Assert.ThrowsAny<System.Exception>(() => dapper.Insert<int>(
                "INSERT INTO Admins (UserName, Password) VALUES (@UserName, 'p'); SELECT Id FROM NoSuchTable;", Name(name), CommandType.Text));
            Assert.Equal(0, Count(name));
        }

        [Fact]
        public void ExecuteReturnsTheRowsItChanged()
        {
            string name = Services.Unique();
            // Two inserts under one name set up an update that matches exactly two rows.
            for (int i = 0; i < 2; i++)
                dapper.Execute("INSERT INTO Admins (UserName, Password) VALUES (@UserName, 'p')", Name(name), CommandType.Text);

            // Execute must return the affected-row count, here 2 because both rows share the name,
            // not a result set.
            Assert.Equal(2, dapper.Execute("UPDATE Admins SET Password = 'q' WHERE UserName = @UserName", Name(name), CommandType.Text));
        }
    }
}
