/*
 * Checks the FizzBuzz evaluator against single values through MbUnit. SetUp creates a new instance
 * in the field before each test and TearDown clears it afterward, so no test sees another's state.
 * Early tests call Evaluate directly; later ones go through a shared helper.
 */
using System;
using MbUnit.Framework;

namespace Framework.Tests
{
    [TestFixture]
    public class FizzBuzzTests
    {
        private FizzBuzz fizzBuzz;

        [SetUp]
        public void Setup() {
            fizzBuzz = new FizzBuzz();
        }

        [TearDown]
        public void Teardown() {
            fizzBuzz = null;
        }

        [Test]
        public void Evaluate_1_1() {

            
            String actual = fizzBuzz.Evaluate(1);


            Assert.AreEqual("1", actual);
        }

        [Test]
        public void Evaluate_2_2()
        {
            
            
            String actual = fizzBuzz.Evaluate(2);

            Assert.AreEqual("2", actual);
        }


        [Test]
        public void Evaluate_3_Fizz()
        {


            String actual = fizzBuzz.Evaluate(3);

            Assert.AreEqual("Fizz", actual);
        }

        [Test]
        public void Evaluate_5_Buzz()
        {


            String actual = fizzBuzz.Evaluate(5);

            Assert.AreEqual("Buzz", actual);
        }

        [Test]
        public void Evaluate_15_FizzBuzz()
        {


            // 15 is divisible by both 3 and 5, so both words join in that order.
            String actual = fizzBuzz.Evaluate(15);

            Assert.AreEqual("FizzBuzz", actual);
        }

        /// <summary>
        /// Shared body for the later tests: evaluates through the field set up before each test and
        /// compares with the expected text.
        /// </summary>
        private void TestFizzBuzz(int input, String expected) {
            String actual = fizzBuzz.Evaluate(input);

            Assert.AreEqual(expected, actual);
        }

        [Test]
        public void Evaluate_30_FizzBuzz()
        {
            TestFizzBuzz(30, "FizzBuzz");
        }

        [Test]
        public void Evaluate_31_FizzBuzz()
        {
            // 31 is divisible by neither 3 nor 5, so the plain number is expected.
            TestFizzBuzz(31, "31");
        }

    }
}
