/*
 * Paging and sorting input for the service's list call, adding a QueryType string whose listed
 * values are Task and Finished.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.PouringOrder.Records.Dtos
{
    [Serializable]
    public class PouringOrderRecordPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
    {
        // 查询类型：Task/Finished
        public string QueryType { get; set; }
    }
}
