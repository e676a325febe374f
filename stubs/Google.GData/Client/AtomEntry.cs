// Working replacement: an Atom entry of a feed, with its title, content, self link and update
// time; an entry read from or written to a service can delete itself through that service.
using System;

namespace Google.GData.Client
{
	public class AtomTextConstruct
	{
		private string text;

		public string Text
		{
			get { return text; }
			set { text = value; }
		}
	}

	public class AtomContent
	{
		private string content;

		public string Content
		{
			get { return content; }
			set { content = value; }
		}
	}

	public class AtomUri
	{
		private string content;

		public AtomUri(string content)
		{
			this.content = content;
		}

		public string Content
		{
			get { return content; }
			set { content = value; }
		}

		public override string ToString()
		{
			return content;
		}
	}

	public class AtomEntry
	{
		private AtomTextConstruct title = new AtomTextConstruct();
		private AtomContent content = new AtomContent();
		private AtomUri selfUri;
		private DateTime updated;
		private Service service;

		public AtomTextConstruct Title
		{
			get { return title; }
			set { title = value ?? new AtomTextConstruct(); }
		}

		public AtomContent Content
		{
			get { return content; }
			set { content = value ?? new AtomContent(); }
		}

		/// <summary>The address of this entry in its feed; null until the entry is stored.</summary>
		public AtomUri SelfUri
		{
			get { return selfUri; }
			set { selfUri = value; }
		}

		/// <summary>When the entry was last stored.</summary>
		public DateTime Updated
		{
			get { return updated; }
			set { updated = value; }
		}

		/// <summary>The service the entry was read from or written to; null for a new entry.</summary>
		public Service Service
		{
			get { return service; }
			set { service = value; }
		}

		/// <summary>Deletes the entry from the service it came from.</summary>
		public void Delete()
		{
			if (service == null)
			{
				throw new InvalidOperationException("The entry has not been stored through a service.");
			}
			service.Delete(this);
		}
	}
}
