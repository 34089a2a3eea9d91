/*
 * Input for UpdateSecurityAsync. Besides the result state, an optional time and a remark, it
 * carries Recipe, the only field here marked Required.
 */
using Zalvotia.Ics.PouringOrder.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace Zalvotia.Ics.PouringOrder.Records.Dtos
{
    /// <summary>
    /// By default, Required rejects both null and empty strings for Recipe, so ABP input validation
    /// fails before the service body runs.
    /// </summary>
    [Serializable]
    public class UpdatePouringOrderRecordSecurityDto
    {
        // 安质结果状态
        public PouringOrderCheckState SecurityState { get; set; }

        // 安质时间
        public DateTime? SecurityTime { get; set; }

        // 配方
        [Required]
        public string Recipe { get; set; }

        // 安质备注
        public string SecurityRemark { get; set; }
    }
}
