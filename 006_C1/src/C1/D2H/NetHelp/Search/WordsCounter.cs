/*
 * Builds a search index that maps each word to a per-topic occurrence count and writes it out as a
 * JavaScript object. The SortedList keeps words ordered by key, so Save emits them in sorted
 * order.
 */
using System.Collections.Generic;
using System.IO;
using System.Collections;

namespace C1.D2H.NetHelp.Search
{
	public class WordsCounter
	{
		private SortedList _words;

		public WordsCounter()
		{
			_words = new SortedList();
		}

		/// <summary>
		/// For example, Add("x", t1) twice gives "x" a TopicsCounter in which t1 has a count of 2.
		/// </summary>
		public void Add(string word, TopicDescriptor td)
		{
			TopicsCounter tc = null;
			if (_words.ContainsKey(word))
			{
				tc = (TopicsCounter)_words[word];
			}
			else
			{
				tc = new TopicsCounter();
				_words.Add(word, tc);
			}
			tc.Add(td);
		}

		/// <summary>
		/// Writes all words of WordsCounter as java script.
		/// Format of output:
		/// var g_sWords = {"word":[[topicId,count],...], "word":...};
		/// </summary>
		public void Save(TextWriter w)
		{
			IList keys = _words.GetKeyList();
			IList vals = _words.GetValueList();
			w.Write("var g_sWords = {");
			for (int i = 0; i < _words.Count; i++)
			{
				if (i != 0)
				{
					w.Write(',');
				}
				WriteWordItem(w, (string)keys[i], (TopicsCounter)vals[i]);
			}
			w.Write("};");
		}

		private void WriteWordItem(TextWriter w, string word, TopicsCounter counter)
		{
			w.Write(string.Format("\"{0}\":[{1}]", word, counter.ToString()));
		}
	}
}
