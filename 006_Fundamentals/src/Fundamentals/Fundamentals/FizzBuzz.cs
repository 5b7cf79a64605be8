/*
 * Maps an integer to its FizzBuzz text, falling back to the number itself when no rule matches.
 */
namespace Fundamentals
{
    public class FizzBuzz
    {
        public string Evaluate(int value)
        {
            // Both checks append, so 15 gives "Fizz" then "Buzz", making "FizzBuzz"; 0 and
            // negative multiples match too.
            string result = "";
            if (value % 3 == 0)
                result += "Fizz";
            if (value % 5 == 0)
                result += "Buzz";
            // An empty result means neither divisor matched, for example 7 becomes "7".
            if (result == "")
                result = value.ToString();
            
            return result;
        }
    }
}
