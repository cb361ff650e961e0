/*
 * Runs one command-line action against the services the business layer registers. It reads
 * appsettings.json, builds the container with the database context and services, and resolves each
 * service from a single scope. The first argument picks the action and the rest are its operands.
 * It returns 0 after a command runs and 1 when the command is unknown or missing.
 */
using System;
using System.IO;
using System.Linq;
using BLL.Config;
using BLL.Interfaces;
using BLL.ViewModel;
using DAL.Entities;
using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

// AddJsonFile is not marked optional, so startup fails if appsettings.json is missing from the
// output directory.
var configuration = new ConfigurationBuilder()
    .SetBasePath(System.AppContext.BaseDirectory)
    .AddJsonFile("appsettings.json")
    .Build();

var services = new ServiceCollection();
services.AddSingleton<IConfiguration>(configuration);
services.AddDbContext(configuration);
services.RegisterServices();

using var provider = services.BuildServiceProvider();
// Services are resolved from a scope so that scoped registrations such as the context work. The
// scope is disposed before the provider because using-declarations dispose in reverse order.
using var scope = provider.CreateScope();
var resolve = scope.ServiceProvider;

// With no arguments FirstOrDefault gives null, which falls to the usage text. A command given
// without its operands throws IndexOutOfRangeException when args[1] is read.
switch (args.FirstOrDefault())
{
    case "login":
        Console.WriteLine(resolve.GetRequiredService<IAccount>().Login(args[1], args[2]));
        break;
    case "isadmin":
        Console.WriteLine(resolve.GetRequiredService<IAccount>().IsAdmin(int.Parse(args[1])));
        break;
    case "upload":
        // Lines are split on plain commas, with no quoting. For example, "Ali,Rezaei,0012345678,7"
        // becomes one person in conference 7. Blank lines are skipped, and a line with fewer than
        // four fields throws.
        var people = File.ReadAllLines(args[1])
            .Where(line => line.Trim() != "")
            .Select(line => line.Split(','))
            .Select(f => new UploadTemplateViewModel { FirstName = f[0], LastName = f[1], NationalCode = f[2], IdConference = decimal.Parse(f[3]) })
            .ToList();
        Console.WriteLine(resolve.GetRequiredService<IConference>().PeopleToConference(people));
        break;
    case "list":
        foreach (var p in resolve.GetRequiredService<IConference>().GetListPeopleToConference(decimal.Parse(args[1])))
            Console.WriteLine($"{p.FirstName},{p.LastName},{p.NationalCode},{p.IdConference}");
        break;
    case "hash":
        Console.WriteLine(new PasswordHasher<Admin>().HashPassword(null, args[1]));
        break;
    case "settings":
        var settings = resolve.GetRequiredService<IParameterSetting>();
        Console.WriteLine($"AdressSite: {settings.AdressSite}");
        Console.WriteLine($"CDN: {settings.CDN}");
        break;
    default:
        Console.WriteLine("commands: login USER PASSWORD | isadmin ID | upload FILE | list ID | hash PASSWORD | settings");
        return 1;
}
return 0;
