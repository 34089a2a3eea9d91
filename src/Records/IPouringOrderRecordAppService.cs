/*
 * Service contract. It takes standard CRUD, keyed by Guid, from ICrudAppService with the DTOs
 * above. It adds two calls that write the quality or security check result for the record with the
 * given id, and each returns the full record.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.PouringOrder.Records.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.PouringOrder.Records
{
    public interface IPouringOrderRecordAppService :
        ICrudAppService<
            PouringOrderRecordDto,
            Guid,
            PouringOrderRecordPagedAndSortedResultRequestDto,
            CreatePouringOrderRecordDto,
            UpdatePouringOrderRecordDto>
    {
        Task<PouringOrderRecordDto> UpdateQualityAsync(Guid id, UpdatePouringOrderRecordQualityDto input);
        Task<PouringOrderRecordDto> UpdateSecurityAsync(Guid id, UpdatePouringOrderRecordSecurityDto input);
    }
}
