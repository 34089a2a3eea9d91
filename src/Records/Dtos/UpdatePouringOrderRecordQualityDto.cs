/*
 * Input for UpdateQualityAsync: a result state, an optional time and a remark. The record id is
 * passed as a separate parameter.
 */
using Zalvotia.Ics.PouringOrder.Enums;
using System;

namespace Zalvotia.Ics.PouringOrder.Records.Dtos
{
    [Serializable]
    public class UpdatePouringOrderRecordQualityDto
    {
        // 质检结果状态
        public PouringOrderCheckState QualityState { get; set; }

        // 质检时间
        public DateTime? QualityTime { get; set; }

        // 质检备注
        public string QualityRemark { get; set; }
    }
}
