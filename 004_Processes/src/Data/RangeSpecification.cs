/*
 * Describes an evenly stepped interval. Count truncates the span divided by the step; for example,
 * a span of 10 with step 3 gives 3.
 */
namespace DataDrivenConsoleApplication {
    class RangeSpecification {
        public double LowerBound;
        public double UpperBound = 1000d;
        public double Step = 0.00001d;

        public int Count { get { return (int)((UpperBound - LowerBound) / Step); } }
    }
}
