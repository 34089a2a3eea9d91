// Stand-in for Volo.Abp.Localization, which no registry serves.
using System;
using Microsoft.Extensions.Localization;

namespace Volo.Abp.Localization
{
    /// <summary>
    /// A text named by its key in a localization resource.
    /// </summary>
    public class LocalizableString
    {
        public Type ResourceType { get; init; }
        public string Name { get; init; }

        public static LocalizableString Create<TResource>(string name) => new() { ResourceType = typeof(TResource), Name = name };

        public LocalizedString Localize(IStringLocalizerFactory stringLocalizerFactory) => stringLocalizerFactory.Create(ResourceType)[Name];
    }
}
