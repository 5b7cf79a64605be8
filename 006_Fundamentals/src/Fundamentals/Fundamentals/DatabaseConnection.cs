/*
 * Both static availability checks return false unconditionally, so callers always see the database
 * and network as unavailable.
 */
namespace Fundamentals
{
    public class DatabaseConnection
    {
        public static bool DatabaseAvailable()
        {            
            return false;
        }
        
        public static bool NetworkAvailable()
        {
            return false;
        }
    }
}
