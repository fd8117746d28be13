// Stand-in for the host's project system: the export and metadata attributes by which the host
// finds the extension's classes. Each keeps what it is given.
using System;

namespace Microsoft.VisualStudio.ProjectSystem
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AppliesToAttribute : Attribute
    {
        public AppliesToAttribute(string appliesTo) => AppliesTo = appliesTo;

        public string AppliesTo { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class OrderAttribute : Attribute
    {
        public OrderAttribute(int orderPrecedence) => OrderPrecedence = orderPrecedence;

        public int OrderPrecedence { get; }
    }
}

namespace Microsoft.VisualStudio.ProjectSystem.Properties
{
    /// <summary>
    /// The project system's export attributes derive from MEF's ExportAttribute, while this one and
    /// the other export attributes here derive only from Attribute. Nothing is exported, so the
    /// example host finds classes by reflection instead.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportDynamicEnumValuesProviderAttribute : Attribute
    {
        public ExportDynamicEnumValuesProviderAttribute(string name) => Name = name;

        public string Name { get; }
    }

    public enum ExportInterceptingPropertyValueProviderFile
    {
        ProjectFile,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportInterceptingPropertyValueProviderAttribute : Attribute
    {
        public ExportInterceptingPropertyValueProviderAttribute(string[] propertyNames, ExportInterceptingPropertyValueProviderFile file)
        {
            PropertyNames = propertyNames;
            File = file;
        }

        public string[] PropertyNames { get; }

        public ExportInterceptingPropertyValueProviderFile File { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportRuleObjectProviderAttribute : Attribute
    {
        public ExportRuleObjectProviderAttribute(string name, string context)
        {
            Name = name;
            Context = context;
        }

        public string Name { get; }

        public string Context { get; }
    }
}
