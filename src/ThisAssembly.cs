#pragma warning disable 1591

namespace Xamarin {
    /// <summary>
    /// Internal, so only code in this assembly can read these constants.
    /// </summary>
    internal class ThisAssembly {
        /// <summary>
        /// SimpleVersion has three parts.
        /// </summary>
        public const string SimpleVersion = "17.2.0";
        /// <summary>
        /// Version adds the commit count as a fourth part; 174 here matches Git.Commits.
        /// </summary>
        public const string Version = "17.2.0.174";
        /// <summary>
        /// InformationalVersion is Version followed by a dash, the branch name, a plus sign and the
        /// short commit, which is Git.Commit.
        /// </summary>
        public const string InformationalVersion = "17.2.0.174-d17-2+fb414d4";

        /// <summary>
        /// Provides compile-time git-derived metadata,
        /// e.g. 'Git.Branch' or 'Git.Commit'.
        /// </summary>
        public class Git {
            /// <summary>
            /// IsDirty and IsDirtyString hold the same fact, once as a bool and once as text for
            /// places that need a string.
            /// </summary>
            public const bool IsDirty = true;
            public const string IsDirtyString = "true";

            public const string Branch = "d17-2";
            /// <summary>
            /// Commit is the first seven characters of Sha.
            /// </summary>
            public const string Commit = "fb414d4";
            public const string Sha = "fb414d44240d1678bec172cb29925538129d0ff1";
            /// <summary>
            /// Commits is text, not a number, so parse it before doing arithmetic with it.
            /// </summary>
            public const string Commits = "174";
            public const string Tag = "";
            public const string BaseTag = "";

            /// <summary>
            /// The MAJOR git-derived version metadata used to generate this assembly.
            /// </summary>
            public class BaseVersion {
                public const string Major = "17";
                public const string Minor = "2";
                public const string Patch = "0";
            }

            /// <summary>
            /// The SEMVER git-derived version metadata used to generate this assembly.
            /// </summary>
            public class SemVer {
                /// <summary>
                /// SemVer.Patch is the commit count (174), while BaseVersion.Patch is 0, so the two
                /// Patch values differ.
                /// </summary>
                public const string Major = "17";
                public const string Minor = "2";
                public const string Patch = "174";
                public const string Label = "";
                public const string DashLabel = "";
                public const string Source = "File";
            }

        }

        /// <summary>
        /// Provides compile-time project metadata,
        /// e.g. 'Project.RootNamespace' or 'Project.AssemblyName'.
        /// </summary>
        public static class Project {
            public const string RootNamespace = "Xamarin.VisualStudio.Maui.DotNetProperties";
            public const string AssemblyName = "Xamarin.VisualStudio.Maui.DotNetProperties";
            public const string ProjectGuid = "{B7CD1C1C-4036-4650-9DC7-FB05F3B787B8}";

            public const string RootSuffix = "";
            /// <summary>
            /// TargetFrameworkMoniker below joins TargetFrameworkIdentifier and this version as
            /// ".NETFramework" + ",Version=" + "v4.7.2".
            /// </summary>
            public const string TargetFrameworkVersion = "v4.7.2";
            public const string TargetFrameworkIdentifier = ".NETFramework";
            public const string TargetFrameworkMoniker = ".NETFramework,Version=v4.7.2";
            public const string TargetPlatformVersion = "7.0";
            public const string TargetPlatformIdentifier = "Windows";

            /// <summary>
            /// Built the same way from TargetPlatformIdentifier and TargetPlatformVersion:
            /// "Windows" + ",Version=" + "7.0".
            /// </summary>
            public const string TargetPlatformMoniker = "Windows,Version=7.0";
        }

        /// <summary>
        /// Provides compile-time vsix metadata read from extension.vsixmanifest,
        /// e.g. 'Vsix.PackageGuid' or 'Vsix.CommandSetGuid'.
        /// </summary>
        public static class Vsix {
            /// <summary>
            /// Same text as Guids.guidPackageString, which VSPackage uses in its Guid attribute, so
            /// the two must stay equal.
            /// </summary>
            public const string PackageGuid = "94D47090-6AF9-4ACB-B6D5-5FADD7163362";
            /// <summary>
            /// Same text as Guids.guidCommandSetString, so the two must stay equal.
            /// </summary>
            public const string CommandSetGuid = "88B2B100D-96DE-4174-9912-5D26591124A3";
            public const string Identifier = "Xamarin.VisualStudio.Maui.DotNetProperties";
            public const string Name = "Xamarin.VisualStudio.Maui.DotNetProperties";
            public const string Description = "Xamarin.VisualStudio.Maui.DotNetProperties";
            public const string Author = "Xamarin";

        }
    }
}
#pragma warning restore 1591
