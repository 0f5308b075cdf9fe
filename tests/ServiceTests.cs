/*
 * Exercises the service layer over a new database per test: adding and reading initiatives with
 * their weekly statuses, reading and updating a weekly status with its deliverables, and listing
 * deliverables. Data is written through one service instance and read back through a new one, so
 * the checks see what reached the database rather than what a single context holds in memory. Null
 * input and unknown Ids are expected to give false, null or a default object, and to leave stored
 * rows unchanged.
 */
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
                // AddInitiative reports success with true; the second call also stores two weekly
                // statuses under the new initiative.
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
                // Null input is rejected with false instead of an exception.
                Assert.False(service.AddInitiative(null));
            }

            using (var service = new InitiativeService())
            {
                var all = service.GetAllInitiatives(false).ToList();
                // Alpha comes before Zeta although Zeta was added first, so GetAllInitiatives is
                // expected to order by name.
                Assert.Equal(new[] { "Alpha", "Zeta" }, all.Select(i => i.Name));
                Assert.Equal(2500.50m, all[0].Budget);
                Assert.Equal(new DateTime(2026, 6, 30), all[0].EndDate);
                // The statuses are sorted by WeekOf before comparing, so the order in which they
                // are returned does not matter.
                Assert.Equal(new[] { 100m, 250m }, all[0].WeeklyStatus.OrderBy(s => s.WeekOf).Select(s => s.Cost));
                // The true variant must return the same two initiatives.
                Assert.Equal(2, service.GetAllInitiatives(true).Count());

                var alpha = service.GetInitiativeById(all[0].Id);
                Assert.Equal("Alpha", alpha.Name);
                Assert.Equal(2, alpha.WeeklyStatus.Count);
                // An Id that matches nothing yields null.
                Assert.Null(service.GetInitiativeById(999));
            }
        }

        [Fact]
        public void UpdateWeeklyStatusSavesCostCountsAndEditedAddedAndDroppedDeliverables()
        {
            // The test relies on the save filling in this object's Id, which is then used to fetch
            // the stored status.
            var status = new WeeklyStatus { WeekOf = new DateTime(2026, 2, 2), Cost = 10m };
            foreach (var name in new[] { "Design", "Build", "Test" })
                status.Deliverables.Add(new Deliverable { Name = name });
            using (var service = new InitiativeService())
                service.AddInitiative(new InitiativeData { Name = "Alpha", WeeklyStatus = new List<WeeklyStatus> { status } });

            using (var service = new WeeklyStatusService())
            {
                var data = service.GetWeeklyStatusById(status.Id);
                var design = data.Deliverables.Single(d => d.Name == "Design");
                data.Cost = 75.25m;
                data.ActiveDefectCount = 3;
                // The replacement list keeps Design by its Id with a new name and flag, keeps
                // Build as returned, adds Release with Id 0 as a new row, and leaves out Test,
                // which the update is expected to remove.
                data.Deliverables = new List<Deliverable>
                {
                    new Deliverable { Id = design.Id, Name = "Design v2", IsCompleted = true },
                    data.Deliverables.Single(d => d.Name == "Build"),
                    new Deliverable { Id = 0, Name = "Release" }
                };
                // A successful update returns true, while null data returns false.
                Assert.True(service.UpdateWeeklyStatus(data));
                Assert.False(service.UpdateWeeklyStatus(null));
            }

            using (var service = new WeeklyStatusService())
            {
                var data = service.GetWeeklyStatusById(status.Id);
                Assert.Equal(75.25m, data.Cost);
                Assert.Equal(3, data.ActiveDefectCount);
                // ClosedDefectCount was never set, so it must still be null after the update.
                Assert.Null(data.ClosedDefectCount);
                // Names are sorted before comparing: Test is gone, Design was renamed and Release
                // was added.
                Assert.Equal(new[] { "Build", "Design v2", "Release" }, data.Deliverables.Select(d => d.Name).OrderBy(n => n));
                Assert.True(data.Deliverables.Single(d => d.Name == "Design v2").IsCompleted);
                // Unlike GetInitiativeById, an unknown Id here gives an object whose Id is 0
                // rather than null.
                Assert.Equal(0, service.GetWeeklyStatusById(999).Id);
            }
        }

        [Fact]
        public void WeeklyStatusesAndDeliverablesAreListedAndAnUnknownStatusUpdateChangesNothing()
        {
            var status = new WeeklyStatus { WeekOf = new DateTime(2026, 3, 2), Cost = 40m, ClosedDefectCount = 2 };
            status.Deliverables.Add(new Deliverable { Name = "Design", IsCompleted = true });
            using (var service = new InitiativeService())
                service.AddInitiative(new InitiativeData { Name = "Alpha", WeeklyStatus = new List<WeeklyStatus> { status } });

            using (var service = new WeeklyStatusService())
            {
                var stored = service.GetAllWeeklyStatuses(false).Single();
                Assert.Equal(new DateTime(2026, 3, 2), stored.WeekOf);
                Assert.Equal(40m, stored.Cost);
                Assert.Equal(2, stored.ClosedDefectCount);
                // InitiativeId on the original object was filled in by the save and must match the
                // stored status.
                Assert.Equal(status.InitiativeId, stored.InitiativeId);
                Assert.Equal("Design", stored.Deliverables.Single().Name);

                // An Id that matches no status makes the update return false, and the read below
                // shows Cost still at 40.
                Assert.False(service.UpdateWeeklyStatus(new WeeklyStatusData { Id = 999, Cost = 1m, Deliverables = new List<Deliverable>() }));
                Assert.Equal(40m, service.GetAllWeeklyStatuses(true).Single().Cost);
            }

            using (var service = new DeliverableService())
            {
                var deliverable = service.GetAllDeliverables(false).Single();
                Assert.Equal("Design", deliverable.Name);
                Assert.True(deliverable.IsCompleted);
                // The deliverable links back to its status through WeeklyStatusId.
                Assert.Equal(status.Id, deliverable.WeeklyStatusId);
            }
        }
    }
}
