using System.Collections;

namespace DataDriven.Tests.TypeFixture
{
    /// <summary>An interface that demonstrates that an instance cannot have NULL values</summary>
    public interface INotNull
    {
        /// <summary>
        /// Implementations must yield no null element. INotNullTests asserts this for each yielded
        /// value.
        /// </summary>
        IEnumerable GetNotNullValues();
    }
}
