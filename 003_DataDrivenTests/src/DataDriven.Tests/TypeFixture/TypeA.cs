/*
 * Supplies one non-null value, its own name "TypeA", to the INotNull tests.
 */
using System.Collections;

namespace DataDriven.Tests.TypeFixture
{
    public class TypeA : INotNull
    {
        public override string ToString()
        {
            return "TypeA";
        }

        public IEnumerable GetNotNullValues()
        {
            yield return this.ToString();
        }
    }
}
