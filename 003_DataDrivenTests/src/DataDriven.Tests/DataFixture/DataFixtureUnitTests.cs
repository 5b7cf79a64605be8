/*
 * Runs the same addition check as the serialised fixture, but reads a, b and expected straight
 * from each raw XmlNode's attributes.
 */
using System;
using MbUnit.Framework;
using System.Xml;

namespace DataDriven.Tests
{
    [DataFixture]
    [ResourceXmlDataProvider(typeof(DataFixtureUnitTests),
      "DataDriven.Tests.DataFixture.DataFixtureSample.xml", 
      "DataFixture/Test")]
    public class DataFixtureUnitTests // Name of the class must be unique
    {
        [ForEachTest("Data")]
        public void TestAddMethodUsingXML(XmlNode node) 
        {
            // A missing attribute makes the indexer return null, so this line throws.
            int a = Convert.ToInt32(node.Attributes["a"].InnerText);
            int b = Convert.ToInt32(node.Attributes["b"].InnerText);
            Assert.AreEqual(Convert.ToInt32(node.Attributes["expected"].InnerText), a + b);
        }
    }
}
