/*
 * Checks two ICount implementations against one shared table of input strings and expected x
 * counts. MbUnit's combinatorial test takes every counter from Counters and pairs it with every
 * item from Strings, so CountIsExact runs 2 × 7 = 14 times. A new counter or a new case is a
 * single yield in one factory, and no test method has to be added.
 */
using System;
using System.Collections.Generic;
using MbUnit.Framework;

namespace DataDriven.Tests.Combinational
{
    public class BadCounter : ICount
    {
        public int Count(string s)
        {
            // The input is never read, so this counter matches only the rows that expect 2 ("xax",
            // "X x", "X X").
            return 2;
        }
    }

    public class XCounter : ICount
    {
        public int Count(string s)
        {
            // It makes sense in some Microsoft Code Review 
            // conscious organizations to use size-optimized methods
            // but this is a bit silly
            int xCount = 0;
            char c; string copyString = s;
            int i = 0;
            // A null input throws at Length, and an empty string skips the loop and returns 0.
            while (i < copyString.Length)
            {
                c = copyString[i];
                // Upper and lower case both count, so "X x" gives 2 and the space is skipped.
                if (c == 'x' || c == 'X')
                    xCount++;
                i++;
            }
            return xCount;
        }
    }

	[TestFixture]
	public class ICountTests
	{
        [Factory(typeof(ICount))]
        public System.Collections.IEnumerable Counters()
        {
            yield return new BadCounter();
            yield return new XCounter();
        }

        [Factory(typeof(CombinationTestItem))]
		public System.Collections.IEnumerable Strings()
		{
			yield return new CombinationTestItem("", 0);
			yield return new CombinationTestItem("aaa", 0);
			yield return new CombinationTestItem("x", 1);
			yield return new CombinationTestItem("xa", 1);
			yield return new CombinationTestItem("xax", 2);
			yield return new CombinationTestItem("X x", 2);
			yield return new CombinationTestItem("X X", 2);
		}

		public class CombinationTestItem
		{
            public string Input;
            public int ExpectedOutput;

            public CombinationTestItem(string value, int xcount)
			{
				Input = value;
				ExpectedOutput = xcount;
			}
		}

		[CombinatorialTest]
        public void CountIsExact(
            [UsingFactories("Counters")]ICount counter,
            [UsingFactories("Strings")]CombinationTestItem s)
		{
			// The expected value comes first so that a failure reports the row's count against
			// what the counter returned.
			Assert.AreEqual(s.ExpectedOutput, counter.Count(s.Input));
		}
	}
}
