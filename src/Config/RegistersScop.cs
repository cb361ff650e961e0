/*
 * Extension methods that wire up dependency injection. One registers the SQL Server context under
 * the WebAdminConnection string; the other registers the Dapper helper, the settings and the
 * business classes. Both must run before Account or Conference is resolved, because those need the
 * context, the helper and the settings.
 */
using DAL.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace BLL.Config
{
    public static class RegistersScop
    {
        public static void AddDbContext(this IServiceCollection services, IConfiguration configuration)
        {
            services.AddDbContext<BarCodeContext>(options => options.UseSqlServer(configuration.GetConnectionString("WebAdminConnection")), ServiceLifetime.Scoped);

        }
        public static void RegisterServices(this IServiceCollection services)
        {
            services.AddScoped<IDapper, Dapperr>();
            services.AddTransient<IParameterSetting, ParameterSetting>();
            services.AddTransient<Interfaces.IAccount, Class.Account>();
            services.AddTransient<Interfaces.IConference, Class.Conference>();

        }


    }
}
