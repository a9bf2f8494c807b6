// Stand-in for Awesomium's Awesomium.Core.CertificateErrorEventArgs: the argument of
// WebControl.CertificateError; Ignore tells whether the page may load despite the error.
using System;

namespace Awesomium.Core
{
    public class CertificateErrorEventArgs : EventArgs
    {
        public bool Ignore { get; set; }
    }
}
