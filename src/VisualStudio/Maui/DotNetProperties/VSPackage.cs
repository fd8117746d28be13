using Microsoft.VisualStudio.Shell;
using System.Runtime.InteropServices;

namespace Xamarin.VisualStudio.Maui.DotNetProperties
{
    /// <summary>
    /// This is the class that implements the package exposed by this assembly.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The minimum requirement for a class to be considered a valid package for Visual Studio
    /// is to implement the IVsPackage interface and register itself with the shell service.
    /// </para>
    /// </remarks>
    [Guid(Guids.guidPackageString)]
    [PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
    [InstalledProductRegistration("#110", "#112", "1.0", IconResourceID = 400)]
    public sealed class VSPackage : AsyncPackage
    {
    }
}
