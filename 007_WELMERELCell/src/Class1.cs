/*
 * Declares an empty public class with no fields or methods.
 */
namespace WELMEREL.Cell
{
    public class Class1
    {
    }
}
