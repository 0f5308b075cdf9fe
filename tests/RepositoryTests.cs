/*
 * Checks the generic repository against the new SQLite database that the Database constructor
 * builds for each test. It covers when writes reach the database: a repository made on its own
 * commits at once, while writes through a shared context stay unseen until Save. It also covers
 * predicate-based Contains, Delete and Count, and Filter paging with its total.
 */
using System.Linq;
using ProjectManagement.DAL.Contexts;
using ProjectManagement.DAL.Repositories;
using ProjectManagement.EF;
using Xunit;

namespace ProjectManagement.Tests
{
    public class RepositoryTests : Database
    {
        [Fact]
        public void OwnedContextSavesAtOnceAndSharedContextWaitsForSave()
        {
            // A Repository constructed without a context is expected to write at once, since the
            // reader below already sees "Owned" with no Save call.
            using (var owned = new Repository<Initiative>())
                owned.Create(new Initiative { Name = "Owned" });

            using (var context = new InitiativeContext())
            {
                context.Initiatives.Create(new Initiative { Name = "Shared" });
                // This separate repository reads from the database, so it must see only "Owned";
                // "Shared" exists only in the unsaved context.
                using (var reader = new Repository<Initiative>())
                    Assert.Equal(new[] { "Owned" }, reader.All().Select(i => i.Name));
                // Only after Save does "Shared" reach the database, which the final check
                // confirms.
                context.Save();
            }

            using (var reader = new Repository<Initiative>())
                Assert.Equal(new[] { "Owned", "Shared" }, reader.AllAsNoTracking().OrderBy(i => i.Id).Select(i => i.Name));
        }

        [Fact]
        public void ContainsCountAndDeleteByPredicate()
        {
            using (var repository = new Repository<Deliverable>())
            {
                repository.Create(new Deliverable { Name = "Plan", IsCompleted = true });
                repository.Create(new Deliverable { Name = "Build", IsCompleted = true });
                repository.Create(new Deliverable { Name = "Ship" });

                Assert.True(repository.Contains(d => d.Name == "Build"));
                Assert.False(repository.Contains(d => d.Name == "Unknown"));
                // Delete returns the number of rows removed: 2 for Plan and Build, then 0 because
                // no completed rows are left, so Count ends at 1 for Ship.
                Assert.Equal(2, repository.Delete(d => d.IsCompleted));
                Assert.Equal(0, repository.Delete(d => d.IsCompleted));
                Assert.Equal(1, repository.Count);
            }
        }

        [Fact]
        public void FilterReturnsTheRequestedPageAndTheFullTotal()
        {
            using (var repository = new Repository<Deliverable>())
            {
                foreach (var name in new[] { "A", "B", "C", "D", "E" })
                    repository.Create(new Deliverable { Name = name, IsCompleted = name != "C" });

                int total;
                // The last two arguments act as page index and page size: the completed rows are
                // A, B, D and E, so page 1 of size 2 skips A and B and yields D and E, while total
                // counts all 4 matches.
                Assert.Equal(new[] { "D", "E" }, repository.Filter(d => d.IsCompleted, out total, 1, 2).Select(d => d.Name));
                Assert.Equal(4, total);
                // A null predicate matches every row, so page 0 gives A and B and total is 5.
                Assert.Equal(new[] { "A", "B" }, repository.Filter(null, out total, 0, 2).Select(d => d.Name));
                Assert.Equal(5, total);
            }
        }
    }
}
