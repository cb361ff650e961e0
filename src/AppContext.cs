/*
 * Empty Entity Framework context with no entity sets, built from default or supplied options.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace BLL
{
    public class AppContext : DbContext
    {
        public AppContext() : base()
        { }

        public AppContext(DbContextOptions<AppContext> options) : base(options)
        { }
    }
}
