/*
 * Defines a small class with string reversal, an always-throwing method and a lookup over 1 to 8,
 * plus an MbUnit fixture that exercises it. Each test builds its own instance, while SetUp and
 * TearDown bracket every test with console messages.
 */
using System;
using System.IO;
using System.Text;
using MbUnit.Framework;

namespace Framework.Tests
{
    public class MyFirstTest
    {
        public string Reverse(string input)
        {
            // Capacity is preset to the input length, since the result has the same number of
            // characters; a null input throws here at input.Length.
            StringBuilder sb = new StringBuilder(input.Length);
            foreach(char c in input){
                // Inserting each character at index 0 puts later characters in front: "ABC" builds
                // "A", "BA", then "CBA".
                sb.Insert(0, c);
            }
            return sb.ToString();
        }

        public void ThrowsException()
        {
            throw new DirectoryNotFoundException("Could not find the directory");
        }

        public bool CorrectNumber(int i)
        {
            // Odd numbers 1 to 7 return true and even numbers 2 to 8 return false; anything else,
            // such as 0 or 9, breaks out and returns false.
            switch (i) {
                case 1:
                    return true;
                case 2:
                    return false;
                case 3:
                    return true;
                case 4:
                    return false;
                case 5:
                    return true;
                case 6:
                    return false;
                case 7:
                    return true;
                case 8:
                    return false;
                default:
                    break;
            }

            return false;
        }
    }

    [TestFixture]
    public class MyFirstTestTests
    {
        [Test]
        public void Reverse_StringABC_ReturnsCBA()
        {
            MyFirstTest myFirstClass = new MyFirstTest();

            string result = myFirstClass.Reverse("ABC");

            Assert.AreEqual("CBA", result, "Reverse method did not return expected string");
        }       

        [Test]
        public void ThrowsException()
        {
            MyFirstTest myFirstClass = new MyFirstTest();

            myFirstClass.ThrowsException();
        }
        
        object x = null;

        /// <summary>
        /// MbUnit runs this before every test in the fixture, so each test starts with a new object
        /// in x and a timestamped line.
        /// </summary>
        [SetUp]
        public void TestMethodSetup() {
            x = new object();

            Console.WriteLine("Starting test @ {0}....", DateTime.Now);
        }


        /// <summary>
        /// Runs after each test, closing the line written in setup.
        /// </summary>
        [TearDown]
        public void TestMethodTeardown()
        {
            Console.WriteLine("Test finished...");
        }

        [Test]
        public void CorrectNumber_1_True()
        {
            MyFirstTest myFirstClass = new MyFirstTest();

            Assert.IsTrue(myFirstClass.CorrectNumber(1));

        }

        [Test]
        public void CorrectNumber_2_False()
        {
            MyFirstTest myFirstClass = new MyFirstTest();

            Assert.IsFalse(myFirstClass.CorrectNumber(2));

        }

        [Test]
        public void CorrectNumber_3_True()
        {
            MyFirstTest myFirstClass = new MyFirstTest();

            Assert.IsTrue(myFirstClass.CorrectNumber(3));
          
        }

      
    }

}
