// Stand-in for RSS.NET's object model (namespace Rss): only what Technorati.Tests/TestHelper.cs
// uses, each member holding what is set.
using System;
using System.Collections.Generic;

namespace Rss
{
    /// <summary>
    /// RSS20 is the only version here, while RSS.NET's enum also names the older RSS versions.
    /// </summary>
    public enum RssVersion { RSS20 }

    public class RssFeed
    {
        readonly RssChannelCollection channels = new RssChannelCollection();

        public string Url { get; set; }
        public RssVersion Version { get; set; }
        public RssChannelCollection Channels { get { return channels; } }
    }

    public class RssChannel
    {
        readonly RssItemCollection items = new RssItemCollection();

        public string Title { get; set; }
        public string Description { get; set; }
        public Uri Link { get; set; }
        public DateTime PubDate { get; set; }
        public RssItemCollection Items { get { return items; } }
    }

    public class RssItem
    {
        public string Author { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public Uri Link { get; set; }
        public DateTime PubDate { get; set; }
    }

    public class RssChannelCollection : List<RssChannel> { }

    public class RssItemCollection : List<RssItem> { }
}
