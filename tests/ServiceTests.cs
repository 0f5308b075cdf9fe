using System;
using System.Collections.Generic;
using System.Linq;
using ProjectManagement.EF;
using ProjectManagement.Service;
using ProjectManagement.Service.Model;
using Xunit;

namespace ProjectManagement.Tests
{
    public class ServiceTests : Database
    {
        [Fact]
        public void InitiativeServiceAddsAndReadsInitiativesWithTheirWeeklyStatuses()
        {
            using (var service = new InitiativeService())
            {
                Assert.True(service.AddInitiative(new InitiativeData { Name = "Zeta", Budget = 100m }));
                Assert.True(service.AddInitiative(new InitiativeData
                {
                    Name = "Alpha",
                    Budget = 2500.50m,
                    StartDate = new DateTime(2026, 1, 5),
                    EndDate = new DateTime(2026, 6, 30),
                    WeeklyStatus = new List<WeeklyStatus>
                    {
                        new WeeklyStatus { WeekOf = new DateTime(2026, 1, 5), Cost = 100m },
                        new WeeklyStatus { WeekOf = new DateTime(2026, 1, 12), Cost = 250m }
                    }
                }));
                Assert.False(service.AddInitiative(null));
            }

            using (var service = new InitiativeService())
            {
                var all = service.GetAllInitiatives(false).ToList();
                Assert.Equal(new[] { "Alpha", "Zeta" }, all.Select(i => i.Name));
                Assert.Equal(2500.50m, all[0].Budget);
                Assert.Equal(new DateTime(2026, 6, 30), all[0].EndDate);
                Assert.Equal(new[] { 100m, 250m }, all[0].WeeklyStatus.OrderBy(s => s.WeekOf).Select(s => s.Cost));
                Assert.Equal(2, service.GetAllInitiatives(true).Count());

                var alpha = service.GetInitiativeById(all[0].Id);
                Assert.Equal("Alpha", alpha.Name);
                Assert.Equal(2, alpha.WeeklyStatus.Count);
                Assert.Null(service.GetInitiativeById(999));
            }
        }
    }
}
