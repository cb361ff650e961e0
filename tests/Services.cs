/*
 * Builds a scoped service provider wired like the example program. It uses an in-memory
 * configuration whose connection string points at a local database, plus any extra keys a test
 * supplies. Unique gives names that do not clash across runs.
 */
using System;
using System.Collections.Generic;
using BLL.Config;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace BLL.Tests
{
    // Builds the container as the example does, against the database that stubs/db.sh prepares.
    public static class Services
    {
        public static IServiceProvider Build(Dictionary<string, string> settings = null)
        {
            // Caller settings are copied first and the connection string is assigned afterwards,
            // so it overrides any value the caller gave for that key.
            var values = new Dictionary<string, string>(settings ?? new Dictionary<string, string>())
            {
                ["ConnectionStrings:WebAdminConnection"] = "Server=localhost;Database=barcode;User ID=barcode;Password=barcode"
            };
            var configuration = new ConfigurationBuilder().AddInMemoryCollection(values).Build();
            var services = new ServiceCollection();
            services.AddSingleton<IConfiguration>(configuration);
            services.AddDbContext(configuration);
            services.RegisterServices();
            // Neither the provider nor the scope is disposed, so resolved services live as long as
            // the caller keeps the returned provider.
            return services.BuildServiceProvider().CreateScope().ServiceProvider;
        }

        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens.
        /// </summary>
        public static string Unique() => Guid.NewGuid().ToString("N");
    }
}
