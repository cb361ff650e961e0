/*
 * An EF Core context over admins and conference registrations. NationalCodeToConference builds one
 * registration, adds it and saves at once, so each call is its own SaveChanges round trip. It
 * returns the new key.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace DAL.Entities
{
    public class BarCodeContext : DbContext
    {
        public BarCodeContext(DbContextOptions<BarCodeContext> options) : base(options)
        { }

        public DbSet<Admin> Admins { get; set; }
        public DbSet<ConferencePeople> ConferencePeople { get; set; }

        public int NationalCodeToConference(string NationalCode, decimal IdConference, string FirstName, string LastName, DateTime RegisterDate)
        {
            var people = new ConferencePeople
            {
                NationalCode = NationalCode,
                IdConference = IdConference,
                FirstName = FirstName,
                LastName = LastName,
                RegisterDate = RegisterDate
            };
            ConferencePeople.Add(people);
            SaveChanges();
            // The Id is read after SaveChanges because EF fills in the store-generated key on
            // insert. Read before saving, it would still be 0.
            return people.Id;
        }
    }
}
