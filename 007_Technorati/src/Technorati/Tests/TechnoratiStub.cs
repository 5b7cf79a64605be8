using System;
using System.Xml;
using MockSubSonic;

namespace MockSubSonic.Tests
{
	public class TechnoratiStub : ITechnoratiAccessor
	{
        public XmlNodeList GetXmlNodeList(string technoratiUrl)
        {
            String xmlString = 
              @"<?xml version=""1.0"" encoding=""utf-8""?>" + Environment.NewLine +
              @"<!-- generator=""Technorati API version 1.0 /tag"" -->" + Environment.NewLine +
              @"<tapi version=""1.0"">" + Environment.NewLine +
              @"<document>" + Environment.NewLine +
              @"<result>" + Environment.NewLine +
              @"  <query>MBunit</query>" + Environment.NewLine +
              @"  <postsmatched>10</postsmatched>" + Environment.NewLine +
              @"  <blogsmatched>10</blogsmatched>" + Environment.NewLine +
              @"  <start>1</start>" + Environment.NewLine +
              @"  <limit>10</limit>" + Environment.NewLine +
              @"  <querytime>00</querytime>" + Environment.NewLine +
              @"</result>" + Environment.NewLine +
              @"<item>" + Environment.NewLine +
              @"  <weblog>" + Environment.NewLine +
              @"    <name>[name of blog containing match]</name>" + Environment.NewLine +
              @"    <url>[blog URL]</url>" + Environment.NewLine +
              @"    <rssurl>[blog RSS URL]</rssurl>" + Environment.NewLine +
              @"    <atomurl>[blog Atom URL]</atomurl>" + Environment.NewLine +
              @"    <inboundblogs>[inbound blogs]</inboundblogs>" + Environment.NewLine +
              @"    <inboundlinks>[inbound links]</inboundlinks>" + Environment.NewLine +
              @"    <lastupdate>[date blog last updated]</lastupdate>" + Environment.NewLine +
              @"  </weblog>" + Environment.NewLine +
              @"  <title>[entry title]</title>" + Environment.NewLine +
              @"  <excerpt>[entry blurb with term highlighting]</excerpt>" + Environment.NewLine +
              @"  <created>01/01/2000</created>" + Environment.NewLine +
              @"  <postupdate>[date post last updated]</postupdate>" + Environment.NewLine +
              @"  <permalink>[blog entry URL]</permalink>" + Environment.NewLine +
              @"</item>" + Environment.NewLine +
              @"<item>" + Environment.NewLine +
              @"  <weblog>" + Environment.NewLine +
              @"    <name>[name of blog containing match]</name>" + Environment.NewLine +
              @"    <url>[blog URL]</url>" + Environment.NewLine +
              @"    <rssurl>[blog RSS URL]</rssurl>" + Environment.NewLine +
              @"    <atomurl>[blog Atom URL]</atomurl>" + Environment.NewLine +
              @"    <inboundblogs>[inbound blogs]</inboundblogs>" + Environment.NewLine +
              @"    <inboundlinks>[inbound links]</inboundlinks>" + Environment.NewLine +
              @"    <lastupdate>[date blog last updated]</lastupdate>" + Environment.NewLine +
              @"  </weblog>" + Environment.NewLine +
              @"  <title>[entry title]</title>" + Environment.NewLine +
              @"  <excerpt>[entry blurb with term highlighting]</excerpt>" + Environment.NewLine +
              @"  <created>01/01/2000</created>" + Environment.NewLine +
              @"  <postupdate>[date post last updated]</postupdate>" + Environment.NewLine +
              @"  <permalink>[blog entry URL]</permalink>" + Environment.NewLine +
              @"</item>" + Environment.NewLine +
              @"<item>" + Environment.NewLine +
              @"  <weblog>" + Environment.NewLine +
              @"    <name>[name of blog containing match]</name>" + Environment.NewLine +
              @"    <url>[blog URL]</url>" + Environment.NewLine +
              @"    <rssurl>[blog RSS URL]</rssurl>" + Environment.NewLine +
              @"    <atomurl>[blog Atom URL]</atomurl>" + Environment.NewLine +
              @"    <inboundblogs>[inbound blogs]</inboundblogs>" + Environment.NewLine +
              @"    <inboundlinks>[inbound links]</inboundlinks>" + Environment.NewLine +
              @"    <lastupdate>[date blog last updated]</lastupdate>" + Environment.NewLine +
              @"  </weblog>" + Environment.NewLine +
              @"  <title>[entry title]</title>" + Environment.NewLine +
              @"  <excerpt>[entry blurb with term highlighting]</excerpt>" + Environment.NewLine +
              @"  <created>01/01/2000</created>" + Environment.NewLine +
              @"  <postupdate>[date post last updated]</postupdate>" + Environment.NewLine +
              @"  <permalink>[blog entry URL]</permalink>" + Environment.NewLine +
              @"</item>" + Environment.NewLine +
              @"<item>" + Environment.NewLine +
              @"  <weblog>" + Environment.NewLine +
              @"    <name>[name of blog containing match]</name>" + Environment.NewLine +
              @"    <url>[blog URL]</url>" + Environment.NewLine +
              @"    <rssurl>[blog RSS URL]</rssurl>" + Environment.NewLine +
              @"    <atomurl>[blog Atom URL]</atomurl>" + Environment.NewLine +
              @"    <inboundblogs>[inbound blogs]</inboundblogs>" + Environment.NewLine +
              @"    <inboundlinks>[inbound links]</inboundlinks>" + Environment.NewLine +
              @"    <lastupdate>[date blog last updated]</lastupdate>" + Environment.NewLine +
              @"  </weblog>" + Environment.NewLine +
              @"  <title>[entry title]</title>" + Environment.NewLine +
              @"  <excerpt>[entry blurb with term highlighting]</excerpt>" + Environment.NewLine +
              @"  <created>01/01/2000</created>" + Environment.NewLine +
              @"  <postupdate>[date post last updated]</postupdate>" + Environment.NewLine +
              @"  <permalink>[blog entry URL]</permalink>" + Environment.NewLine +
              @"</item>" + Environment.NewLine +
              @"<item>" + Environment.NewLine +
              @"  <weblog>" + Environment.NewLine +
              @"    <name>[name of blog containing match]</name>" + Environment.NewLine +
              @"    <url>[blog URL]</url>" + Environment.NewLine +
              @"    <rssurl>[blog RSS URL]</rssurl>" + Environment.NewLine +
              @"    <atomurl>[blog Atom URL]</atomurl>" + Environment.NewLine +
              @"    <inboundblogs>[inbound blogs]</inboundblogs>" + Environment.NewLine +
              @"    <inboundlinks>[inbound links]</inboundlinks>" + Environment.NewLine +
              @"    <lastupdate>[date blog last updated]</lastupdate>" + Environment.NewLine +
              @"  </weblog>" + Environment.NewLine +
              @"  <title>[entry title]</title>" + Environment.NewLine +
              @"  <excerpt>[entry blurb with term highlighting]</excerpt>" + Environment.NewLine +
              @"  <created>01/01/2000</created>" + Environment.NewLine +
              @"  <postupdate>[date post last updated]</postupdate>" + Environment.NewLine +
              @"  <permalink>[blog entry URL]</permalink>" + Environment.NewLine +
              @"</item>" + Environment.NewLine +
              @"<item>" + Environment.NewLine +
              @"  <weblog>" + Environment.NewLine +
              @"    <name>[name of blog containing match]</name>" + Environment.NewLine +
              @"    <url>[blog URL]</url>" + Environment.NewLine +
              @"    <rssurl>[blog RSS URL]</rssurl>" + Environment.NewLine +
              @"    <atomurl>[blog Atom URL]</atomurl>" + Environment.NewLine +
              @"    <inboundblogs>[inbound blogs]</inboundblogs>" + Environment.NewLine +
              @"    <inboundlinks>[inbound links]</inboundlinks>" + Environment.NewLine +
              @"    <lastupdate>[date blog last updated]</lastupdate>" + Environment.NewLine +
              @"  </weblog>" + Environment.NewLine +
              @"  <title>[entry title]</title>" + Environment.NewLine +
              @"  <excerpt>[entry blurb with term highlighting]</excerpt>" + Environment.NewLine +
              @"  <created>01/01/2000</created>" + Environment.NewLine +
              @"  <postupdate>[date post last updated]</postupdate>" + Environment.NewLine +
              @"  <permalink>[blog entry URL]</permalink>" + Environment.NewLine +
              @"</item>" + Environment.NewLine +
              @"<item>" + Environment.NewLine +
              @"  <weblog>" + Environment.NewLine +
              @"    <name>[name of blog containing match]</name>" + Environment.NewLine +
              @"    <url>[blog URL]</url>" + Environment.NewLine +
              @"    <rssurl>[blog RSS URL]</rssurl>" + Environment.NewLine +
              @"    <atomurl>[blog Atom URL]</atomurl>" + Environment.NewLine +
              @"    <inboundblogs>[inbound blogs]</inboundblogs>" + Environment.NewLine +
              @"    <inboundlinks>[inbound links]</inboundlinks>" + Environment.NewLine +
              @"    <lastupdate>[date blog last updated]</lastupdate>" + Environment.NewLine +
              @"  </weblog>" + Environment.NewLine +
              @"  <title>[entry title]</title>" + Environment.NewLine +
              @"  <excerpt>[entry blurb with term highlighting]</excerpt>" + Environment.NewLine +
              @"  <created>01/01/2000</created>" + Environment.NewLine +
              @"  <postupdate>[date post last updated]</postupdate>" + Environment.NewLine +
              @"  <permalink>[blog entry URL]</permalink>" + Environment.NewLine +
              @"</item>" + Environment.NewLine +
              @"<item>" + Environment.NewLine +
              @"  <weblog>" + Environment.NewLine +
              @"    <name>[name of blog containing match]</name>" + Environment.NewLine +
              @"    <url>[blog URL]</url>" + Environment.NewLine +
              @"    <rssurl>[blog RSS URL]</rssurl>" + Environment.NewLine +
              @"    <atomurl>[blog Atom URL]</atomurl>" + Environment.NewLine +
              @"    <inboundblogs>[inbound blogs]</inboundblogs>" + Environment.NewLine +
              @"    <inboundlinks>[inbound links]</inboundlinks>" + Environment.NewLine +
              @"    <lastupdate>[date blog last updated]</lastupdate>" + Environment.NewLine +
              @"  </weblog>" + Environment.NewLine +
              @"  <title>[entry title]</title>" + Environment.NewLine +
              @"  <excerpt>[entry blurb with term highlighting]</excerpt>" + Environment.NewLine +
              @"  <created>01/01/2000</created>" + Environment.NewLine +
              @"  <postupdate>[date post last updated]</postupdate>" + Environment.NewLine +
              @"  <permalink>[blog entry URL]</permalink>" + Environment.NewLine +
              @"</item>" + Environment.NewLine +
              @"<item>" + Environment.NewLine +
              @"  <weblog>" + Environment.NewLine +
              @"    <name>[name of blog containing match]</name>" + Environment.NewLine +
              @"    <url>[blog URL]</url>" + Environment.NewLine +
              @"    <rssurl>[blog RSS URL]</rssurl>" + Environment.NewLine +
              @"    <atomurl>[blog Atom URL]</atomurl>" + Environment.NewLine +
              @"    <inboundblogs>[inbound blogs]</inboundblogs>" + Environment.NewLine +
              @"    <inboundlinks>[inbound links]</inboundlinks>" + Environment.NewLine +
              @"    <lastupdate>[date blog last updated]</lastupdate>" + Environment.NewLine +
              @"  </weblog>" + Environment.NewLine +
              @"  <title>[entry title]</title>" + Environment.NewLine +
              @"  <excerpt>[entry blurb with term highlighting]</excerpt>" + Environment.NewLine +
              @"  <created>01/01/2000</created>" + Environment.NewLine +
              @"  <postupdate>[date post last updated]</postupdate>" + Environment.NewLine +
              @"  <permalink>[blog entry URL]</permalink>" + Environment.NewLine +
              @"</item>" + Environment.NewLine +
              @"<item>" + Environment.NewLine +
              @"  <weblog>" + Environment.NewLine +
              @"    <name>[name of blog containing match]</name>" + Environment.NewLine +
              @"    <url>[blog URL]</url>" + Environment.NewLine +
              @"    <rssurl>[blog RSS URL]</rssurl>" + Environment.NewLine +
              @"    <atomurl>[blog Atom URL]</atomurl>" + Environment.NewLine +
              @"    <inboundblogs>[inbound blogs]</inboundblogs>" + Environment.NewLine +
              @"    <inboundlinks>[inbound links]</inboundlinks>" + Environment.NewLine +
              @"    <lastupdate>[date blog last updated]</lastupdate>" + Environment.NewLine +
              @"  </weblog>" + Environment.NewLine +
              @"  <title>[entry title]</title>" + Environment.NewLine +
              @"  <excerpt>[entry blurb with term highlighting]</excerpt>" + Environment.NewLine +
              @"  <created>01/01/2000</created>" + Environment.NewLine +
              @"  <postupdate>[date post last updated]</postupdate>" + Environment.NewLine +
              @"  <permalink>[blog entry URL]</permalink>" + Environment.NewLine +
              @"</item>" + Environment.NewLine +
              @"</document>" + Environment.NewLine +
              @"</tapi>";

            XmlDocument xmlDoc = new XmlDocument();

            xmlDoc.LoadXml(xmlString);

            return xmlDoc.SelectNodes( "/tapi/document/item" );
        }
	}
}
