using System;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Names the resource that holds a control type's accessible name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AccessibleNameAttribute : Attribute
    {
        public AccessibleNameAttribute(Type resourceType, string resourceKey)
        {
            ResourceType = resourceType;
            ResourceKey = resourceKey;
        }

        public Type ResourceType { get; private set; }

        public string ResourceKey { get; private set; }
    }
}
