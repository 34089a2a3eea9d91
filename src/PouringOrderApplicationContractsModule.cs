/*
 * Declares the application contracts module, which ABP loads after the shared domain, DDD
 * application-contracts and authorization modules.
 */
using Volo.Abp.Modularity;
using Volo.Abp.Authorization;
using Volo.Abp.Application;
using Volo.Abp.Localization;

namespace Zalvotia.Ics.PouringOrder
{
    [DependsOn(
        typeof(PouringOrderDomainSharedModule),
        typeof(AbpDddApplicationContractsModule),
        typeof(AbpAuthorizationModule)
    )]
    public class PouringOrderApplicationContractsModule : AbpModule
    {
    }
}
