/*
 * Wraps Dapper calls to SQL Server behind IDapper. Each method builds a fresh connection from the
 * WebAdminConnection string and disposes it before returning, so instances hold no connection and
 * Dispose has nothing to free. Reads return the first row or a full list. Insert and Update run
 * their query inside a transaction that commits on success and rolls back and rethrows on error.
 * Every command uses int.MaxValue seconds as its timeout.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using System.Linq;
using Dapper;
using Microsoft.Extensions.Configuration;
using System;

namespace BLL
{
    public interface IDapper : IDisposable
    {
        DbConnection GetDbconnection();
        T Get<T>(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure);
        List<T> GetAll<T>(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure);
        int Execute(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure);
        T Insert<T>(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure);
        T Update<T>(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure);

    }

    public class Dapperr : IDapper
    {
        private readonly IConfiguration _config;
        /// <summary>
        /// Name of the connection-string entry, not the connection string itself.
        /// </summary>
        private string Connectionstring = "WebAdminConnection";
        public Dapperr(IConfiguration config)
        {
            _config = config;
        }
        public void Dispose()
        {

        }
        public int Execute(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure)
        {
            using (IDbConnection db = new SqlConnection(_config.GetConnectionString(Connectionstring)))
            {
                // Returns the affected-row count reported for the command. Dapper opens and closes
                // the connection itself.
                return db.Execute(sp, parms, commandType: commandType, commandTimeout: int.MaxValue);
            }

        }
        /// <summary>
        /// Calls made through IDapper get the interface's StoredProcedure default, since C# binds
        /// default arguments to the static type. Only direct calls on Dapperr get Text.
        /// </summary>
        public T Get<T>(string sp, DynamicParameters parms, CommandType commandType = CommandType.Text)
        {
            using (IDbConnection db = new SqlConnection(_config.GetConnectionString(Connectionstring)))
            {
                // FirstOrDefault gives default(T), such as null or 0, when no row comes back.
                return db.Query<T>(sql: sp, param: parms, commandType: commandType, commandTimeout: int.MaxValue).FirstOrDefault();
            }
        }
        public List<T> GetAll<T>(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure)
        {
            using (IDbConnection db = new SqlConnection(_config.GetConnectionString(Connectionstring)))
            {
                // Results are materialized before the connection is disposed. An empty result
                // gives an empty list.
                return db.Query<T>(sql: sp, param: parms, commandType: commandType, commandTimeout: int.MaxValue).ToList();
            }

        }
        /// <summary>
        /// Returns an unopened connection. The caller owns it and must dispose it.
        /// </summary>
        public DbConnection GetDbconnection()
        {
            return new SqlConnection(_config.GetConnectionString(Connectionstring));

        }
        public T Insert<T>(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure)
        {
            T result;
            using (var connection = new SqlConnection(_config.GetConnectionString(Connectionstring)))
            {
                try
                {
                    // BeginTransaction needs an open connection, so it is opened explicitly here.
                    if (connection.State == ConnectionState.Closed)
                        connection.Open();
                    using (var transaction = connection.BeginTransaction())
                    {
                        try
                        {
                            // The transaction is passed to Query because a command on a connection
                            // with an open transaction must enlist in it.
                            result = connection.Query<T>(sp, parms, commandType: commandType, transaction: transaction, commandTimeout: int.MaxValue).FirstOrDefault();
                            transaction.Commit();
                        }
                        catch
                        {
                            // Rollback undoes any partial work before the original exception is
                            // rethrown to the caller.
                            transaction.Rollback();
                            throw;
                        }
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // Closes the connection on both the success and the error path. The using
                    // block disposes it as well.
                    if (connection.State == ConnectionState.Open)
                        connection.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// Same transactional flow as Insert: first row or default(T), commit on success, rollback
        /// and rethrow on failure.
        /// </summary>
        public T Update<T>(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure)
        {
            T result;
            using (var connection = new SqlConnection(_config.GetConnectionString(Connectionstring)))
            {
                try
                {
                    if (connection.State == ConnectionState.Closed)
                        connection.Open();
                    using (var transaction = connection.BeginTransaction())
                    {
                        try
                        {
                            result = connection.Query<T>(sp, parms, commandType: commandType, transaction: transaction, commandTimeout: int.MaxValue).FirstOrDefault();
                            transaction.Commit();
                        }
                        catch
                        {
                            transaction.Rollback();
                            throw;
                        }
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    if (connection.State == ConnectionState.Open)
                        connection.Close();
                }
            }
            return result;
        }


    }
}
