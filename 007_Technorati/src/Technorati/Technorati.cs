/*
 * Turns tag links in post HTML into tag names, builds one query URL per name, fetches XML through
 * a replaceable accessor and maps each item node to a Blog. The accessor sits in a static field
 * shared by every caller and defaults to TechnoratiAccessor, which reads over the network.
 * Assigning another ITechnoratiAccessor redirects every later lookup.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using MbUnit.Framework;

namespace MockSubSonic
{
    public class Technorati
    {
        private static ITechnoratiAccessor dataStore = new TechnoratiAccessor();
        public static ITechnoratiAccessor TechnoratiAPI
        {
            get { return dataStore; }
            set { dataStore = value; }
        }

        public static List<string> GetTagListFromPost(string post){
            var tagList = new List<string>();

            tagList.AddRange(GetTagList(GetMatches(post)));
            return tagList;
        }

        public static MatchCollection GetMatches(string post){
            // Lazy captures stop adjacent links from merging into one match. Input with no links
            // gives an empty collection and so an empty tag list. GetTagList keeps group 1, the
            // href slug, not the link text in group 2.
            var r = new Regex("<a href=\"http://technorati.com/tags/(.+?)\" rel=\"tag\">(.+?)</a>",RegexOptions.IgnoreCase);
            return r.Matches(post);
        }

        public static List<string> GetTagList(MatchCollection collection){
            var tags = new List<string>(collection.Count);

            foreach (Match match in collection)
                tags.Add(match.Groups[1].Value);

            return tags;
        }

        public static string GetUrl(string technoratiTerm){
            string key = "YOUR_TECHNORATI_API_KEY";
            int limit = 10;
            // For MbUnit the query carries the key, tag=MbUnit and limit=10.
            return string.Format("http://api.technorati.com/tag?key={0}&tag={1}&limit={2}", key, technoratiTerm, limit);

        }

        public static XmlNodeList GetXmlNodeList(string technoratiUrl){
            return TechnoratiAPI.GetXmlNodeList(technoratiUrl);
        }

        public static Blog CreateBlogPost(XmlNode post){
            var blog = new Blog();
            // Each indexer returns null when the child element is missing, which would throw here;
            // Convert.ToDateTime throws FormatException on text it cannot parse.
            blog.Title = post["title"].InnerText;
            blog.Description = post["excerpt"].InnerText;
            blog.Created = Convert.ToDateTime(post["created"].InnerText);
            blog.Url = post["permalink"].InnerText;

            return blog;
        }
        public static List<Blog> CreateBlogPostList(XmlNodeList xmlNodes){
            var bls = new List<Blog>(xmlNodes.Count);
            foreach (XmlNode post in xmlNodes)
                bls.Add(CreateBlogPost(post));
            return bls;
        }
        public static List<Blog> CreateBlogPostList(List<string> terms){
            var bls = new List<Blog>();
            
            foreach (var term in terms){
                // Does one lookup per term and appends the results in term order; a duplicate term
                // fetches and adds its posts again.
                XmlNodeList xl = GetXmlNodeList(GetUrl(term));
                bls.AddRange(CreateBlogPostList(xl));
            }
            return bls;
        }
    }

    public class Blog{
        private string title;
        private string desc;
        private DateTime created;
        private string link;

        public string Title{
            get{ return title; }
            set{ title = value; }
        }

        public string Description{
            get{ return desc; }
            set{ desc = value; }
        }

        public DateTime Created{
            get{ return created; }
            set{ created = value; }
        }

        public string Url{
            get{ return link; }
            set{ link = value; }
        }

    }
    public class TechnoratiAccessor : ITechnoratiAccessor{
        public XmlNodeList GetXmlNodeList(string technoratiUrl){
            var doc = new XmlDocument();
            using var reader = new XmlTextReader(technoratiUrl);
            // Ignore skips a DOCTYPE instead of failing on it; the reader is disposed when the
            // method returns, after Load has read it.
            reader.DtdProcessing = DtdProcessing.Ignore;
            doc.Load(reader);
            // A document without matching item elements yields an empty list, not null.
            return doc.SelectNodes("/tapi/document/item");
        }
    }
}
