// Stand-in for LocalizableString of the package Volo.Abp.Localization, which no registry serves;
// the lookup is handed on to Microsoft.Extensions.Localization.
using System;
using Microsoft.Extensions.Localization;

namespace Volo.Abp.Localization
{
    /// <summary>
    /// A text named by its key in a localization resource, looked up when it is shown.
    /// </summary>
    public class LocalizableString
    {
        public Type ResourceType { get; init; }
        public string Name { get; init; }

        public static LocalizableString Create<TResource>(string name)
        {
            return new LocalizableString { ResourceType = typeof(TResource), Name = name };
        }

        public LocalizedString Localize(IStringLocalizerFactory stringLocalizerFactory)
        {
            return stringLocalizerFactory.Create(ResourceType)[Name];
        }
    }
}
