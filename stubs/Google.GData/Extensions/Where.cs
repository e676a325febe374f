// Working replacement: the place of an event.
namespace Google.GData.Extensions
{
	public class Where
	{
		private string valueString;
		private string label;

		public Where()
		{
		}

		public Where(string valueString)
		{
			this.valueString = valueString;
		}

		/// <summary>The place as text.</summary>
		public string ValueString
		{
			get { return valueString; }
			set { valueString = value; }
		}

		/// <summary>A short name of the place; the place text when none was set.</summary>
		public string Label
		{
			get { return label ?? valueString; }
			set { label = value; }
		}
	}
}
