/*
 * Reads and writes the properties of an MSBuild project file as plain XML, with no evaluation. The
 * file is loaded once, whitespace included, when the object is built. Lookups scan the root's
 * PropertyGroups for an element with the property's local name. Each set changes the in-memory
 * document and then rewrites the whole file straight away.
 */
using Microsoft.VisualStudio.ProjectSystem.Properties;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace ExampleHost
{
    /// <summary>The properties of a project file, read from and written to its PropertyGroups.</summary>
    sealed class ProjectFileProperties : IProjectProperties
    {
        readonly string path;
        readonly XDocument document;

        public ProjectFileProperties(string path)
        {
            this.path = path;
            document = XDocument.Load(path, LoadOptions.PreserveWhitespace);
        }

        /// <summary>
        /// Only PropertyGroups directly under the root count, and their Condition attributes are
        /// not looked at.
        /// </summary>
        IEnumerable<XElement> PropertyGroups => document.Root.Elements().Where(e => e.Name.LocalName == "PropertyGroup");

        /// <summary>
        /// Gives the first match in document order, or null when there is none. Later duplicates
        /// are never seen, and names match case-sensitively.
        /// </summary>
        XElement Find(string propertyName) => PropertyGroups.Elements().FirstOrDefault(e => e.Name.LocalName == propertyName);

        /// <summary>
        /// $(...) references are not expanded, so the evaluated and unevaluated values are the same
        /// raw text.
        /// </summary>
        public Task<string> GetEvaluatedPropertyValueAsync(string propertyName) => Task.FromResult(Find(propertyName)?.Value);

        public Task<string> GetUnevaluatedPropertyValueAsync(string propertyName) => Task.FromResult(Find(propertyName)?.Value);

        public Task SetPropertyValueAsync(string propertyName, string unevaluatedPropertyValue, IReadOnlyDictionary<string, string> dimensionalConditions = null)
        {
            var element = Find(propertyName);
            if (element == null)
            {
                // First throws when the file has no PropertyGroup, so a new property can only be
                // added to a file that already has one.
                var group = PropertyGroups.First();
                // The element takes the group's namespace, so it matches files that declare the
                // MSBuild xmlns.
                group.Add(element = new XElement(group.Name.Namespace + propertyName));
            }
            element.Value = unevaluatedPropertyValue;
            // ToString leaves out the XML declaration, so it is put back in front; a null
            // declaration adds nothing. DisableFormatting keeps the whitespace loaded above.
            // dimensionalConditions is ignored.
            File.WriteAllText(path, document.Declaration + document.ToString(SaveOptions.DisableFormatting));
            return Task.CompletedTask;
        }
    }
}
