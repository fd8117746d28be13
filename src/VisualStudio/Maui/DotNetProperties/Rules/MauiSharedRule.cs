/*
 * Builds in code the property page rule for the app's title, identifier, display version and
 * version, all shown on one generic page. Create fills a new Rule between BeginInit and EndInit,
 * sets where its values are stored, and adds one StringProperty per setting. Each StringProperty
 * comes from an expression-bodied getter that builds a new object with a localized display name,
 * description and search-terms metadata. MauiRuleObjectProvider caches the rule that Create
 * returns and hands it to the project system.
 */
using Microsoft.Build.Framework.XamlTypes;
using System.Collections.Generic;
using Xamarin.VisualStudio.Maui.DotNetProperties.Properties;
using static Xamarin.VisualStudio.DotNetProperties.RuleHelper;

namespace Xamarin.VisualStudio.Maui.DotNetProperties.Rules;

static class MauiSharedRule
{
    /// <summary>
    /// Set as the rule's Name in Create.
    /// </summary>
    const string RuleName = "MauiSharedRule";

    internal static Rule Create()
    {
        var rule = new Rule();
        // BeginInit and EndInit bracket all of the setup, so every field and property is in place
        // before the rule finishes initializing.
        rule.BeginInit();
        rule.Name = RuleName;
        rule.DisplayName = Resources.MauiSharedRule_DisplayName;
        // The generic template lays the properties out as a plain list, with no custom page UI.
        rule.PageTemplate = PageTemplate.Generic;
        // Sort key that places this page among the pages of other rules.
        rule.Order = 1150;
        // Values are read from and written to the project file itself. Because
        // HasConfigurationCondition is true, stored values are tied to a configuration and can
        // differ from one configuration to another.
        rule.DataSource = new DataSource
        {
            Persistence = Persistence.ProjectFile,
            SourceOfDefaultValue = DefaultValueSourceLocation.AfterContext,
            HasConfigurationCondition = true
        };
        // Properties are shown in the order they are added. Each getter builds a new
        // StringProperty on every access, so two calls to Create never share property objects.
        rule.Properties.Add(ApplicationTitleProperty);
        rule.Properties.Add(ApplicationIdProperty);
        rule.Properties.Add(ApplicationDisplayVersionProperty);
        rule.Properties.Add(ApplicationVersionProperty);
        rule.EndInit();
        return rule;
    }

    /// <summary>
    /// With project-file persistence, Name is the MSBuild property that gets read and written, so
    /// renaming it points the page at a different property.
    /// </summary>
    static StringProperty ApplicationTitleProperty =>
        new()
        {
            Name = "ApplicationTitle",
            DisplayName = Resources.MauiSharedRule_ApplicationTitle_DisplayName,
            Description = Resources.MauiSharedRule_ApplicationTitle_Description,
            Metadata = new List<NameValuePair>
            {
                new()
                {
                    // The metadata name comes from the statically imported RuleHelper. The value
                    // holds the extra words that let the settings search find this property.
                    Name = Metadata.SearchTerms,
                    Value = Resources.MauiSharedRule_ApplicationTitle_SearchTerms
                }
            }
        };

    static StringProperty ApplicationIdProperty =>
        new()
        {
            Name = "ApplicationId",
            DisplayName = Resources.MauiSharedRule_ApplicationId_DisplayName,
            Description = Resources.MauiSharedRule_ApplicationId_Description,
            Metadata = new List<NameValuePair>
            {
                new()
                {
                    Name = Metadata.SearchTerms,
                    Value = Resources.MauiSharedRule_ApplicationId_SearchTerms
                }
            }
        };

    static StringProperty ApplicationIdGuidProperty =>
        new()
        {
            Name = "ApplicationIdGuid",
            DisplayName = Resources.MauiSharedRule_ApplicationIdGuid_DisplayName,
            Description = Resources.MauiSharedRule_ApplicationIdGuid_Description,
            Metadata = new List<NameValuePair>
            {
                new()
                {
                    Name = Metadata.SearchTerms,
                    Value = Resources.MauiSharedRule_ApplicationIdGuid_SearchTerms
                }
            }
        };

    static StringProperty ApplicationDisplayVersionProperty =>
        new()
        {
            Name = "ApplicationDisplayVersion",
            DisplayName = Resources.MauiSharedRule_ApplicationDisplayVersion_DisplayName,
            Description = Resources.MauiSharedRule_ApplicationDisplayVersion_Description,
            Metadata = new List<NameValuePair>
            {
                new()
                {
                    Name = Metadata.SearchTerms,
                    Value = Resources.MauiSharedRule_ApplicationDisplayVersion_SearchTerms
                }
            }
        };

    static StringProperty ApplicationVersionProperty =>
        new()
        {
            Name = "ApplicationVersion",
            DisplayName = Resources.MauiSharedRule_ApplicationVersion_DisplayName,
            Description = Resources.MauiSharedRule_ApplicationVersion_Description,
            Metadata = new List<NameValuePair>
            {
                new()
                {
                    Name = Metadata.SearchTerms,
                    Value = Resources.MauiSharedRule_ApplicationVersion_SearchTerms
                }
            }
        };
}
