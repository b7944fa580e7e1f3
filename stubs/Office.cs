// Stand-in for the Office and VSTO host assemblies (Office core, the PowerPoint interop, the
// Ribbon tools and the VSTO runtime), which are not on these machines. Ido.cs names these
// namespaces in its usings but calls none of their members, so they are declared empty.
namespace Microsoft.Office.Core { }
namespace Microsoft.Office.Interop.PowerPoint { }
namespace Microsoft.Office.Tools.Ribbon { }
namespace Microsoft.VisualStudio.Tools.Applications.Runtime { }
