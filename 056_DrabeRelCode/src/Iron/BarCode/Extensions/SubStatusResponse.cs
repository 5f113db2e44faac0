/*
 * Holds a boolean status and a message read from a JSON object, with its "SubStatus" and "Message"
 * keys mapped onto the properties through Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
	internal class SubStatusResponse
	{
		private bool subStatus;

		private string message;

		[JsonProperty("SubStatus")]
		public bool SubStatus
		{
			get
			{
				return this.subStatus;
			}
			set
			{
				this.subStatus = value;
			}
		}

		[JsonProperty("Message")]
		public string Message
		{
			get
			{
				return this.message;
			}
			set
			{
				this.message = value;
			}
		}

		public static SubStatusResponse FromJson(string json)
		{
			// Keys missing from the JSON leave SubStatus false and Message null.
			return JsonConvert.DeserializeObject<SubStatusResponse>(json);
		}
	}
}
