using System;
using Zalvotia.Ics.PouringOrder.Enums;
using Zalvotia.Ics.PouringOrder.Records.Dtos;

namespace Zalvotia.Ics.PouringOrder.Records
{
    /// <summary>
    /// A stored order: its input fields, audit fields and check results.
    /// </summary>
    public class PouringOrderRecord : CreatePouringOrderRecordDto
    {
        public Guid Id { get; set; }
        public DateTime CreationTime { get; set; }
        public Guid? CreatorId { get; set; }
        public DateTime? LastModificationTime { get; set; }
        public Guid? LastModifierId { get; set; }

        public PouringOrderCheckState QualityState { get; set; }
        public Guid? QualityUserId { get; set; }
        public string QualityUserName { get; set; }
        public DateTime? QualityTime { get; set; }
        public string QualityRemark { get; set; }

        public PouringOrderCheckState SecurityState { get; set; }
        public Guid? SecurityUserId { get; set; }
        public string SecurityUserName { get; set; }
        public DateTime? SecurityTime { get; set; }
        public string SecurityRemark { get; set; }
    }
}
