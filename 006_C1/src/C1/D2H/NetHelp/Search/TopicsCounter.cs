using System.Text;
using System.Collections;

namespace C1.D2H.NetHelp.Search
{
	/// <summary>
	/// TopicsCounter class is used to count occurece of certain word in all topics.
	/// </summary>
	public class TopicsCounter
	{
		/// <summary>
		/// Keyed by the descriptor object, so two descriptors are one topic only if Hashtable
		/// equality treats them as equal.
		/// </summary>
		private Hashtable _topics;

		public TopicsCounter()
		{
			_topics = new Hashtable();
		}

		/// <summary>
		/// Add, but not replace, topic to TopicsCounter.
		/// Add may increment counter in TopicCounter (if counter exists in TopicsCounters)
		/// </summary>
		public void Add(TopicDescriptor td)
		{
			Counter cnt = null;
			if (_topics.ContainsKey(td))
			{
				cnt =(Counter)_topics[td];
			}
			else
			{
				cnt = new Counter();
				_topics.Add(td, cnt);
			}
			cnt.Increment();
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			bool bFirst = true;
			// Hashtable enumeration order is not insertion order, so the pairs may come out in any
			// order.
			foreach (DictionaryEntry de in _topics)
			{
				if (!bFirst)
				{
					sb.Append(',');
				}
				// Writes the pairs without outer brackets. WriteWordItem adds them.
				sb.AppendFormat("[{0},{1}]", ((TopicDescriptor)de.Key).Id, (int)((Counter)de.Value));
				bFirst = false;
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// Counter is class to be used in TopicsCounters.
	/// </summary>
	public class Counter
	{
		/// <summary>
		/// Not clamped, so decrementing can take the value below zero.
		/// </summary>
		private int _value;

		public Counter(int initVal)
		{
			_value = initVal;
		}

		public Counter() : this(0)
		{
		}

		public static implicit operator int(Counter c)
		{
			return c.Value;
		}

		public int Value
		{
			get
			{
				return _value;
			}
		}

		public void Increment()
		{
			Increment(1);
		}

		public void Increment(int val)
		{
			_value += val;
		}

		public void Decrement()
		{
			Decrement(1);
		}

		public void Decrement(int val)
		{
			_value -= val;
		}

	}
}
