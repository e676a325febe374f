// Working replacement: reads the first VEVENT of iCalendar text (RFC 5545 content lines, folded
// lines, DTSTART, DTEND and DURATION with VALUE=DATE and TZID parameters) into an Event.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace DDay.iCal.Serialization.iCalendar
{
	public class EventSerializer
	{
		/// <summary>
		/// Returns the first VEVENT in the text as an Event, or null when there is none or its
		/// start cannot be read.
		/// </summary>
		public object Deserialize(TextReader reader)
		{
			List<string> lines = Unfold(reader);
			bool inEvent = false;
			iCalDateTime start = null;
			iCalDateTime end = null;
			TimeSpan? duration = null;
			foreach (string line in lines)
			{
				string name;
				Dictionary<string, string> parameters;
				string value;
				if (!SplitLine(line, out name, out parameters, out value))
				{
					continue;
				}
				if (name == "BEGIN" && string.Equals(value, "VEVENT", StringComparison.OrdinalIgnoreCase))
				{
					inEvent = true;
					continue;
				}
				if (!inEvent)
				{
					continue;
				}
				if (name == "END" && string.Equals(value, "VEVENT", StringComparison.OrdinalIgnoreCase))
				{
					break;
				}
				switch (name)
				{
					case "DTSTART":
						start = ParseDateTime(value, parameters);
						if (start == null)
						{
							return null;
						}
						break;
					case "DTEND":
						end = ParseDateTime(value, parameters);
						break;
					case "DURATION":
						duration = ParseDuration(value);
						break;
				}
			}
			if (!inEvent || start == null)
			{
				return null;
			}
			if (end == null)
			{
				if (duration.HasValue)
				{
					end = new iCalDateTime(start.Value + duration.Value, start.HasTime, start.TZID);
				}
				else if (!start.HasTime)
				{
					end = new iCalDateTime(start.Value.AddDays(1), false, start.TZID);
				}
				else
				{
					end = start;
				}
			}
			Event evt = new Event();
			evt.Start = start;
			evt.End = end;
			return evt;
		}

		/// <summary>
		/// Splits the text into content lines, joining a line that starts with a space or tab to
		/// the one before it.
		/// </summary>
		private static List<string> Unfold(TextReader reader)
		{
			List<string> lines = new List<string>();
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				if (line.Length > 0 && (line[0] == ' ' || line[0] == '\t') && lines.Count > 0)
				{
					lines[lines.Count - 1] = lines[lines.Count - 1] + line.Substring(1);
				}
				else if (line.Length > 0)
				{
					lines.Add(line);
				}
			}
			return lines;
		}

		/// <summary>
		/// Splits "NAME;PARAM=VALUE;...:value"; a colon inside a quoted parameter value does not
		/// end the name part.
		/// </summary>
		private static bool SplitLine(string line, out string name, out Dictionary<string, string> parameters, out string value)
		{
			name = null;
			value = null;
			parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			bool quoted = false;
			int colon = -1;
			for (int i = 0; i < line.Length; i++)
			{
				char c = line[i];
				if (c == '"')
				{
					quoted = !quoted;
				}
				else if (c == ':' && !quoted)
				{
					colon = i;
					break;
				}
			}
			if (colon < 0)
			{
				return false;
			}
			value = line.Substring(colon + 1).Trim();
			string[] parts = line.Substring(0, colon).Split(';');
			name = parts[0].Trim().ToUpperInvariant();
			for (int i = 1; i < parts.Length; i++)
			{
				int eq = parts[i].IndexOf('=');
				if (eq > 0)
				{
					parameters[parts[i].Substring(0, eq).Trim()] = parts[i].Substring(eq + 1).Trim().Trim('"');
				}
			}
			return name.Length > 0;
		}

		/// <summary>
		/// Reads a DATE (yyyyMMdd) or DATE-TIME (yyyyMMddTHHmmss, with Z for UTC) value. Returns
		/// null when the text is neither.
		/// </summary>
		private static iCalDateTime ParseDateTime(string value, Dictionary<string, string> parameters)
		{
			string tzid;
			parameters.TryGetValue("TZID", out tzid);
			string kind;
			bool dateOnly = parameters.TryGetValue("VALUE", out kind) && string.Equals(kind, "DATE", StringComparison.OrdinalIgnoreCase);
			DateTime result;
			if (dateOnly || value.Length == 8)
			{
				if (DateTime.TryParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
				{
					return new iCalDateTime(result, false, tzid);
				}
				return null;
			}
			bool utc = value.EndsWith("Z", StringComparison.OrdinalIgnoreCase);
			string text = utc ? value.Substring(0, value.Length - 1) : value;
			if (!DateTime.TryParseExact(text, new string[] { "yyyyMMdd'T'HHmmss", "yyyyMMdd'T'HHmm" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
			{
				return null;
			}
			if (utc)
			{
				result = DateTime.SpecifyKind(result, DateTimeKind.Utc).ToLocalTime();
			}
			return new iCalDateTime(result, true, tzid);
		}

		/// <summary>
		/// Reads a duration such as P1D, PT1H30M, P2W or -PT15M; returns null when the text is not
		/// one.
		/// </summary>
		private static TimeSpan? ParseDuration(string value)
		{
			int i = 0;
			int sign = 1;
			if (i < value.Length && (value[i] == '+' || value[i] == '-'))
			{
				sign = value[i] == '-' ? -1 : 1;
				i++;
			}
			if (i >= value.Length || char.ToUpperInvariant(value[i]) != 'P')
			{
				return null;
			}
			i++;
			TimeSpan total = TimeSpan.Zero;
			bool inTime = false;
			StringBuilder number = new StringBuilder();
			for (; i < value.Length; i++)
			{
				char c = char.ToUpperInvariant(value[i]);
				if (char.IsDigit(c))
				{
					number.Append(c);
					continue;
				}
				if (c == 'T')
				{
					inTime = true;
					continue;
				}
				if (number.Length == 0)
				{
					return null;
				}
				int n = int.Parse(number.ToString(), CultureInfo.InvariantCulture);
				number.Length = 0;
				switch (c)
				{
					case 'W': total += TimeSpan.FromDays(7 * n); break;
					case 'D': total += TimeSpan.FromDays(n); break;
					case 'H': total += TimeSpan.FromHours(n); break;
					case 'M':
						if (!inTime)
						{
							return null;
						}
						total += TimeSpan.FromMinutes(n);
						break;
					case 'S': total += TimeSpan.FromSeconds(n); break;
					default: return null;
				}
			}
			return sign < 0 ? total.Negate() : total;
		}
	}
}
