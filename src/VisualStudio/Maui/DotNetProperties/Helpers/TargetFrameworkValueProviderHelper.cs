/*
 * Maps the per-platform target framework properties to their entries in a TargetFrameworks list.
 * An entry belongs to a platform when the part after its first '-' starts with the platform's
 * name, in any case: net6.0-ios15.0 is iOS's, net6.0 and net6.0-maccatalyst are nobody's.
 */
using Microsoft.VisualStudio.ProjectSystem.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.VisualStudio.Maui.DotNetProperties.Providers.ExtendedApplicationRule;

namespace Xamarin.VisualStudio.Maui.DotNetProperties.Helpers
{
    /// <summary>
    /// IsPlatformEntry matches entries against these member names via ToString, so renaming a
    /// member changes which entries match.
    /// </summary>
    internal enum TargetFrameworkPlatform
    {
        Android,
        Ios,
        Windows,
    }

    internal static class TargetFrameworkValueProviderHelper
    {
        /// <summary>
        /// The match is exact and case-sensitive; any other property name, TargetFramework
        /// included, gives null.
        /// </summary>
        internal static TargetFrameworkPlatform? GetPlatform(string propertyName) => propertyName switch
        {
            "TargetFrameworkAndroid" => TargetFrameworkPlatform.Android,
            "TargetFrameworkIos" => TargetFrameworkPlatform.Ios,
            "TargetFrameworkWindows" => TargetFrameworkPlatform.Windows,
            _ => null,
        };

        /// <summary>
        /// Trims entries and drops empty ones: " net6.0-ios ; ;net6.0" gives ["net6.0-ios",
        /// "net6.0"]. A null value throws.
        /// </summary>
        internal static List<string> ToTargetFrameworksList(string value) =>
            value.Split(';').Select(e => e.Trim()).Where(e => e.Length > 0).ToList();

        /// <summary>
        /// This and RemoveTargetFrameworks split a list into two complementary parts, both keeping
        /// the original order.
        /// </summary>
        internal static IEnumerable<string> GetTargetFrameworks(IEnumerable<string> entries, TargetFrameworkPlatform platform) =>
            entries.Where(e => IsPlatformEntry(e, platform));

        internal static IEnumerable<string> RemoveTargetFrameworks(IEnumerable<string> entries, TargetFrameworkPlatform platform) =>
            entries.Where(e => !IsPlatformEntry(e, platform));

        /// <summary>
        /// A new generator is built on every call. Any platform other than Android or Ios falls
        /// back to the Windows list, and an unknown option name gives null.
        /// </summary>
        internal static string GetTargetFrameworkEnumDisplayName(string optionName, TargetFrameworkPlatform platform)
        {
            List<IEnumValue> options = platform switch
            {
                TargetFrameworkPlatform.Android => new TargetFrameworkAndroidEnumGenerator().Enums,
                TargetFrameworkPlatform.Ios => new TargetFrameworkIosEnumGenerator().Enums,
                _ => new TargetFrameworkWindowsEnumGenerator().Enums,
            };
            return options.FirstOrDefault(o => o.Name == optionName)?.DisplayName;
        }

        /// <summary>
        /// Rejoins entries with bare ';', so the spaces and empty entries dropped by
        /// ToTargetFrameworksList do not come back.
        /// </summary>
        internal static string ToEvaluatedValue(IEnumerable<string> entries) => string.Join(";", entries);

        static bool IsPlatformEntry(string entry, TargetFrameworkPlatform platform)
        {
            // Only the first '-' counts: for "net6.0-windows10.0.19041.0" the remainder
            // "windows10.0.19041.0" starts with "Windows" once case is ignored.
            var dash = entry.IndexOf('-');
            return dash >= 0 && entry.Substring(dash + 1).StartsWith(platform.ToString(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
