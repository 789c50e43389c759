/*
 * Declares an empty Database class with no fields or methods.
 */
namespace DrawTools
{
    class Database
    {
    }
}
