/*
 * Maps the JSON error body returned by Maximo, whose top-level "Error" object carries a numeric
 * status code, a reason code and a message.
 */
using Newtonsoft.Json;

namespace NORDABEX.UMS.Maximo.Shared {
    public class MaximoErrorResponse {
        [JsonProperty("Error")]
        public Error Error { get; set; }
    }

    public class Error {
        [JsonProperty("statusCode")]
        public int StatusCode { get; set; }

        [JsonProperty("reasonCode")]
        public string ReasonCode { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
