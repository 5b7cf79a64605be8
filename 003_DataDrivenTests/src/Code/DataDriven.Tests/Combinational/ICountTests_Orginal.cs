/*
 * Checks the same two counters with hand-written tests, one method per counter and input, so every
 * new input means two more methods. Against BadCounter's constant 2, only the "XX" case holds.
 */
using System;
using MbUnit.Framework;

namespace DataDriven.Tests.Combinational
{
	public class ICountTests_Orginal
	{
		#region BadCounter tests

		[Test]
		public void BadCounter_Count_NoX()
		{
			ICount counter = new BadCounter();
			int result = counter.Count("");
			Assert.AreEqual(0, result);
		}
		[Test]
		public void BadCounter_Count_TwoX()
		{
			ICount counter = new BadCounter();
			int result = counter.Count("XX");
			Assert.AreEqual(2, result);
		}
		[Test]
		public void BadCounter_Count_XSpaceYSpaceZ()
		{
			ICount counter = new BadCounter();
			int result = counter.Count("X Y Z");
			// "X Y Z" holds one x, and Y and Z are not counted.
			Assert.AreEqual(1, result);
		}
		#endregion

		#region XCounter tests
		[Test]
		public void XCounter_Count_NoX()
		{
			ICount counter = new XCounter();
			int result = counter.Count("");
			Assert.AreEqual(0, result);
		}
		[Test]
		public void XCounter_Count_TwoX()
		{
			ICount counter = new XCounter();
			int result = counter.Count("XX");
			Assert.AreEqual(2, result);
		}
		[Test]
		public void XCounter_Count_XSpaceYSpaceZ()
		{
			ICount counter = new XCounter();
			int result = counter.Count("X Y Z");
			Assert.AreEqual(1, result);
		}
		#endregion
	}
}
