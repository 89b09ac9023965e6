// Stand-in for the ABP package Volo.Abp.Localization (not served): a display name that names its
// resource and key; nothing here translates it.
using System;

namespace Volo.Abp.Localization
{
    public class LocalizableString
    {
        public Type ResourceType { get; }
        public string Name { get; }

        public LocalizableString(Type resourceType, string name)
        {
            ResourceType = resourceType;
            Name = name;
        }

        public static LocalizableString Create<TResource>(string name)
        {
            return new LocalizableString(typeof(TResource), name);
        }
    }
}
