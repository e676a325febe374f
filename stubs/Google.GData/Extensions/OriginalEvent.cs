// Working replacement: for an exception to a recurring event, the series it belongs to and the
// start the changed or cancelled occurrence had in the series.
namespace Google.GData.Extensions
{
	public class OriginalEvent
	{
		private string idOriginal;
		private string href;
		private When originalStartTime;

		/// <summary>The EventId of the recurring event.</summary>
		public string IdOriginal
		{
			get { return idOriginal; }
			set { idOriginal = value; }
		}

		/// <summary>The address of the recurring event.</summary>
		public string Href
		{
			get { return href; }
			set { href = value; }
		}

		public When OriginalStartTime
		{
			get { return originalStartTime; }
			set { originalStartTime = value; }
		}
	}
}
