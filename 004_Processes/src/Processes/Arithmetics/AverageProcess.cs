/*
 * Keeps a running mean of every Number it receives and returns the mean so far after each one.
 */
using DataDriven;

namespace DataDrivenConsoleApplication {
    class AverageProcess : IDataProcess {
        /// <summary>
        /// The state lives in the instance, so the mean spans all calls on the same object; inputs
        /// 2 then 4 return 2 then 3.
        /// </summary>
        int count;
        double sum;

        public object[] Do(InputSet input) {
            var number = input.SingleData<Number>();
            sum += number.X;
            count++;
            return new object[] { new Number { X = sum/count } };
        }

        static InputPredicate isNumber = a => a.Data is Number;

        public ProcessInputRequirements GetRequirements() {
            return new ProcessInputRequirements(isNumber);
        }
    }
}
