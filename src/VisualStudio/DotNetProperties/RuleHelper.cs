namespace Xamarin.VisualStudio.DotNetProperties
{
    /// <summary>Names shared by the rules that property pages are built from.</summary>
    internal static class RuleHelper
    {
        internal static class Metadata
        {
            /// <summary>The property metadata whose value the host's settings search reads.</summary>
            internal const string SearchTerms = "SearchTerms";
        }

        /// <summary>Values of a rule's PageTemplate: how the host lays out its page.</summary>
        internal static class PageTemplate
        {
            internal const string Generic = "generic";
        }

        /// <summary>Values of a data source's Persistence: where the host stores the values.</summary>
        internal static class Persistence
        {
            internal const string ProjectFile = "ProjectFile";
        }
    }
}
