using System;
using System.Collections.Generic;
using System.IO;
using MockSubSonic;
using MockSubSonic.Tests;
using Xunit;

namespace Tests
{
    public class TechnoratiTests
    {
        [Fact]
        public void GetTagListFromPost_ReturnsTheTagsOfTheLinks()
        {
            var post = "Text <a href=\"http://technorati.com/tags/MbUnit\" rel=\"tag\">MbUnit</a>, " +
                       "<a href=\"http://technorati.com/tags/TDD\" rel=\"tag\">Test first</a>";

            Assert.Equal(new List<string> { "MbUnit", "TDD" }, Technorati.GetTagListFromPost(post));
        }

        [Fact]
        public void GetUrl_AsksTheTagApiForTheTerm()
        {
            Assert.Equal("http://api.technorati.com/tag?key=YOUR_TECHNORATI_API_KEY&tag=TDD&limit=10", Technorati.GetUrl("TDD"));
        }

        [Fact]
        public void CreateBlogPostList_ForTerms_CollectsThePostsOfEach()
        {
            Technorati.TechnoratiAPI = new TechnoratiStub();

            var blogs = Technorati.CreateBlogPostList(new List<string> { "MbUnit", "TDD", "Testing" });

            Assert.Equal(30, blogs.Count);
            Assert.Equal("[entry title]", blogs[29].Title);
            Assert.Equal(new DateTime(2000, 1, 1), blogs[29].Created);
        }

        [Fact]
        public void TechnoratiAccessor_ReadsTheItemsOfAnApiAnswer()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "<tapi version=\"1.0\"><document><result><query>TDD</query></result>" +
                "<item><title>First</title><excerpt>One</excerpt><created>2008-05-01</created><permalink>http://a/1</permalink></item>" +
                "<item><title>Second</title><excerpt>Two</excerpt><created>2008-05-02</created><permalink>http://a/2</permalink></item>" +
                "</document></tapi>");
            try
            {
                var items = new TechnoratiAccessor().GetXmlNodeList(path);
                var blogs = Technorati.CreateBlogPostList(items);

                Assert.Equal(2, blogs.Count);
                Assert.Equal("Second", blogs[1].Title);
                Assert.Equal("Two", blogs[1].Description);
                Assert.Equal(new DateTime(2008, 5, 2), blogs[1].Created);
                Assert.Equal("http://a/2", blogs[1].Url);
                File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
