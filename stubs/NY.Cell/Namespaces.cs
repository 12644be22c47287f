// Stand-in for the in-house cell wrapper NY.Cell (namespaces its callers import but use no type of): written from its callers.
namespace NY.Cell.Formatters
{
    internal class NamespacePlaceholder
    {
    }
}

namespace NY.Cell.Logger
{
    internal class NamespacePlaceholder
    {
    }
}

namespace NY.Cell.Link
{
    internal class NamespacePlaceholder
    {
    }
}

namespace NY.Cell.Core
{
    internal class NamespacePlaceholder
    {
    }
}

namespace NY.Cell.Core.Models
{
    internal class NamespacePlaceholder
    {
    }
}

namespace NY.Cell.Cells.RichText
{
    internal class NamespacePlaceholder
    {
    }
}

namespace NY.Cell.Cell50
{
    internal class NamespacePlaceholder
    {
    }
}

namespace NY.Cell.Dialogs
{
    internal class NamespacePlaceholder
    {
    }
}
