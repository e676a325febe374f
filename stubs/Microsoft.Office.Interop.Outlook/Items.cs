// Plain stand-in for the Outlook host program: a view of the items of a folder, which can be
// filtered (Restrict, Find) with conditions such as "[Start] >= '2/3/2010' And IsRecurring=False",
// sorted, walked and added to. Recurring items are not expanded into occurrences.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
	public class Items : IEnumerable
	{
		private NameSpace session;
		private XElement folder;
		private List<object> items;
		private int cursor;
		private Filter findFilter;
		private int findCursor;
		private bool includeRecurrences;

		internal Items(NameSpace session, XElement folder)
			: this(session, folder, folder.Elements("item").Select(r => (object)OutlookItem.FromRecord(session, r)).ToList())
		{
		}

		private Items(NameSpace session, XElement folder, List<object> items)
		{
			this.session = session;
			this.folder = folder;
			this.items = items;
		}

		public int Count
		{
			get { return items.Count; }
		}

		/// <summary>By 1-based position, or the first item with this subject.</summary>
		public object this[object index]
		{
			get
			{
				if (index is string)
				{
					foreach (object item in items)
					{
						if (string.Equals(((OutlookItem)item).Subject, (string)index, StringComparison.OrdinalIgnoreCase))
						{
							return item;
						}
					}
					throw new COMException("The item could not be found.");
				}
				int position = Convert.ToInt32(index);
				if (position < 1 || position > items.Count)
				{
					throw new COMException("The index is out of range.");
				}
				return items[position - 1];
			}
		}


		/// <summary>Kept for callers that set it; occurrences of recurring items are not expanded.</summary>
		public bool IncludeRecurrences
		{
			get { return includeRecurrences; }
			set { includeRecurrences = value; }
		}

		/// <summary>A new item of the folder's kind; it joins the folder when it is saved.</summary>
		public object Add()
		{
			return Add(Type.Missing);
		}

		public object Add(object type)
		{
			OlItemType itemType = type is OlItemType ? (OlItemType)type
				: (OlItemType)Enum.Parse(typeof(OlItemType), (string)folder.Attribute("type"));
			return session.CreateItem(itemType, folder);
		}

		/// <summary>The items of this view that meet the filter, as a new view.</summary>
		public Items Restrict(string filter)
		{
			// Only the bracketed comparison syntax is parsed. Outlook also takes filters that
			// begin with "@SQL=", and this parser has no special handling for them: such text
			// either fails to parse or names a property the items lack and then matches nothing.
			Filter parsed = Filter.Parse(filter);
			return new Items(session, folder, items.Where(i => parsed.Matches(i)).ToList());
		}

		public object Find(string filter)
		{
			findFilter = Filter.Parse(filter);
			findCursor = 0;
			return FindNext();
		}

		public object FindNext()
		{
			if (findFilter == null)
			{
				return null;
			}
			while (findCursor < items.Count)
			{
				object item = items[findCursor++];
				if (findFilter.Matches(item))
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>Sorts this view by a property, such as "Start" or "[Subject]".</summary>
		public void Sort(string property)
		{
			Sort(property, false);
		}

		public void Sort(string property, object descending)
		{
			string name = property.Trim().TrimStart('[').TrimEnd(']');
			bool down = descending is bool && (bool)descending;
			// A property the items do not have gives null for every item. Because OrderBy is
			// stable, the order then stays as it was (or is reversed when descending), whereas
			// Outlook raises an error for an unknown sort property.
			List<object> sorted = items.OrderBy(i => Filter.GetValue(i, name) as IComparable, Comparer<IComparable>.Create(CompareValues)).ToList();
			if (down)
			{
				sorted.Reverse();
			}
			items = sorted;
		}

		public object GetFirst()
		{
			cursor = 0;
			return GetNext();
		}

		public object GetNext()
		{
			return cursor < items.Count ? items[cursor++] : null;
		}

		public object GetLast()
		{
			cursor = items.Count - 1;
			return GetPrevious();
		}

		public object GetPrevious()
		{
			return cursor >= 0 && cursor < items.Count ? items[cursor--] : null;
		}

		/// <summary>Deletes the item at the 1-based position from the folder.</summary>
		public void Remove(int index)
		{
			OutlookItem item = (OutlookItem)this[index];
			item.Delete();
			items.RemoveAt(index - 1);
		}

		public IEnumerator GetEnumerator()
		{
			return new List<object>(items).GetEnumerator();
		}

		private static int CompareValues(IComparable a, IComparable b)
		{
			if (a == null)
			{
				return b == null ? 0 : -1;
			}
			if (b == null)
			{
				return 1;
			}
			return a.CompareTo(b);
		}
	}

	/// <summary>
	/// A filter of Restrict and Find: comparisons (=, &lt;&gt;, &lt;, &lt;=, &gt;, &gt;=) of a
	/// property ([Name] or Name) with a quoted or bare value, joined with And, Or, Not and
	/// parentheses. A date value without a time means midnight.
	/// </summary>
	internal abstract class Filter
	{
		public abstract bool Matches(object item);

		public static Filter Parse(string text)
		{
			if (text == null)
			{
				throw new ArgumentNullException("text");
			}
			Parser parser = new Parser(Tokenize(text));
			Filter filter = parser.ParseOr();
			if (!parser.AtEnd)
			{
				throw new COMException("The condition is not valid: " + text);
			}
			return filter;
		}

		public static object GetValue(object item, string property)
		{
			PropertyInfo info = item.GetType().GetProperty(property, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			if (info == null || info.GetIndexParameters().Length > 0)
			{
				return null;
			}
			return info.GetValue(item, null);
		}

		private static List<string> Tokenize(string text)
		{
			List<string> tokens = new List<string>();
			int i = 0;
			while (i < text.Length)
			{
				char c = text[i];
				if (char.IsWhiteSpace(c))
				{
					i++;
				}
				else if (c == '\'' || c == '"')
				{
					int end = text.IndexOf(c, i + 1);
					if (end < 0)
					{
						throw new COMException("The condition is not valid: " + text);
					}
					tokens.Add(text.Substring(i, end - i + 1));
					i = end + 1;
				}
				else if (c == '[')
				{
					int end = text.IndexOf(']', i + 1);
					if (end < 0)
					{
						throw new COMException("The condition is not valid: " + text);
					}
					tokens.Add(text.Substring(i + 1, end - i - 1));
					i = end + 1;
				}
				else if (c == '(' || c == ')' || c == '=')
				{
					tokens.Add(c.ToString());
					i++;
				}
				else if (c == '<' || c == '>')
				{
					if (i + 1 < text.Length && (text[i + 1] == '=' || (c == '<' && text[i + 1] == '>')))
					{
						tokens.Add(text.Substring(i, 2));
						i += 2;
					}
					else
					{
						tokens.Add(c.ToString());
						i++;
					}
				}
				else
				{
					StringBuilder word = new StringBuilder();
					while (i < text.Length && !char.IsWhiteSpace(text[i]) && "()=<>'\"[".IndexOf(text[i]) < 0)
					{
						word.Append(text[i]);
						i++;
					}
					tokens.Add(word.ToString());
				}
			}
			return tokens;
		}

		private class Parser
		{
			private List<string> tokens;
			private int position;

			public Parser(List<string> tokens)
			{
				this.tokens = tokens;
			}

			public bool AtEnd
			{
				get { return position >= tokens.Count; }
			}

			private bool Take(string word)
			{
				if (!AtEnd && string.Equals(tokens[position], word, StringComparison.OrdinalIgnoreCase))
				{
					position++;
					return true;
				}
				return false;
			}

			private string Next()
			{
				if (AtEnd)
				{
					throw new COMException("The condition ends too early.");
				}
				return tokens[position++];
			}

			public Filter ParseOr()
			{
				Filter left = ParseAnd();
				while (Take("Or"))
				{
					left = new Logical(left, ParseAnd(), false);
				}
				return left;
			}

			private Filter ParseAnd()
			{
				Filter left = ParseUnary();
				while (Take("And"))
				{
					left = new Logical(left, ParseUnary(), true);
				}
				return left;
			}

			private Filter ParseUnary()
			{
				if (Take("Not"))
				{
					return new Negation(ParseUnary());
				}
				if (Take("("))
				{
					Filter inner = ParseOr();
					if (!Take(")"))
					{
						throw new COMException("A parenthesis is not closed.");
					}
					return inner;
				}
				string property = Next();
				string op = Next();
				if (op != "=" && op != "<>" && op != "<" && op != "<=" && op != ">" && op != ">=")
				{
					throw new COMException("Unknown comparison: " + op);
				}
				string value = Next();
				if (value.Length >= 2 && (value[0] == '\'' || value[0] == '"'))
				{
					value = value.Substring(1, value.Length - 2);
				}
				return new Comparison(property, op, value);
			}
		}

		private class Logical : Filter
		{
			private Filter left;
			private Filter right;
			private bool isAnd;

			public Logical(Filter left, Filter right, bool isAnd)
			{
				this.left = left;
				this.right = right;
				this.isAnd = isAnd;
			}

			public override bool Matches(object item)
			{
				return isAnd ? left.Matches(item) && right.Matches(item) : left.Matches(item) || right.Matches(item);
			}
		}

		private class Negation : Filter
		{
			private Filter inner;

			public Negation(Filter inner)
			{
				this.inner = inner;
			}

			public override bool Matches(object item)
			{
				return !inner.Matches(item);
			}
		}

		private class Comparison : Filter
		{
			private string property;
			private string op;
			private string text;

			public Comparison(string property, string op, string text)
			{
				this.property = property;
				this.op = op;
				this.text = text;
			}

			public override bool Matches(object item)
			{
				object value = GetValue(item, property);
				if (value == null)
				{
					return false;
				}
				int result;
				if (value is DateTime)
				{
					DateTime date;
					if (!DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
						&& !DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
					{
						throw new COMException("Not a date: " + text);
					}
					result = ((DateTime)value).CompareTo(date);
				}
				else if (value is bool)
				{
					bool flag = string.Equals(text, "True", StringComparison.OrdinalIgnoreCase) || text == "-1" || text == "1";
					result = ((bool)value).CompareTo(flag);
				}
				else if (value is Enum)
				{
					int number;
					if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
					{
						number = Convert.ToInt32(Enum.Parse(value.GetType(), text, true));
					}
					result = Convert.ToInt32(value).CompareTo(number);
				}
				else if (value is int || value is double || value is long || value is float)
				{
					result = Convert.ToDouble(value).CompareTo(double.Parse(text, CultureInfo.InvariantCulture));
				}
				else
				{
					result = string.Compare(value.ToString(), text, StringComparison.OrdinalIgnoreCase);
				}
				switch (op)
				{
					case "=": return result == 0;
					case "<>": return result != 0;
					case "<": return result < 0;
					case "<=": return result <= 0;
					case ">": return result > 0;
					default: return result >= 0;
				}
			}
		}
	}
}
