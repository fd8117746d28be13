/*
 * Checks that the package's Guid attribute equals Guids.guidPackage, and that its product
 * registration name, details and icon all resolve in the package assembly's VSPackage resources.
 */
using Microsoft.VisualStudio.Shell;
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using Xunit;

namespace Xamarin.VisualStudio.Maui.DotNetProperties.Tests
{
    public class VSPackageTests
    {
        [Fact]
        public void RegistrationResolvesThroughThePackagesResources()
        {
            var package = typeof(VSPackage);
            Assert.Equal(Guids.guidPackage, new Guid(package.GetCustomAttribute<GuidAttribute>().Value));

            var registration = package.GetCustomAttribute<InstalledProductRegistrationAttribute>();
            var resources = new ResourceManager("VSPackage", package.Assembly);
            // The registration's strings start with '#' and name resource keys; trimming the '#'
            // gives the key that is looked up.
            Assert.NotEmpty(resources.GetString(registration.ProductName.TrimStart('#')));
            Assert.NotEmpty(resources.GetString(registration.ProductDetails.TrimStart('#')));
            // The numeric icon ID, as a string, is the key, and the resource it finds must be an
            // Icon.
            Assert.IsType<Icon>(resources.GetObject(registration.IconResourceID.ToString()));
        }
    }
}
