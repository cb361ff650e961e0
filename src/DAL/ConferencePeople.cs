/*
 * One person's registration in one conference, with a key, a decimal conference id, name parts and
 * the registration time.
 */
using System;

namespace DAL.Entities
{
    public class ConferencePeople
    {
        public int Id { get; set; }
        public decimal IdConference { get; set; }
        public string NationalCode { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime RegisterDate { get; set; }
    }
}
