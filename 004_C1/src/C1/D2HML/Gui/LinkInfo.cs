/*
 * Holds one link string, split on '|' by Decoder.SplitLink into display text and an optional
 * condition, with trailing characters moved off into a separate end-trim string. The constructor
 * runs the split, then parses the condition into a Properties set that Contains, the indexer and
 * Unescaped read and write.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using C1.Util;
using Decoder = C1.Util.Decoder;
using DocToHelp;

namespace C1.D2HML.Gui
{
	[ComVisible(false)]
	public class LinkInfo
	{
		Properties		_properties;
		string			_text;
		string			_endTrim;
		string			_condition;
		string			_originalText;
		BehaviorConstants _behavior;

		public LinkInfo(string text,BehaviorConstants behavior)
		{
			if(text == null)
				text = string.Empty;
			_endTrim = string.Empty;
			_originalText = text;
			_behavior = behavior;

			// SplitLink must run first because ParseProperties reads the _condition it sets.
			SplitLink();
			ParseProperties();
		}
		public string PropertiesString()
		{
			string	condition = _properties.ToString(_behavior);
			// Empty properties give an empty string; otherwise a leading '|' is added.
			if(condition != string.Empty)
				condition = condition.Insert(0,'|'.ToString());
			return condition;
		}
		void SplitLink()
		{
			string[] textOrCondition = Decoder.SplitLink(_originalText,'|');
			// Only an exact two-part split yields a condition; any other count leaves it empty.
			_condition = textOrCondition.Length==2?textOrCondition[1]:string.Empty;
			_text = textOrCondition[0];

			// The trailing trim is taken from whichever part ends the link: the text when there is
			// no condition.
			if(_condition == string.Empty)
			{
				EndTrimMove(ref _endTrim,ref _text);
			}
			else
			{
				EndTrimMove(ref _endTrim,ref _condition);
			}
		}
		void ParseProperties()
		{
			_properties = new Properties();
			_properties.Parse(_condition,_behavior);
		}
		void EndTrimMove(ref string toString,ref string fromString)
		{
			string	textTrimEnd = fromString.TrimEnd();
			string	textTrimEndTrim = textTrimEnd.TrimEnd(new char[] { '\u000E' });
			if(textTrimEndTrim.Length != fromString.Length)
			{
				toString = toString + fromString.Substring(textTrimEndTrim.Length);
				fromString = textTrimEndTrim;
			}
		}
		public string Text
		{
			get{return _text;}
			set{_text = value;}
		}
		public string EndTrim
		{
			get{return _endTrim;}
		}
		public bool Contains(string property)
		{
			return _properties.Contains(property);
		}
		public string this[string property]
		{
			get
			{
				// Missing properties read as empty, while the setter adds them.
				if(_properties.Contains(property))
					return _properties[property].Trim();
				else
					return string.Empty;
			}
			set
			{
				if(_properties.Contains(property))
					_properties[property] = value;
				else
					_properties.Add(property,value);
			}
		}
		public string Unescaped(string property)
		{
			if(_properties.Contains(property))
				return _properties.Unescaped(property).Trim();
			else
				return string.Empty;
		}
		public string UnescapedText
		{
			get{return Decoder.ClearEscape(_text,'|').Trim();}
		}
	}
}
