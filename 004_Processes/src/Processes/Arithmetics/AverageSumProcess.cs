/*
 * Takes two Ranges of equal length and returns, as one Number, the mean of the pairwise sums
 * a[i]+b[i].
 */
using System;
using DataDriven;

namespace DataDrivenConsoleApplication {
    class AverageSumProcess : IDataProcess {
        public object[] Do(InputSet input) {
            var ranges = input.AllData<Range>();
            var count = ranges[0].Array.Length;
            // Only the lengths are compared; the values are not checked.
            if (count != ranges[1].Array.Length) {
                throw new ArgumentException();
            }
            double sum = 0;
            for (var i = 0; i < count; i++) {
                sum += ranges[0].Array[i] + ranges[1].Array[i];
            }
            // Divides by the number of pairs, not the number of values: {1,2} and {3,4} sum to 10,
            // giving 5. Two empty arrays give 0/0, which is NaN.
            sum /= count;
            return new object[] {
                new Number {
                    X = sum
                }
            };
        }

        static InputPredicate isRange1 = a => a.Data is Range;
        static InputPredicate isRange2 = b => b.Data is Range;

        public ProcessInputRequirements GetRequirements() {
            return new ProcessInputRequirements(isRange1, isRange2);
        }
    }
}
