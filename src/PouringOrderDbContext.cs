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
    }
}
