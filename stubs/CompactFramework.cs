// Stand-in for the Compact Framework's Microsoft.WindowsCE.Forms and OpenNETCF's Smart Device
// Framework, which no registry serves here. The desktop framework holds NativeWindow and Message
// in System.Windows.Forms, so this file only declares the two namespaces, with no types.
namespace Microsoft.WindowsCE.Forms { }
namespace OpenNETCF.Windows.Forms { }
