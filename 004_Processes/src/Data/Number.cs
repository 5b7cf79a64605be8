/*
 * Wraps one double so processes can pass and match a plain number.
 */
namespace DataDrivenConsoleApplication {
    class Number {
        public double X;

        public override string ToString() {
            return X.ToString();
        }
    }
}
