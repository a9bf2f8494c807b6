// Stand-in for DeployLX Licensing v4 (DeployLX.Licensing.v4.NoLicenseException): thrown when
// no valid licence can be had, which with this stand-in is every time.
using System;

namespace DeployLX.Licensing.v4
{
    public class NoLicenseException : Exception
    {
        internal NoLicenseException()
            : base("Keine gültige Lizenz vorhanden.")
        {
        }
    }
}
