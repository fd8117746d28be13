// Does the host's part for the extension on one project file: finds the extension's classes by
// their export attributes, hands them the file's properties and prints what the host would show.
using Microsoft.VisualStudio.ProjectSystem.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace ExampleHost
{
    static class Program
    {
        /// <summary>
        /// Returns 1 for bad arguments and 0 once everything is printed. It takes either just a
        /// project file, or a project file followed by a property name and the value to write
        /// before printing.
        /// </summary>
        static async Task<int> Main(string[] args)
        {
            // Two arguments are rejected as well as four or more, so a property name without a
            // value never gets this far.
            if ((args.Length != 1 && args.Length != 3) || !File.Exists(args[0]))
            {
                Console.WriteLine("usage: ExampleHost.exe <project file> [<property> <value>]");
                return 1;
            }

            // The file is loaded once, so the write below and every later read go through this
            // same in-memory copy.
            var project = new ProjectFileProperties(args[0]);
            // The extension assembly is loaded by name, so it must be resolvable from the host's
            // own directory. Every type it holds is then checked for the three export attributes.
            var types = Assembly.Load("Xamarin.VisualStudio.Maui.DotNetProperties").GetTypes();
            var ruleProviders = Exported<ExportRuleObjectProviderAttribute, IRuleObjectProvider>(types);
            var interceptors = Exported<ExportInterceptingPropertyValueProviderAttribute, InterceptingPropertyValueProviderBase>(types);
            var enumProviders = Exported<ExportDynamicEnumValuesProviderAttribute, IDynamicEnumValuesProvider>(types);

            if (args.Length == 3)
            {
                // When no interceptor lists the name, FirstOrDefault gives the default tuple,
                // whose Instance is null; that is what the null check catches. The name match is
                // case-sensitive.
                var interceptor = interceptors.FirstOrDefault(i => i.Export.PropertyNames.Contains(args[1])).Instance;
                if (interceptor != null)
                {
                    // The string this returns is not written here. In the tests the target
                    // framework provider writes TargetFrameworks through the project itself and
                    // returns null.
                    await interceptor.OnSetPropertyValueAsync(args[1], args[2], project);
                }
                else
                {
                    // Properties with no interceptor are written as given, and
                    // ProjectFileProperties saves the file at once.
                    await project.SetPropertyValueAsync(args[1], args[2]);
                }
            }

            // Rule properties are printed from the file's raw values, without their interceptors,
            // after any write above has been made.
            foreach (var rule in ruleProviders.SelectMany(p => p.Instance.GetRules()))
            {
                Console.WriteLine(rule.DisplayName);
                foreach (var property in rule.Properties)
                {
                    Console.WriteLine($"  {property.DisplayName} ({property.Name}): {await project.GetEvaluatedPropertyValueAsync(property.Name)}");
                }
            }

            // Each intercepted property is read raw and then passed through its interceptor. For
            // example, TargetFrameworkIos shows the iOS entry of TargetFrameworks, not an element
            // of its own.
            foreach (var (export, interceptor) in interceptors)
            {
                foreach (var name in export.PropertyNames)
                {
                    var value = await project.GetEvaluatedPropertyValueAsync(name);
                    Console.WriteLine($"{name}: {await interceptor.OnGetEvaluatedPropertyValueAsync(name, value, project)}");
                }
            }

            foreach (var (export, provider) in enumProviders)
            {
                Console.WriteLine(export.Name);
                // The generator is asked with an empty option list.
                var generator = await provider.GetProviderAsync(new List<Microsoft.Build.Framework.XamlTypes.NameValuePair>());
                foreach (var choice in await generator.GetListedValuesAsync())
                {
                    Console.WriteLine($"  {choice.Name}: {choice.DisplayName}");
                }
            }
            return 0;
        }

        /// <summary>Creates each class that carries the export attribute, as the host does; they may be internal.</summary>
        static List<(TExport Export, T Instance)> Exported<TExport, T>(IEnumerable<Type> types) where TExport : Attribute =>
            types.Select(t => (Type: t, Export: t.GetCustomAttribute<TExport>()))
                .Where(e => e.Export != null)
                .Select(e => (e.Export, (T)Activator.CreateInstance(e.Type, nonPublic: true)))
                .ToList();
    }
}
