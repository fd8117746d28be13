// The tests' own in-memory project properties, handed to the providers as the host hands its own.
using Microsoft.VisualStudio.ProjectSystem.Properties;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.VisualStudio.Maui.DotNetProperties.Tests
{
    /// <summary>
    /// An evaluated read gives the Evaluated entry when there is one and otherwise falls back to
    /// the raw entry in Values.
    /// </summary>
    sealed class MemoryProjectProperties : IProjectProperties
    {
        public readonly Dictionary<string, string> Values = new();

        /// <summary>
        /// Set only where a test needs the evaluated value to differ from the raw one, as when
        /// TargetFrameworks refers to $(BaseFrameworks).
        /// </summary>
        public readonly Dictionary<string, string> Evaluated = new();

        /// <summary>
        /// Records every set in order, repeats included, so a test can prove that nothing was
        /// written.
        /// </summary>
        public List<string> Writes { get; } = new();

        public Task<string> GetEvaluatedPropertyValueAsync(string propertyName) =>
            Evaluated.TryGetValue(propertyName, out var value) ? Task.FromResult(value) : GetUnevaluatedPropertyValueAsync(propertyName);

        /// <summary>
        /// A name that was never set gives null.
        /// </summary>
        public Task<string> GetUnevaluatedPropertyValueAsync(string propertyName) =>
            Task.FromResult(Values.TryGetValue(propertyName, out var value) ? value : null);

        /// <summary>
        /// dimensionalConditions is ignored, and Evaluated is not updated, so an overridden
        /// evaluated value stays as it was after a write.
        /// </summary>
        public Task SetPropertyValueAsync(string propertyName, string unevaluatedPropertyValue, IReadOnlyDictionary<string, string> dimensionalConditions = null)
        {
            Writes.Add(propertyName);
            Values[propertyName] = unevaluatedPropertyValue;
            return Task.CompletedTask;
        }
    }
}
