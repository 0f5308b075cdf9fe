/*
 * Entity Framework context exposing deliverables, initiatives and weekly statuses as queryable,
 * saveable sets.
 */
namespace ProjectManagement.EF
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class ProjectManagementEntities : DbContext
    {
        /// <summary>
        /// Uses the configured connection string named ProjectManagementEntities.
        /// </summary>
        public ProjectManagementEntities()
            : base("name=ProjectManagementEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing blocks code-first model building, so the model must come from that
            // connection string's metadata.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Deliverable> Deliverable { get; set; }
        public DbSet<Initiative> Initiative { get; set; }
        public DbSet<WeeklyStatus> WeeklyStatus { get; set; }
    }
}
