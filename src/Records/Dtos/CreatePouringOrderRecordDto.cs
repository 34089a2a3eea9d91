/*
 * Carries what a client sends to create a pouring order record; it is the create input of
 * IPouringOrderRecordAppService. Unlike PouringOrderRecordDto, it has no id, audit fields,
 * looked-up names, or quality and security results. It does include the project, unit project,
 * part project and component ids, and the numbering fields that the general update input leaves
 * out.
 */
using Zalvotia.Ics.PouringOrder.Enums;
using System;

namespace Zalvotia.Ics.PouringOrder.Records.Dtos
{
    /// <summary>
    /// The three project-level ids are non-nullable Guids, so model binding can never leave them
    /// null; only ComponentId may be null. State uses the same PouringOrderCheckState enum as the
    /// quality and security results.
    /// </summary>
    [Serializable]
    public class CreatePouringOrderRecordDto
    {
        // 施工令名称
        public string Name { get; set; }

        // 施工令编号
        public string Code { get; set; }

        // 浇注日期时间
        public DateTime PouringTime { get; set; }

        // 项目Id
        public Guid ProjectId { get; set; }

        // 施工第X部位 标段Id
        public Guid UnitProjectId { get; set; }

        // 施工第X部位 分区Id
        public Guid PartProjectId { get; set; }

        // 构建Id，可能为空
        public Guid? ComponentId { get; set; }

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

        // 燕尾模编号 或 筏板上柱墩钢筋计数编号
        public string NewComponentType { get; set; }

        // 燕尾模构建编号 或 筏板上柱墩构建编号
        public string ComponentCode { get; set; }

        // 标段流水号
        public int ProjectInCodeNo { get; set; }

        // 编号
        public string UniqueNo { get; set; }

        // 尺寸
        public string Size { get; set; }

        // 方量
        public float CubicMeter { get; set; }

        // 吊装设备
        public string Sling { get; set; }

        // 盘车数量
        public string Concrete { get; set; }

        // 除柱墩外的其他构建的特征值 字符串拼接
        public string Feature { get; set; }

    }
}
