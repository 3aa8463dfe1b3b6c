using System;
using System.Collections;
using System.IO;
using System.Text;
using C1.D2H.NetHelp.Search;

namespace C1.D2H.NetHelp.HtmlHelp
{
	/// <summary>
	/// Writes a NetHelp target's full-text search index: reads the topics and stop words of the search
	/// configuration (search.cnfg), takes each topic's title and visible text, and writes the script the
	/// search page loads:
	/// var g_sTopics = [["url","title"],...]; var g_sWords = {"word":[[topicIndex,count],...],...};
	/// Topic urls are relative to the current folder.
	/// </summary>
	internal class JSIndexer
	{
		C1.D2H.RunTime.NetHelp _platform;
		string _cfg;
		string _searchIndex;
		int _codePage;

		public JSIndexer(C1.D2H.RunTime.NetHelp platform, string cfg, string searchIndex, int targetCodePage)
		{
			_platform = platform;
			_cfg = cfg;
			_searchIndex = searchIndex;
			_codePage = targetCodePage;
		}

		Encoding GetEncoding()
		{
			try
			{
				return C1.Util.NumberEntityEncoderFallback.GetEncoding(_codePage);
			}
			catch
			{
				return Encoding.Default;
			}
		}

		public bool Invoke()
		{
			ArrayList urls = new ArrayList();
			Hashtable stopWords = new Hashtable();
			foreach (string line in File.ReadAllLines(_cfg, GetEncoding()))
			{
				int i = line.IndexOf('=');
				if (i < 0)
					continue;
				string value = line.Substring(i + 1).Trim();
				switch (line.Substring(0, i))
				{
					case "topic":
						urls.Add(value);
						break;
					case "stopwords":
						foreach (string w in value.Split(' '))
							stopWords[w.ToLower()] = w;
						break;
				}
			}

			WordsCounter words = new WordsCounter();
			HtmlParseTasks tasks = new HtmlParseTasks();
			ArrayList topics = new ArrayList();
			for (int id = 0; id < urls.Count; id++)
			{
				Topic topic = new Topic();
				topic.Platform = _platform;
				topic.TopicDescriptor.Id = id;
				topic.TopicDescriptor.Url = (string)urls[id];
				tasks.Parse(topic);
				topics.Add(topic.TopicDescriptor);
				foreach (string word in SplitWords(topic.Words))
					if (!stopWords.ContainsKey(word))
						words.Add(word, topic.TopicDescriptor);
			}

			using (StreamWriter w = new StreamWriter(_searchIndex, false, GetEncoding()))
			{
				w.Write("var g_sTopics = [");
				for (int i = 0; i < topics.Count; i++)
				{
					if (i != 0)
						w.Write(',');
					w.Write(topics[i].ToString());
				}
				w.WriteLine("];");
				words.Save(w);
				w.WriteLine();
			}
			return true;
		}

		// Words are runs of letters and digits.
		static IEnumerable SplitWords(string text)
		{
			ArrayList list = new ArrayList();
			StringBuilder word = new StringBuilder();
			foreach (char c in text + " ")
			{
				if (char.IsLetterOrDigit(c))
				{
					word.Append(c);
				}
				else if (word.Length > 0)
				{
					list.Add(word.ToString());
					word.Length = 0;
				}
			}
			return list;
		}
	}
}
