using Zalvotia.Ics.PouringOrder.Records.Dtos;

namespace Zalvotia.Ics.PouringOrder.Records
{
    /// <summary>
    /// A stored order: the fields of its output, less the names that PouringOrderDbContext leaves out.
    /// </summary>
    public class PouringOrderRecord : PouringOrderRecordDto
    {
    }
}
