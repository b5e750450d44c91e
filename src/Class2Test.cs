/*
 * Declares an empty class with no members.
 */
namespace CutControl
{
    class Class2Test
    {
    }
}
