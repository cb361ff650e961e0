// Stand-in for SQL Server and its client (Microsoft.Data.SqlClient, Microsoft.EntityFrameworkCore.SqlServer),
// which can't be had on these machines: every call is handed on to MariaDB through MySqlConnector and
// Pomelo's EF Core provider. Only the members that src/ calls are here.
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Microsoft.Data.SqlClient
{
    public class SqlConnection : DbConnection
    {
        private readonly MySqlConnection inner;

        public SqlConnection(string connectionString)
        {
            inner = new MySqlConnection(connectionString);
        }

        public override string ConnectionString
        {
            get { return inner.ConnectionString; }
            set { inner.ConnectionString = value; }
        }
        public override string Database => inner.Database;
        public override string DataSource => inner.DataSource;
        public override string ServerVersion => inner.ServerVersion;
        public override ConnectionState State => inner.State;

        public override void ChangeDatabase(string databaseName) => inner.ChangeDatabase(databaseName);
        public override void Open() => inner.Open();
        public override void Close() => inner.Close();
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => inner.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => inner.CreateCommand();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace Microsoft.EntityFrameworkCore
{
    public static class SqlServerStandInExtensions
    {
        public static DbContextOptionsBuilder UseSqlServer(this DbContextOptionsBuilder optionsBuilder, string connectionString)
        {
            return optionsBuilder.UseMySql(connectionString, ServerVersion.AutoDetect(connectionString));
        }
    }
}
