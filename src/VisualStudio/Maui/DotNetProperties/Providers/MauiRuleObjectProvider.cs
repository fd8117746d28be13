/*
 * Gives the shared settings rule to the project system for projects that match the capability
 * expression. The rule list is built lazily on the first GetRules call, and that same list is
 * returned on every later call.
 */
using Microsoft.Build.Framework.XamlTypes;
using Microsoft.VisualStudio.ProjectSystem;
using Microsoft.VisualStudio.ProjectSystem.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Xamarin.VisualStudio.Maui.DotNetProperties.Rules;

namespace Xamarin.VisualStudio.Maui.DotNetProperties.Providers;

[ExportRuleObjectProvider(nameof(MauiRuleObjectProvider), "Project")]
[AppliesTo("Managed & CPS & UseMauiCore")]
[Order(0)]
[SuppressMessage("Performance", "VSTHRD011:Use AsyncLazy<T>", Justification = "rules is const and inacquirable for all practical purposes.")]
public class MauiRuleObjectProvider : IRuleObjectProvider
{
    readonly Lazy<List<Rule>> rules = new(CreateRules);

    static List<Rule> CreateRules() => new()
    {
        MauiSharedRule.Create()
    };

    public IReadOnlyCollection<Rule> GetRules() => rules.Value;
}
