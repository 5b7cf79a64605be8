using System;
using MbUnit.Framework;

namespace DataDriven.Tests.TestSuiteTests
{
    [TestSuiteFixture]
    public class TestSuiteTests
    {
        [TestSuite]
        public ITestSuite Suite()
        {
            TestSuite suite = new TestSuite("NewSimpleSuite");

            // 10 rounds × 2 methods = 20 cases, named like "MethodUnderTest3" with data
            // "Parameter3".
            for (int i = 0; i < 10; ++i)
            {
                // Add the tests to the suite. A test delegate takes one parameter and returns an object.
                // Any parameters can be passed in the Add method.
                suite.Add("MethodUnderTest" + i, new TestDelegate(MethodUnderTest), "Parameter" + i);
                // AnotherMethodUnderTest checks the last digit against 0 to 5, so the data
                // "Parameter6" to "Parameter9" falls outside that range.
                suite.Add("AnotherMethodUnderTest" + i, new TestDelegate(AnotherMethodUnderTest), "Parameter" + i);
            }

            return suite;
        }

		[TestSuite]
		public ITestSuite ExpectedExceptionSuite()
		{
			TestSuite suite = new TestSuite("ExpectedExceptionSuite");
			ITestCase simpleTestCase = TestCases.Case("Verfiy that tests throw", new TestDelegate(ThrowMe), "hello");
			// The case passes only if ThrowMe throws. It throws ArgumentNullException, which
			// derives from Exception.
			ITestCase testCase = TestCases.ExpectedException(simpleTestCase, typeof(Exception));

			suite.Add(testCase);
			return suite;
		}

		// This method has one string parameter, which be one of the test data objects provided to the test case.
		public object MethodUnderTest(object testData)
		{
			// In the example this routine verifys the the string parameters contains parameter in it.
			Console.WriteLine("MethodUnderTest Executed");
			StringAssert.Contains(testData.ToString(), "Parameter");
			return null;
		}

		// This method has one parameter, which be one of the test data objects provided to the test case.
		public object AnotherMethodUnderTest(object testData)
		{
			Console.WriteLine("AnotherTest");
			string toString = testData.ToString();
			// Reads only the final character, so "Parameter12" would give 2. A non-digit last
			// character makes Convert throw.
			int lastValue = Convert.ToInt32(toString[toString.Length - 1].ToString());

			Assert.Between(lastValue,0,5);
			return null;
		}

        public object ThrowMe(Object context)
        {
            throw new ArgumentNullException();
        }
    }
}
