/*
 * Holds an array of doubles that processes pass on and may rewrite in place.
 */
namespace DataDrivenConsoleApplication {
    class Range {
        public double[] Array;

        public override string ToString() {
            return string.Format("{0} numbers", Array.Length);
        }
    }
}
