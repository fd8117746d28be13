/*
 * Supplies the fixed target framework choices for the Windows property. Each GetProviderAsync call
 * builds a new generator that holds two options with localized display names. Custom values are
 * refused, and a typed value is accepted only when it exactly equals an option's Name.
 */
using Microsoft.Build.Framework.XamlTypes;
using Microsoft.VisualStudio.ProjectSystem;
using Microsoft.VisualStudio.ProjectSystem.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.VisualStudio.Maui.DotNetProperties.Properties;

namespace Xamarin.VisualStudio.Maui.DotNetProperties.Providers.ExtendedApplicationRule
{
    [ExportDynamicEnumValuesProvider(nameof(TargetFrameworkWindowsEnumProvider))]
    [AppliesTo("Managed & CPS & UseMauiCore")]
    internal class TargetFrameworkWindowsEnumProvider : IDynamicEnumValuesProvider
    {
        /// <summary>
        /// The options argument is not read.
        /// </summary>
        public Task<IDynamicEnumValuesGenerator> GetProviderAsync(IList<NameValuePair> options)
        {
            return Task.FromResult<IDynamicEnumValuesGenerator>(new TargetFrameworkWindowsEnumGenerator());
        }
    }

    internal class TargetFrameworkWindowsEnumGenerator : IDynamicEnumValuesGenerator
    {
        internal readonly List<IEnumValue> Enums;

        public bool AllowCustomValues => false;

        internal TargetFrameworkWindowsEnumGenerator()
        {
            // The list order, DotNet5 then DotNet6, is the order in which the choices are listed.
            Enums = new List<IEnumValue>
            {
                new PageEnumValue(new EnumValue
                {
                    Name = Options.DotNet5,
                    DisplayName = Resources.TargetFrameworkWindows_DotNet5_DisplayName
                }),
                new PageEnumValue(new EnumValue
                {
                    Name = Options.DotNet6,
                    DisplayName = Resources.TargetFrameworkWindows_DotNet6_DisplayName
                }),
            };
        }

        public Task<ICollection<IEnumValue>> GetListedValuesAsync()
        {
            return Task.FromResult<ICollection<IEnumValue>>(Enums);
        }

        public Task<IEnumValue> TryCreateEnumValueAsync(string userSuppliedValue)
        {
            // Case-sensitive match on Name. A value that matches no option gives null instead of a
            // new option.
            return Task.FromResult(Enums.FirstOrDefault(o => o.Name == userSuppliedValue));
        }

        internal static class Options
        {
            internal const string DotNet5 = "DotNet5";
            internal const string DotNet6 = "DotNet6";
        }
    }
}
