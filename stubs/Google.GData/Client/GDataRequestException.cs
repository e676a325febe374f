// Working replacement: a request the service refused, with the service's answer text.
using System;

namespace Google.GData.Client
{
	public class GDataRequestException : Exception
	{
		private string responseString;

		public GDataRequestException(string message, string responseString)
			: base(message)
		{
			this.responseString = responseString;
		}

		public string ResponseString
		{
			get { return responseString; }
		}
	}
}
