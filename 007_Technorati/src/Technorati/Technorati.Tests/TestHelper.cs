/*
 * Builds an in-memory RSS 2.0 feed that the parsing tests use in place of a downloaded one, and
 * checks that building it works. The URL is only recorded on the feed and as the channel link;
 * nothing is fetched from it.
 */
using System;
using MbUnit.Framework;
using Rss;

namespace MockSubSonic.Tests
{
    [TestFixture]
    public class TestHelper
    {
        internal static string url = "http://newsrss.bbc.co.uk/rss/newsonline_uk_edition/front_page/rss.xml";

        [Test]
        public void TestMockCreation(){
            RssFeed rss = CreateMockRSS(url);
            Assert.GreaterThan(rss.Channels.Count, 0);
            // AbsoluteUri gives back the input only because the string is already in the form Uri
            // produces; a string that Uri rewrites would fail this check.
            Assert.AreEqual(url, rss.Channels[0].Link.AbsoluteUri);            
        }

        internal static RssFeed CreateMockRSS(string url){
                RssFeed rssIn = new RssFeed();
                rssIn.Url = url;
                rssIn.Version = RssVersion.RSS20;

                RssItem rssItem1 = new RssItem();
                rssItem1.Author = "News Reporter A";
                rssItem1.Title = "New Item A";
                // Three tag links in the order MbUnit, TDD, Testing; GetTagListFromPostText
                // depends on both the count and the order.
                rssItem1.Description = "News Story <b>Important Text</b>" +
                                       "<a href=\"http://technorati.com/tags/MbUnit\" rel=\"tag\">MbUnit</a>, <a href=\"http://technorati.com/tags/TDD\" rel=\"tag\">TDD</a>, <a href=\"http://technorati.com/tags/Testing\" rel=\"tag\">Testing</a>";
                rssItem1.Link = new Uri("http://www.yourserver.com/");
                // PubDate takes the current time, so no test can compare it to a fixed value.
                rssItem1.PubDate = DateTime.Now;

                // A second, identical item only gives the channel more than one entry; the tests
                // read items[0].
                RssItem rssItem2 = new RssItem();
                rssItem2.Author = "News Reporter A";
                rssItem2.Title = "New Item A";
                rssItem2.Description = "News Story <b>Important Text</b>" +
                                       "<a href=\"http://technorati.com/tags/MbUnit\" rel=\"tag\">MbUnit</a>, <a href=\"http://technorati.com/tags/TDD\" rel=\"tag\">TDD</a>, <a href=\"http://technorati.com/tags/Testing\" rel=\"tag\">Testing</a>";
                rssItem2.Link = new Uri("http://www.yourserver.com/");
                rssItem2.PubDate = DateTime.Now;
                
                RssChannel rssChannel = new RssChannel();
                rssChannel.Items.Add(rssItem1);
                rssChannel.Items.Add(rssItem2);

                rssChannel.Title = "BBC News";
                rssChannel.Description = "BBC News RSS";
                rssChannel.Link = new Uri(url);
                rssChannel.PubDate = DateTime.Now;

                rssIn.Channels.Add(rssChannel);

                return rssIn;
            }
    }
}
