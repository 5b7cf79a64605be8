/*
 * Checks FizzBuzz's replacement of multiples of three, five and both, string reversal, the
 * CorrectNumber check and an expected DirectoryNotFoundException.
 */
using System.IO;
using Framework.Tests;
using Xunit;

namespace Tests
{
    public class Ch05Tests
    {
        [Fact]
        public void FizzBuzz_Evaluate_ReplacesMultiplesOfThreeAndFive()
        {
            var fizzBuzz = new FizzBuzz();

            // 31 is a multiple of neither three nor five, so it comes back as its own digits; 30
            // is a multiple of both.
            Assert.Equal("31", fizzBuzz.Evaluate(31));
            Assert.Equal("Fizz", fizzBuzz.Evaluate(9));
            Assert.Equal("Buzz", fizzBuzz.Evaluate(10));
            Assert.Equal("FizzBuzz", fizzBuzz.Evaluate(30));
        }

        [Fact]
        public void MyFirstTest_Reverse_ReversesTheString()
        {
            Assert.Equal("CBA", new MyFirstTest().Reverse("ABC"));
        }

        [Fact]
        public void MyFirstTest_CorrectNumber_TrueForOddNumbersUpToSeven()
        {
            var myFirstTest = new MyFirstTest();

            // 7 is expected true, 8 is even, and 9 is odd but above seven, so each false case
            // breaks a different condition.
            Assert.True(myFirstTest.CorrectNumber(7));
            Assert.False(myFirstTest.CorrectNumber(8));
            Assert.False(myFirstTest.CorrectNumber(9));
        }

        [Fact]
        public void MyFirstTest_ThrowsException_ThrowsDirectoryNotFound()
        {
            Assert.Throws<DirectoryNotFoundException>(() => new MyFirstTest().ThrowsException());
        }
    }
}
