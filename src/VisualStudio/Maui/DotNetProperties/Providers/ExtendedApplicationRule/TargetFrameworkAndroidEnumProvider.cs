/*
 * Keeps the per-platform target framework properties in step with the project's TargetFrameworks
 * list, and supplies the fixed choices for the Android one. When a property is read, the
 * intercepting provider parses the evaluated TargetFrameworks and returns the first entry for that
 * property's platform. When a property is set, it removes that platform's entries from the
 * unevaluated TargetFrameworks, maps the chosen option to a framework entry, appends the entry and
 * writes the joined list back. The enum provider returns a new generator for each request, and
 * each generator lists two options.
 */
using Microsoft.Build.Framework.XamlTypes;
using Microsoft.VisualStudio.ProjectSystem;
using Microsoft.VisualStudio.ProjectSystem.Properties;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.VisualStudio.Maui.DotNetProperties.Properties;

namespace Xamarin.VisualStudio.Maui.DotNetProperties.Providers.ExtendedApplicationRule
{
    [ExportDynamicEnumValuesProvider(nameof(TargetFrameworkAndroidEnumProvider))]
    [AppliesTo("Managed & CPS & UseMauiCore")]
    internal class TargetFrameworkAndroidEnumProvider : IDynamicEnumValuesProvider
    {
        /// <summary>
        /// The options argument is ignored, and every call returns a new generator.
        /// </summary>
        public Task<IDynamicEnumValuesGenerator> GetProviderAsync(IList<NameValuePair> options)
        {
            return Task.FromResult<IDynamicEnumValuesGenerator>(new TargetFrameworkAndroidEnumGenerator());
        }
    }

    // Intercepts the per-platform target framework properties so that each one
    // reads from and writes to its platform's entry in $(TargetFrameworks).
    [ExportInterceptingPropertyValueProvider(new[] { "TargetFrameworkIos", "TargetFrameworkAndroid", "TargetFrameworkWindows" }, ExportInterceptingPropertyValueProviderFile.ProjectFile)]
    [AppliesTo("Managed & CPS & UseMauiCore")]
    [SuppressMessage("VS.Threading.GeneralRules", "VSTHRD103")]
    internal sealed class TargetFrameworkValueProvider : InterceptingPropertyValueProviderBase
    {
        public async override Task<string> OnSetPropertyValueAsync(string propertyName, string unevaluatedPropertyValue, IProjectProperties defaultProperties, IReadOnlyDictionary<string, string> dimensionalConditions = null)
        {
            // Property names that give no platform fall through with null, so nothing is written.
            var platform = Helpers.TargetFrameworkValueProviderHelper.GetPlatform(propertyName);
            if (!platform.HasValue)
            {
                return null;
            }

            if (platform.HasValue)
            {
                // Reads the unevaluated value, so property references and the rest of the list
                // are written back as the project file has them. An unset TargetFrameworks is
                // treated as empty.
                var curFrameworks = await defaultProperties.GetUnevaluatedPropertyValueAsync("TargetFrameworks").ConfigureAwait(true) ?? string.Empty;

                if (string.IsNullOrEmpty(curFrameworks))
                {
                    //The framework isn't specified or was invalidly formed.
                    return null;
                }

                var parsedItems = Helpers.TargetFrameworkValueProviderHelper.ToTargetFrameworksList(curFrameworks);
                // Removes every entry for the platform, so even if the project listed it twice,
                // exactly one entry remains once the new one is appended.
                var remainingItems = Helpers.TargetFrameworkValueProviderHelper.RemoveTargetFrameworks(parsedItems, platform.Value);

                // Converts the chosen option (such as DotNet6) together with the platform into the
                // entry that goes into TargetFrameworks.
                var newItem = Helpers.TargetFrameworkValueProviderHelper.GetTargetFrameworkEnumDisplayName(unevaluatedPropertyValue, platform.Value);

                // Returns before the write, so an unmapped choice leaves TargetFrameworks
                // untouched.
                if (string.IsNullOrEmpty(newItem))
                {
                    //The user has selected a TargetFramework or version that doesn't match anything we've schema'ed and is potentially unsupported.
                    //Don't set a value and opt to leave the project or target framework as-is so the user can set manually.
                    return null;
                }

                // The new entry goes last. For example, with entries for three platforms, setting
                // the first platform's property moves that platform's entry to the end of the
                // list.
                await defaultProperties.SetPropertyValueAsync("TargetFrameworks", Helpers.TargetFrameworkValueProviderHelper.ToEvaluatedValue(remainingItems.Append(newItem))).ConfigureAwait(true);
            }

            // Returns null rather than a value. The only change is the TargetFrameworks write
            // above.
            return null;
        }

        public async override Task<string> OnGetEvaluatedPropertyValueAsync(string propertyName, string evaluatedPropertyValue, IProjectProperties defaultProperties)
        {
            var platform = Helpers.TargetFrameworkValueProviderHelper.GetPlatform(propertyName);
            if (!platform.HasValue)
            {
                return null;
            }

            if (platform.HasValue)
            {
                // The result comes from TargetFrameworks, not from the evaluatedPropertyValue
                // argument.
                var curFrameworks = await defaultProperties.GetEvaluatedPropertyValueAsync("TargetFrameworks").ConfigureAwait(true) ?? string.Empty;

                if (string.IsNullOrEmpty(curFrameworks))
                {
                    //The framework isn't specified.
                    return null;
                }

                IEnumerable<string> items = Helpers.TargetFrameworkValueProviderHelper.ToTargetFrameworksList(curFrameworks);
                items = Helpers.TargetFrameworkValueProviderHelper.GetTargetFrameworks(items, platform.Value);

                // Returns the first entry for the platform, or null when there is none. Any later
                // entries for the same platform are not reported.
                return items.Any() ? items.FirstOrDefault() : null;
            }

            return null;
        }
    }

    internal class TargetFrameworkAndroidEnumGenerator : IDynamicEnumValuesGenerator
    {
        /// <summary>
        /// Built once per generator, and this same list instance is handed out by every
        /// GetListedValuesAsync call.
        /// </summary>
        internal readonly List<IEnumValue> Enums;

        /// <summary>
        /// False means the page accepts only the two listed values.
        /// </summary>
        public bool AllowCustomValues => false;

        internal TargetFrameworkAndroidEnumGenerator()
        {
            Enums = new List<IEnumValue>
            {
                new PageEnumValue(new EnumValue
                {
                    Name = Options.DotNet5,
                    DisplayName = Resources.TargetFrameworkAndroid_DotNet5_DisplayName
                }),
                new PageEnumValue(new EnumValue
                {
                    Name = Options.DotNet6,
                    DisplayName = Resources.TargetFrameworkAndroid_DotNet6_DisplayName
                }),
            };
        }

        public Task<ICollection<IEnumValue>> GetListedValuesAsync()
        {
            return Task.FromResult<ICollection<IEnumValue>>(Enums);
        }

        public Task<IEnumValue> TryCreateEnumValueAsync(string userSuppliedValue)
        {
            // Matches on Name with case-sensitive ordinal equality, not on DisplayName. For
            // example, "DotNet6" matches but "dotnet6" gives null.
            return Task.FromResult(Enums.FirstOrDefault(o => o.Name == userSuppliedValue));
        }

        internal static class Options
        {
            /// <summary>
            /// These names are the values matched by TryCreateEnumValueAsync, and the resource
            /// display names are what users see.
            /// </summary>
            internal const string DotNet5 = "DotNet5";
            internal const string DotNet6 = "DotNet6";
        }
    }
}
