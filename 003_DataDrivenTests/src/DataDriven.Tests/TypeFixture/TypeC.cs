using System;
using System.Collections;

namespace DataDriven.Tests.TypeFixture
{
    public class TypeC : INotNull
    {
        /// <summary>
        /// Returns the name of the type
        /// </summary>
        /// <returns>The type of instance being tested</returns>
        public override string ToString()
        {
            return "TypeC";
        }

        /// <summary>
        /// C# instance based not null values provider 
        /// </summary>
        /// <returns>A non null IEnumerable</returns>
        public IEnumerable GetNotNullValues()
        {
            // The first object passes. The null yielded next makes the assertion in INotNullTests
            // fail for TypeC, so the third object is never checked.
            yield return new Object();
            yield return null;
            yield return new Object();
        }
    }
}
