/*
 * Splits one RangeSpecification into one Range per processor and fills them with consecutive
 * values, starting at LowerBound and rising by Step.
 */
using System;
using DataDriven;

namespace DataDrivenConsoleApplication {
    /// <summary>
    /// Generates range
    /// </summary>
    class NumberGeneratorProcess : IDataProcess {
        /// <summary>
        /// Uses one range for each logical processor reported by the runtime.
        /// </summary>
        internal static readonly int RangeCount = Environment.ProcessorCount;

        public object[] Do(InputSet input) {
            var rs = input.SingleData<RangeSpecification>();
            var ranges = new Range[RangeCount];
            var current = rs.LowerBound;
            for (var i = 0; i < RangeCount; i++) {
                // Integer division drops the remainder: a Count of 10 over 4 ranges gives 2 values
                // each, so the last 2 steps are never generated.
                ranges[i] = new Range {Array = new double[rs.Count/RangeCount]};
                for (var j = 0; j < ranges[i].Array.Length; j++) {
                    ranges[i].Array[j] = current;
                    // current carries across ranges, so each range continues where the previous
                    // one ended.
                    current += rs.Step;
                }
            }
            // The array holds RangeCount separate Range objects, each returned as its own output.
            return ranges;
        }


        static InputPredicate isRangeSpecification = obj => obj.Data is RangeSpecification;

        public ProcessInputRequirements GetRequirements() {
            return new ProcessInputRequirements(isRangeSpecification);
        }

    }
}
