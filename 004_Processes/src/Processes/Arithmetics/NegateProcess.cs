/*
 * Flips the sign of a received Number in place and passes the same object on, so any other holder
 * of it sees the change.
 */
using DataDriven;

namespace DataDrivenConsoleApplication {
    class NegateProcess : IDataProcess {
        public object[] Do(InputSet input) {
            var number = input.SingleData<Number>();
            number.X = -number.X;
            return new object[] { number };
        }

        static InputPredicate isNumber = o => o.Data is Number;

        public ProcessInputRequirements GetRequirements() {
            return new ProcessInputRequirements(isNumber);
        }

    }
}
