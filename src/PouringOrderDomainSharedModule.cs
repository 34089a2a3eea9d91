using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.PouringOrder
{
    /// <summary>
    /// Registers localization, so that PouringOrderResource texts resolve.
    /// </summary>
    public class PouringOrderDomainSharedModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddLocalization();
        }
    }
}
