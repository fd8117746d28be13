/*
 * Tests the three target framework enum providers and the value provider that maps
 * TargetFrameworkAndroid, TargetFrameworkIos and TargetFrameworkWindows onto the TargetFrameworks
 * list. Reads must pick out the platform's entry, and writes must replace only that entry.
 * MemoryProjectProperties stands in for the project, and its Writes list shows whether anything
 * was saved.
 */
using Microsoft.VisualStudio.ProjectSystem.Properties;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.VisualStudio.Maui.DotNetProperties.Providers.ExtendedApplicationRule;
using Xunit;

namespace Xamarin.VisualStudio.Maui.DotNetProperties.Tests
{
    public class TargetFrameworkTests
    {
        /// <summary>
        /// Each row holds a provider and the display names expected for its DotNet5 and DotNet6
        /// options.
        /// </summary>
        public static TheoryData<IDynamicEnumValuesProvider, string, string> Providers => new()
        {
            { new TargetFrameworkAndroidEnumProvider(), "net5.0-android", "net6.0-android" },
            { new TargetFrameworkIosEnumProvider(), "net5.0-ios", "net6.0-ios" },
            { new TargetFrameworkWindowsEnumProvider(), "net5.0-windows10.0.19041.0", "net6.0-windows10.0.19041.0" },
        };

        [Theory]
        [MemberData(nameof(Providers))]
        public async Task GeneratorsListTheTwoChoices(IDynamicEnumValuesProvider provider, string dotNet5, string dotNet6)
        {
            // Passing null requires the providers to accept missing options.
            var generator = await provider.GetProviderAsync(null);

            var listed = (await generator.GetListedValuesAsync()).Select(v => (v.Name, v.DisplayName));
            // Order counts: DotNet5 must come before DotNet6, and names are option names while
            // display names are framework strings.
            Assert.Equal(new[] { ("DotNet5", dotNet5), ("DotNet6", dotNet6) }, listed);
            Assert.False(generator.AllowCustomValues);
            Assert.Equal(dotNet6, (await generator.TryCreateEnumValueAsync("DotNet6")).DisplayName);
            // Option names are matched case-sensitively, and with AllowCustomValues false an
            // unknown name gives null.
            Assert.Null(await generator.TryCreateEnumValueAsync("dotnet6"));
        }

        /// <summary>
        /// Only the raw TargetFrameworks is set, so evaluated reads fall back to it.
        /// </summary>
        static MemoryProjectProperties Project(string targetFrameworks)
        {
            var project = new MemoryProjectProperties();
            project.Values["TargetFrameworks"] = targetFrameworks;
            return project;
        }

        [Fact]
        public async Task ReadingGivesThePlatformsFirstEntry()
        {
            var provider = new TargetFrameworkValueProvider();

            // The evaluated value passed in ("") is ignored, and the result comes from the
            // project's TargetFrameworks.
            Assert.Equal("net6.0-ios", await provider.OnGetEvaluatedPropertyValueAsync("TargetFrameworkIos", "", Project("net6.0-android;net6.0-ios")));
            Assert.Null(await provider.OnGetEvaluatedPropertyValueAsync("TargetFrameworkIos", "", Project("")));
            // Neither entry has a part after '-' starting with "ios", so there is nothing to give.
            Assert.Null(await provider.OnGetEvaluatedPropertyValueAsync("TargetFrameworkIos", "", Project("net6.0;net6.0-maccatalyst")));
            // TargetFramework names no platform.
            Assert.Null(await provider.OnGetEvaluatedPropertyValueAsync("TargetFramework", "", Project("net6.0-ios")));
        }

        [Fact]
        public async Task WritingReplacesThePlatformsEntry()
        {
            var provider = new TargetFrameworkValueProvider();
            var project = Project("net6.0-android;net6.0-ios");

            // A null result means the provider saved TargetFrameworks itself. The Android entry is
            // removed and its replacement appended: "net6.0-android;net6.0-ios" becomes
            // "net6.0-ios", then "net6.0-ios;net5.0-android".
            Assert.Null(await provider.OnSetPropertyValueAsync("TargetFrameworkAndroid", "DotNet5", project));
            Assert.Equal("net6.0-ios;net5.0-android", project.Values["TargetFrameworks"]);

            // The raw value holds a reference that evaluates to extra entries; the write must edit
            // the raw text so that $(BaseFrameworks) survives.
            var referenced = Project("$(BaseFrameworks);net6.0-android");
            referenced.Evaluated["TargetFrameworks"] = "net6.0-ios;net6.0-android";
            await provider.OnSetPropertyValueAsync("TargetFrameworkAndroid", "DotNet5", referenced);
            Assert.Equal("$(BaseFrameworks);net5.0-android", referenced.Values["TargetFrameworks"]);

            var unmapped = Project("net6.0-android;net6.0-ios");
            await provider.OnSetPropertyValueAsync("TargetFrameworkAndroid", "DotNet7", unmapped);
            var empty = Project("");
            await provider.OnSetPropertyValueAsync("TargetFrameworkAndroid", "DotNet5", empty);
            // An option with no display name, and a list with no Android entry, must both leave
            // the project unwritten.
            Assert.Empty(unmapped.Writes.Concat(empty.Writes));
        }
    }
}
