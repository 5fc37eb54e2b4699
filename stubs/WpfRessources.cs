// Stand-in for the WPF resource call (WindowsBase / PresentationFramework), which Mono lacks:
// Application.GetResourceStream(Uri) opens the program's embedded resource whose name is the
// URI's text with '/' read as '.', and gives null when there is none.
using System;
using System.IO;

namespace System.Windows
{
    public class Application
    {
        public static Resources.StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            string nom = uriResource.OriginalString.Replace('/', '.');
            Stream flux = typeof(Application).Assembly.GetManifestResourceStream(nom);
            return (flux == null) ? null : new Resources.StreamResourceInfo(flux);
        }
    }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        public StreamResourceInfo(Stream stream)
        {
            Stream = stream;
        }

        public Stream Stream { get; private set; }
    }
}

// Namespace imported by Moteur.cs; nothing in it is used.
namespace System.Windows.Controls
{
}
