using System;
using System.Collections.Generic;
using System.Linq;
using BLL.Interfaces;
using BLL.ViewModel;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace BLL.Tests
{
    /// <summary>
    /// Checks that uploading people into two conferences and then listing one returns only that
    /// conference's people. Random ids and unique codes keep each run apart from rows left by
    /// earlier runs.
    /// </summary>
    public class ConferenceTests
    {
        [Fact]
        public void ListingAConferenceGivesOnlyThePeopleUploadedIntoIt()
        {
            var conference = Services.Build().GetRequiredService<IConference>();
            // The conference id is random over a wide range to avoid earlier data. The second id
            // is adjacent so the test can show that a neighbouring conference is excluded.
            decimal first = Random.Shared.NextInt64(1, 999_999_999_999), second = first + 1;
            // Ten hex characters of a GUID plus one digit give an 11-character national code, for
            // example "3f2a9c01de" + "1".
            string code = Services.Unique().Substring(0, 10);
            conference.PeopleToConference(new List<UploadTemplateViewModel>
            {
                new UploadTemplateViewModel { FirstName = "Ali", LastName = "Rezaei", NationalCode = code + "1", IdConference = first },
                new UploadTemplateViewModel { FirstName = "Mina", LastName = "Karimi", NationalCode = code + "2", IdConference = first },
                new UploadTemplateViewModel { FirstName = "Reza", LastName = "Ahmadi", NationalCode = code + "3", IdConference = second }
            });

            // Sorting by national code makes the comparison independent of the order in which the
            // service returns rows.
            var people = conference.GetListPeopleToConference(first).OrderBy(p => p.NationalCode).ToList();

            Assert.Equal(new[] { "Ali Rezaei " + code + "1", "Mina Karimi " + code + "2" },
                people.Select(p => $"{p.FirstName} {p.LastName} {p.NationalCode}"));
            Assert.All(people, p => Assert.Equal(first, p.IdConference));
        }
    }
}
