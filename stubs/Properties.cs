// Stand-in for the host's project system: the property, rule and enum value contracts that the
// extension implements or is handed.
using Microsoft.Build.Framework.XamlTypes;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.VisualStudio.ProjectSystem.Properties
{
    public interface IProjectProperties
    {
        Task<string> GetEvaluatedPropertyValueAsync(string propertyName);

        Task<string> GetUnevaluatedPropertyValueAsync(string propertyName);

        Task SetPropertyValueAsync(string propertyName, string unevaluatedPropertyValue, IReadOnlyDictionary<string, string> dimensionalConditions = null);
    }

    /// <summary>Hands every value through unchanged unless a derived class overrides it.</summary>
    public abstract class InterceptingPropertyValueProviderBase
    {
        public virtual Task<string> OnSetPropertyValueAsync(string propertyName, string unevaluatedPropertyValue, IProjectProperties defaultProperties, IReadOnlyDictionary<string, string> dimensionalConditions = null)
            => Task.FromResult(unevaluatedPropertyValue);

        public virtual Task<string> OnGetEvaluatedPropertyValueAsync(string propertyName, string evaluatedPropertyValue, IProjectProperties defaultProperties)
            => Task.FromResult(evaluatedPropertyValue);
    }

    public interface IRuleObjectProvider
    {
        IReadOnlyCollection<Rule> GetRules();
    }

    public interface IEnumValue
    {
        string Name { get; }

        string DisplayName { get; }
    }

    /// <summary>An enum value of a property page, wrapping the rule's EnumValue.</summary>
    public class PageEnumValue : IEnumValue
    {
        readonly EnumValue value;

        public PageEnumValue(EnumValue value) => this.value = value;

        public string Name => value.Name;

        public string DisplayName => value.DisplayName;
    }

    public interface IDynamicEnumValuesGenerator
    {
        bool AllowCustomValues { get; }

        Task<ICollection<IEnumValue>> GetListedValuesAsync();

        Task<IEnumValue> TryCreateEnumValueAsync(string userSuppliedValue);
    }

    public interface IDynamicEnumValuesProvider
    {
        Task<IDynamicEnumValuesGenerator> GetProviderAsync(IList<NameValuePair> options);
    }
}
