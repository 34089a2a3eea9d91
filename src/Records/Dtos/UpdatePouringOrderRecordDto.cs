/*
 * Input for the general UpdateAsync call. It covers only descriptive fields, so the project, unit,
 * part and component ids, the numbering fields and all check results are absent and cannot be set
 * through it.
 */
using Zalvotia.Ics.PouringOrder.Enums;
using System;

namespace Zalvotia.Ics.PouringOrder.Records.Dtos
{
    /// <summary>
    /// PouringTime is a non-nullable DateTime, so a request that omits it binds to the type's
    /// default value, not null.
    /// </summary>
    [Serializable]
    public class UpdatePouringOrderRecordDto
    {
        // 施工令名称
        public string Name { get; set; }

        // 施工令编号
        public string Code { get; set; }


        // 浇注日期时间
        public DateTime PouringTime { get; set; }

        // 施工部位
        public string ConsPos { get; set; }

        // 施工层号
        public string BetLev { get; set; }

        // 浇注配比
        public string Recipe { get; set; }

        // 预计完成工程量
        public double ProdMete { get; set; }

        // 作业状态/浇注令状况
        public PouringOrderCheckState State { get; set; }

        // 备注
        public string Remark { get; set; }
 
        // 浇注人
        public string WorkerName { get; set; }
    }
}
