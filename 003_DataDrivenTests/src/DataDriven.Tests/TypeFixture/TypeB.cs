/*
 * Supplies four boxed integers, 1 to 4, none of them null, so every check on it passes.
 */
using System.Collections;

namespace DataDriven.Tests.TypeFixture
{
    public class TypeB : INotNull
    {
        public override string ToString()
        {
            return "TypeB";
        }

        public IEnumerable GetNotNullValues()
        {
            yield return 1;
            yield return 2;
            yield return 3;
            yield return 4;
        }

    }
}
