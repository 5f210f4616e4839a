// Stands in for the Silverlight runtime: src/ names these namespaces in using lines only, so each
// holds one internal type that lets those usings compile.
namespace System.Windows.Ink
{
    internal class InkPlaceholder
    {
    }
}

namespace System.Windows.Documents
{
    internal class DocumentsPlaceholder
    {
    }
}

namespace System.Windows.Media.Media3D
{
    internal class Media3DPlaceholder
    {
    }
}

namespace System.Windows.Controls.Primitives
{
    internal class PrimitivesPlaceholder
    {
    }
}
