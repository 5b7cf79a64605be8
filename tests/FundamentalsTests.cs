using System;
using System.IO;
using System.Reflection;
using Fundamentals;
using Xunit;

namespace Tests
{
    public class FundamentalsTests
    {
        [Fact]
        public void FizzBuzz_Evaluate_ReplacesMultiplesOfThreeAndFive()
        {
            var fizzBuzz = new FizzBuzz();

            Assert.Equal("1", fizzBuzz.Evaluate(1));
            Assert.Equal("Fizz", fizzBuzz.Evaluate(3));
            Assert.Equal("Buzz", fizzBuzz.Evaluate(5));
            Assert.Equal("FizzBuzz", fizzBuzz.Evaluate(15));
        }

        [Fact]
        public void Logger_Write_AppendsToItsFile()
        {
            var path = Path.GetTempFileName();
            try
            {
                var logger = new Logger(path);

                Assert.True(logger.Write("first "));
                Assert.True(logger.Write("second"));
                Assert.False(logger.Write(""));
                Assert.Equal("first second", File.ReadAllText(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void Logger_EmptyPath_Throws()
        {
            Assert.Throws<Exception>(() => new Logger(""));
        }

        [Fact]
        public void StringParser_Reverse_ReversesTheString()
        {
            Assert.Equal("CBA", new StringParser().Reverse("ABC"));
        }

        [Fact]
        public void MyInternalClass_GetCustomerList_ReturnsTheFiveCustomers()
        {
            Assert.Equal(new[] { "Bob", "John", "Scott", "Tim", "Jane" }, new MyInternalClass().GetCustomerList());
        }

        [Fact]
        public void MyPrivateMethod_GetState_ReturnsOK()
        {
            var getState = typeof(MyPrivateMethod).GetMethod("GetState", BindingFlags.NonPublic | BindingFlags.Instance);

            Assert.Equal("OK", getState.Invoke(new MyPrivateMethod(), null));
        }

        [Fact]
        public void DatabaseConnection_ReportsNeitherDatabaseNorNetwork()
        {
            Assert.False(DatabaseConnection.DatabaseAvailable());
            Assert.False(DatabaseConnection.NetworkAvailable());
        }
    }
}
