/*
 * The shape returned by every read and write call of IPouringOrderRecordAppService.
 * FullAuditedEntityDto<Guid> supplies the id and the creation, modification and deletion audit
 * fields. Next to each project, unit project and part project id it also carries a display name.
 * It ends with two parallel blocks of check results, quality and security, each holding a state, a
 * user id and name, a time and a remark.
 */
using Zalvotia.Ics.PouringOrder.Enums;
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.PouringOrder.Records.Dtos
{
    /// <summary>
    /// The quality and security fields have no counterparts in the create or general update inputs.
    /// UpdatePouringOrderRecordQualityDto and UpdatePouringOrderRecordSecurityDto carry only state,
    /// time and remark, plus Recipe for security. Neither carries the user id or name, so a client
    /// does not supply those through these inputs.
    /// </summary>
    [Serializable]
    public class PouringOrderRecordDto : FullAuditedEntityDto<Guid>
    {
        // 施工令名称
        public string Name { get; set; }

        // 施工令编号
        public string Code { get; set; }

        // 浇注日期时间
        public DateTime PouringTime { get; set; }

        // 项目Id
        public Guid ProjectId { get; set; }

        // 项目名称
        public string ProjectName { get; set; }

        // 施工第X部位 标段Id
        public Guid UnitProjectId { get; set; }

        // 施工第X部位 标段名称
        public string UnitProjectName { get; set; }

        // 施工第X部位 分区Id
        public Guid PartProjectId { get; set; }

        // 施工第X部位 分区名称
        public string PartProjectName { get; set; }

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

        // 质检
        // 质检状态
        public PouringOrderCheckState QualityState { get; set; }

        // 质检人员Id
        public Guid? QualityUserId { get; set; }

        // 质检人员姓名
        public string QualityUserName { get; set; }

        // 质检时间
        public DateTime? QualityTime { get; set; }

        // 质检备注
        public string QualityRemark { get; set; }


        // 安质
        // 安质状态
        public PouringOrderCheckState SecurityState { get; set; }

        // 安质人员Id
        public Guid? SecurityUserId { get; set; }

        // 安质人员姓名
        public string SecurityUserName { get; set; }

        // 安质时间
        public DateTime? SecurityTime { get; set; }

        // 安质备注
        public string SecurityRemark { get; set; }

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
