/*
 * Checks that the MAUI rule provider gives a single rule, the shared page, with its four
 * properties in a fixed order. Display names must come from Resources, every property needs
 * non-empty search metadata, and the same collection must come back on every call.
 */
using System.Linq;
using Xamarin.VisualStudio.Maui.DotNetProperties.Properties;
using Xamarin.VisualStudio.Maui.DotNetProperties.Providers;
using Xunit;

namespace Xamarin.VisualStudio.Maui.DotNetProperties.Tests
{
    public class MauiRuleObjectProviderTests
    {
        [Fact]
        public void GivesTheSharedPage()
        {
            var provider = new MauiRuleObjectProvider();

            var rules = provider.GetRules();
            var rule = Assert.Single(rules);
            Assert.Equal("MauiSharedRule", rule.Name);
            // Expected text is read from Resources rather than written out, so the test holds
            // under whichever culture the resources resolve for.
            Assert.Equal(Resources.MauiSharedRule_DisplayName, rule.DisplayName);
            Assert.Equal(
                new[] { "ApplicationTitle", "ApplicationId", "ApplicationDisplayVersion", "ApplicationVersion" },
                rule.Properties.Select(p => p.Name));
            Assert.Equal(
                new[] { Resources.MauiSharedRule_ApplicationTitle_DisplayName, Resources.MauiSharedRule_ApplicationId_DisplayName, Resources.MauiSharedRule_ApplicationDisplayVersion_DisplayName, Resources.MauiSharedRule_ApplicationVersion_DisplayName },
                rule.Properties.Select(p => p.DisplayName));
            // "SearchTerms" is the name kept in RuleHelper.Metadata.SearchTerms; a property
            // without it, or with an empty value, fails.
            Assert.All(rule.Properties, p => Assert.Contains(p.Metadata, m => m.Name == "SearchTerms" && !string.IsNullOrEmpty(m.Value)));
            // Assert.Same compares references, so the provider must cache its rules rather than
            // build new ones on each call.
            Assert.Same(rules, provider.GetRules());
        }
    }
}
