using System;
using System.Runtime.InteropServices;

namespace Xamarin.VisualStudio.Maui.DotNetProperties
{
    /// <summary>Helper class that exposes all GUIDs used across VS Package.</summary>
    internal static class Guids
    {
        /// <summary>The GUID string of this VS package.</summary>
        public const string guidPackageString = "94D47090-6AF9-4ACB-B6D5-5FADD7163362";

        /// <summary>The command set GUID string used in VSCT.</summary>
        public const string guidCommandSetString = "8B2B100D-96DE-4174-9912-5D26591124A3";

        /// <summary>The GUID used to identify this VS package in Visual Studio.</summary>
        public static readonly Guid guidPackage = new Guid(guidPackageString);

        /// <summary>The GUID used in the CTC file.</summary>
        public static readonly Guid guidCommandSet = new Guid(guidCommandSetString);
    }
}
