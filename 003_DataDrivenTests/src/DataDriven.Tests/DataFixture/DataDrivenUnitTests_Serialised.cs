/*
 * Adds two integers from each XML data row and checks the sum against the row's expected value,
 * with each row deserialised into a Data object rather than read as raw XML.
 */
using MbUnit.Framework;
using System.Xml;
using System.Xml.Serialization;

namespace DataDriven.Tests
{
    [XmlRoot("Data")]
    public class Data
    {
        [XmlAttribute("a")] public int a;
        [XmlAttribute("b")] public int b;
        [XmlAttribute("expected")] public int expected;

        public override string ToString()
        {
            // Gives each row a readable label; a=1, b=2, expected=3 yields "1 + 2 = 3".
            return string.Format("{0} + {1} = {2}", a, b, expected);
        }
    }

    [DataFixture]
    [ResourceXmlDataProvider(typeof(DataDrivenUnitTests_Serialised),
        "DataDriven.Tests.DataFixture.DataFixtureSample.xml",
        "DataFixture/Test")]
    public class DataDrivenUnitTests_Serialised
    {
        [ForEachTest("Data", DataType = typeof(Data))]
        public void TestAddMethodUsingXML(Data node)
        {
            int a = node.a + node.b;
            Assert.AreEqual(node.expected,
                a, "Node {0} did not equal {1}", node.expected, a);
        }
    }
}
