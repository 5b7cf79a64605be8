/*
 * Adds the values of two Number inputs into a new Number. The requirements ask for two inputs that
 * each hold a Number.
 */
using DataDriven;

namespace DataDrivenConsoleApplication {
    class AddProcess : IDataProcess {
        public object[] Do(InputSet input) {
            var numbers = input.AllData<Number>();
            // Only the first two collected items are read.
            var sum = numbers[0].X + numbers[1].X;
            return new object[] {
                new Number {
                    X = sum
                }
            };
        }

        /// <summary>
        /// Two separate predicates, one for each required input.
        /// </summary>
        static InputPredicate isNumber1 = a => a.Data is Number;
        static InputPredicate isNumber2 = b => b.Data is Number;

        public ProcessInputRequirements GetRequirements() {
            return new ProcessInputRequirements(isNumber1, isNumber2);
        }
    }
}
