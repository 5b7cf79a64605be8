/*
 * Replaces each value in a Range with the square of its cosine. It overwrites the received array
 * and returns the same Range object, not a copy.
 */
using System;
using DataDriven;

namespace DataDrivenConsoleApplication {
    class Cos2Process : IDataProcess {
        public object[] Do(InputSet input) {
            var range = input.SingleData<Range>();
            for (var i = 0; i < range.Array.Length; i++) {
                range.Array[i] = Math.Cos(range.Array[i]);
                // Squares the cosine in place; for example, 0 becomes cos(0)=1, then 1.
                range.Array[i] *= range.Array[i];
            }
            return new object[] { range };
        }


        static InputPredicate isRange = o => o.Data is Range;

        public ProcessInputRequirements GetRequirements() {
            return new ProcessInputRequirements(isRange);
        }
    }
}
