/*
 * Exposes create, read, list, update, delete and two check actions over the order table, each
 * behind its own permission policy. Every action on one order goes through FindAsync, whose
 * KeyNotFoundException the host turns into a 404. Every write ends in SaveAsync, which saves the
 * tracked changes and maps the entity back to output. Mapster copies the input fields onto the
 * entity, and the service then stamps the times and the signed-in user's id or name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;
using Mapster;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Users;
using Zalvotia.Ics.PouringOrder.Permissions;
using Zalvotia.Ics.PouringOrder.Records.Dtos;
using static Zalvotia.Ics.PouringOrder.Enums.PouringOrderCheckState;

namespace Zalvotia.Ics.PouringOrder.Records
{
    /// <summary>
    /// Serves the orders at ABP's auto API route, each action behind its permission.
    /// </summary>
    [ApiController]
    [Route("api/app/pouring-order-record")]
    public class PouringOrderRecordAppService(PouringOrderDbContext dbContext, ICurrentUser currentUser)
        : IPouringOrderRecordAppService, ITransientDependency
    {
        [HttpGet("{id}")]
        [Authorize(PouringOrderPermissions.PouringOrderRecord.Default)]
        public async Task<PouringOrderRecordDto> GetAsync(Guid id) => (await FindAsync(id)).Adapt<PouringOrderRecordDto>();

        [HttpGet]
        [Authorize(PouringOrderPermissions.PouringOrderRecord.Default)]
        public async Task<PagedResultDto<PouringOrderRecordDto>> GetListAsync([FromQuery] PouringOrderRecordPagedAndSortedResultRequestDto input)
        {
            // Task：质检或安质未检查；Finished：两者都已检查
            var query = input.QueryType switch
            {
                "Task" => dbContext.PouringOrderRecords.Where(x => x.QualityState == Unchecked || x.SecurityState == Unchecked),
                "Finished" => dbContext.PouringOrderRecords.Where(x => x.QualityState != Unchecked && x.SecurityState != Unchecked),
                _ => dbContext.PouringOrderRecords
            };

            var totalCount = await query.CountAsync();
            // Sorting is a Dynamic LINQ string such as "Code" or "CreationTime desc", and newest
            // comes first when none is given. Counting before paging makes TotalCount the filtered
            // total. Example: two unchecked orders, the Task filter, Sorting=Code and SkipCount=1
            // give TotalCount 2 and only the second code.
            var records = await query.OrderBy(input.Sorting ?? "CreationTime desc")
                .Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
            return new PagedResultDto<PouringOrderRecordDto> { TotalCount = totalCount, Items = records.Adapt<List<PouringOrderRecordDto>>() };
        }

        [HttpPost]
        [Authorize(PouringOrderPermissions.PouringOrderRecord.Create)]
        public async Task<PouringOrderRecordDto> CreateAsync(CreatePouringOrderRecordDto input)
        {
            // Adapt builds a new entity from the create input, and the id and creation audit
            // fields are then set here, so they always come from the server.
            var record = input.Adapt<PouringOrderRecord>();
            record.Id = Guid.NewGuid();
            // Local server time, as for every time stamp in this service.
            record.CreationTime = DateTime.Now;
            record.CreatorId = currentUser.Id;
            dbContext.PouringOrderRecords.Add(record);
            return await SaveAsync(record);
        }

        [HttpPut("{id}")]
        [Authorize(PouringOrderPermissions.PouringOrderRecord.Update)]
        public async Task<PouringOrderRecordDto> UpdateAsync(Guid id, UpdatePouringOrderRecordDto input)
        {
            // Adapt with a destination copies the update DTO's fields onto the tracked entity, so
            // fields not on the DTO keep their stored values and SaveChanges writes only what
            // changed.
            var record = input.Adapt(await FindAsync(id));
            record.LastModificationTime = DateTime.Now;
            record.LastModifierId = currentUser.Id;
            return await SaveAsync(record);
        }

        [HttpDelete("{id}")]
        [Authorize(PouringOrderPermissions.PouringOrderRecord.Delete)]
        public async Task DeleteAsync(Guid id)
        {
            // Remove needs the entity, so the order is loaded first, and a missing id throws
            // before anything is deleted.
            dbContext.PouringOrderRecords.Remove(await FindAsync(id));
            await dbContext.SaveChangesAsync();
        }

        [HttpPut("{id}/quality")]
        [Authorize(PouringOrderPermissions.PouringOrderRecordQuality.Check)]
        public async Task<PouringOrderRecordDto> UpdateQualityAsync(Guid id, UpdatePouringOrderRecordQualityDto input)
        {
            var record = input.Adapt(await FindAsync(id));
            // A check time given in the input wins, and otherwise the check is stamped now. The
            // checker's id and name are set after Adapt, so they come from the signed-in user and
            // not from the input.
            record.QualityTime = input.QualityTime ?? DateTime.Now;
            record.QualityUserId = currentUser.Id;
            record.QualityUserName = currentUser.UserName;
            return await SaveAsync(record);
        }

        [HttpPut("{id}/security")]
        [Authorize(PouringOrderPermissions.PouringOrderRecordSecurity.Check)]
        public async Task<PouringOrderRecordDto> UpdateSecurityAsync(Guid id, UpdatePouringOrderRecordSecurityDto input)
        {
            // Works like the quality check, for the security fields. Other fields on this DTO,
            // such as Recipe, are also copied onto the order, as the tests show.
            var record = input.Adapt(await FindAsync(id));
            record.SecurityTime = input.SecurityTime ?? DateTime.Now;
            record.SecurityUserId = currentUser.Id;
            record.SecurityUserName = currentUser.UserName;
            return await SaveAsync(record);
        }

        /// <summary>
        /// EF's FindAsync returns the tracked entity or loads it, and a null result becomes
        /// KeyNotFoundException, which the host maps to 404.
        /// </summary>
        private async Task<PouringOrderRecord> FindAsync(Guid id) =>
            await dbContext.PouringOrderRecords.FindAsync(id) ?? throw new KeyNotFoundException();

        private async Task<PouringOrderRecordDto> SaveAsync(PouringOrderRecord record)
        {
            // Saving before mapping means the output shows what was stored.
            await dbContext.SaveChangesAsync();
            return record.Adapt<PouringOrderRecordDto>();
        }
    }
}
