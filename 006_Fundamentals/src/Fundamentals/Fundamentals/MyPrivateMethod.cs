/*
 * Holds a private method, callable only inside this class, that always returns "OK".
 */
namespace Fundamentals
{   
    public class MyPrivateMethod
    {
        private string GetState()
        {
            return "OK";
        }
    }
}
