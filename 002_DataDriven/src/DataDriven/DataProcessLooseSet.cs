/*
 * A set with only the base behaviour, with no ordering requirements added.
 */
namespace DataDriven
{
    public class DataProcessLooseSet : DataProcessSet
    {
    }
}
