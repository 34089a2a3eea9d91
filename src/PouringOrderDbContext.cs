/*
 * Maps order records to one table for EF Core and keeps the three name properties out of the
 * model, so they are never written or read back.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.PouringOrder.Records;

namespace Zalvotia.Ics.PouringOrder
{
    /// <summary>
    /// The database of the stored orders.
    /// </summary>
    public class PouringOrderDbContext(DbContextOptions<PouringOrderDbContext> options) : DbContext(options)
    {
        public DbSet<PouringOrderRecord> PouringOrderRecords { get; set; }

        /// <summary>
        /// Because the names are ignored, a loaded record never has them filled in from the
        /// database.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // 没有输入带项目、标段、分区名称，不入库
            modelBuilder.Entity<PouringOrderRecord>().Ignore(x => x.ProjectName).Ignore(x => x.UnitProjectName).Ignore(x => x.PartProjectName);
        }
    }
}
