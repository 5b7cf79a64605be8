/*
 * Exercises the tag-link parsing and blog lookup in Technorati, first with throwaway regex spikes,
 * then step by step from matching HTML to building Blog lists. Parsing tests use in-memory strings
 * or the helper's fake feed. Lookup tests first assign TechnoratiStub to the static TechnoratiAPI,
 * so no request leaves the process. That assignment persists for later tests in the same process,
 * and each lookup test sets it again rather than relying on run order.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using MbUnit.Framework;
using Rss;

namespace MockSubSonic.Tests
{
    [TestFixture]
    public class TechnorariTests
    {
        [Test]
        public void GetTagListFromPostText(){
            RssFeed rss =TestHelper.CreateMockRSS(TestHelper.url);  
            RssItemCollection items = rss.Channels[0].Items;
            // The helper's first item carries three tag links in the order MbUnit, TDD, Testing,
            // so exactly those three are expected here, in that order.
            string post = items[0].Description;

            List<string> terms = Technorati.GetTagListFromPost(post);
            
            Assert.AreEqual(3,terms.Count);
            Assert.AreEqual("MbUnit",terms[0]);
            Assert.AreEqual("TDD",terms[1]);
            Assert.AreEqual("Testing",terms[2]);

        }

        [Test]
        public void Spike_RegExMatchesString(){
            // Greedy captures work here only because the input holds a single link; group 0 is the
            // whole match, hence three groups.
            var r = new Regex("<a href=\"http://technorati.com/tags/(.+)\" rel=\"tag\">(.+)</a>");
            MatchCollection m1 = r.Matches("<a href=\"http://technorati.com/tags/TestCode\" rel=\"tag\">Test Code</a>");
            Assert.AreEqual(1,m1.Count,"Collection");
            foreach (Match m in m1){
                Assert.IsTrue(m.Success);
                Assert.AreEqual(3, m.Groups.Count,"Captures");
                Assert.AreEqual("TestCode" , m.Groups[1].Value,"One");
                Assert.AreEqual("Test Code", m.Groups[2].Value, "Two");
            }
        }

        [Test]
        public void Spike_RegExMatches2Strings()
        {
            // Lazy captures keep the two adjacent links apart: with the greedy form above, the
            // first group would run on to the last quote before rel and yield one match instead of
            // two. Multiline only changes ^ and $, which the pattern does not use.
            var r = new Regex("<a href=\"http://technorati.com/tags/(.+?)\" rel=\"tag\">(.+?)</a>", RegexOptions.Multiline);
            MatchCollection m1 = r.Matches("<a href=\"http://technorati.com/tags/TestCode\" rel=\"tag\">Test Code</a><a href=\"http://technorati.com/tags/TestCode\" rel=\"tag\">Test Code</a>");
            Assert.AreEqual(2, m1.Count, "Collection");
            foreach (Match m in m1)
            {
                Assert.IsTrue(m.Success);
                Assert.AreEqual(3, m.Groups.Count, "Captures");
                Assert.AreEqual("TestCode", m.Groups[1].Value, "One");
                Assert.AreEqual("Test Code", m.Groups[2].Value, "Two");
            }
        }

        [Test]
        public void GetMatchCollectionForHtml(){
            string html = "<a href=\"http://technorati.com/tags/TestCode\" rel=\"tag\">Test Code</a>";
            MatchCollection collection = Technorati.GetMatches(html);
            Assert.AreEqual(1, collection.Count, "Collection");
        }

        [Test]
        public void GetListFromMatches(){
            string html = "<a href=\"http://technorati.com/tags/TestCode\" rel=\"tag\">Test Code</a>";
            MatchCollection collection = Technorati.GetMatches(html);

            // TestCode is the slug from the href, not the link text Test Code, which shows that
            // GetTagList reads the first capture group.
            List<string> terms =Technorati.GetTagList(collection);
            Assert.AreEqual(1,terms.Count);
            Assert.AreEqual("TestCode", terms[0]);
        }


        [Test]
        public void GetTechnoratiUrl(){
            string key = "YOUR_TECHNORATI_API_KEY";
            int limit = 10;
            const string term = "MbUnit";
            // The limit is fixed at 10 and the term is inserted as given, so the expected string
            // must match GetUrl character for character.
            string expected = string.Format("http://api.technorati.com/tag?key={0}&tag={1}&limit={2}", key, term, limit);


            string actual = Technorati.GetUrl(term);
            Assert.AreEqual(expected,actual);
        }


        [Test]
        public void GetXmlFromRss(){
            int expectedCount = 10;
            const string term = "MbUnit";

            Technorati.TechnoratiAPI = new TechnoratiStub();
            XmlNodeList items = Technorati.GetXmlNodeList(Technorati.GetUrl(term));
            Assert.AreEqual(expectedCount, items.Count);
        }

        [Test]
        public void GivenXmlNodeCreateBlog(){
            const string term = "MbUnit";

            Technorati.TechnoratiAPI = new TechnoratiStub();

            XmlNodeList items = Technorati.GetXmlNodeList(Technorati.GetUrl(term));

            Blog post = Technorati.CreateBlogPost(items[0]);

            Assert.AreEqual(post.Title, items[0]["title"].InnerText);
        }

        [Test]
        public void GetBlogPostListTerm(){
            const string term = "MbUnit";

            Technorati.TechnoratiAPI = new TechnoratiStub();
            XmlNodeList items = Technorati.GetXmlNodeList(Technorati.GetUrl(term));

            List<Blog> bls = Technorati.CreateBlogPostList(items);
            // Ten item nodes from the stub give ten Blog objects, one per node.
            Assert.AreEqual(10, bls.Count);

        }
        [Test]
        public void GetBlogPostListForListOfTerms(){
            List<string> terms = new List<string>(3);
            terms.Add("MbUnit");
            terms.Add("TDD");
            terms.Add("Testing");
            Technorati.TechnoratiAPI = new TechnoratiStub();
            List<Blog> bls = Technorati.CreateBlogPostList(terms);
            // Three terms each trigger one stubbed lookup expected to give ten items, so 3 × 10 =
            // 30 posts in total.
            Assert.AreEqual(30,bls.Count);
        }
        [Test]
        public void CreateTechnoratiResponseTest(){
            TechnoratiStub t = new TechnoratiStub();
            // Calls the stub directly, bypassing Technorati and its static accessor.
            XmlNodeList items = t.GetXmlNodeList("");
            Assert.AreEqual(10, items.Count);
        }
    }
}
