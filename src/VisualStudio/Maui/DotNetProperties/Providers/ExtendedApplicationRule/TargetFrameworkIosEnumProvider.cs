/*
 * Supplies the fixed target framework choices for the iOS property, with the same two option names
 * used for the other platforms but iOS-specific display text. A new generator is created for each
 * request, it refuses custom values, and it recognizes a value only when it exactly matches an
 * option's Name.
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
    [ExportDynamicEnumValuesProvider(nameof(TargetFrameworkIosEnumProvider))]
    [AppliesTo("Managed & CPS & UseMauiCore")]
    internal class TargetFrameworkIosEnumProvider : IDynamicEnumValuesProvider
    {
        /// <summary>
        /// Ignores options and returns a new generator each time.
        /// </summary>
        public Task<IDynamicEnumValuesGenerator> GetProviderAsync(IList<NameValuePair> options)
        {
            return Task.FromResult<IDynamicEnumValuesGenerator>(new TargetFrameworkIosEnumGenerator());
        }
    }

    internal class TargetFrameworkIosEnumGenerator : IDynamicEnumValuesGenerator
    {
        internal readonly List<IEnumValue> Enums;

        public bool AllowCustomValues => false;

        /// <summary>
        /// Each generator builds its own list, so separate generators do not share option objects.
        /// </summary>
        internal TargetFrameworkIosEnumGenerator()
        {
            Enums = new List<IEnumValue>
            {
                new PageEnumValue(new EnumValue
                {
                    Name = Options.DotNet5,
                    DisplayName = Resources.TargetFrameworkIos_DotNet5_DisplayName
                }),
                new PageEnumValue(new EnumValue
                {
                    Name = Options.DotNet6,
                    DisplayName = Resources.TargetFrameworkIos_DotNet6_DisplayName
                }),
            };
        }

        public Task<ICollection<IEnumValue>> GetListedValuesAsync()
        {
            return Task.FromResult<ICollection<IEnumValue>>(Enums);
        }

        public Task<IEnumValue> TryCreateEnumValueAsync(string userSuppliedValue)
        {
            // The first exact, case-sensitive Name match is returned, or null when nothing
            // matches.
            return Task.FromResult(Enums.FirstOrDefault(o => o.Name == userSuppliedValue));
        }

        internal static class Options
        {
            internal const string DotNet5 = "DotNet5";
            internal const string DotNet6 = "DotNet6";
        }
    }
}
