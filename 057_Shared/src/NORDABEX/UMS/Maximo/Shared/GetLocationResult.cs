/*
 * Maps a Maximo location query response: a list of member entries that each carry only an href
 * link, plus the request's own href and its response info.
 */
using Newtonsoft.Json;

namespace NORDABEX.UMS.Maximo.Shared {
    public class MaximoGetLocationResult {
        [JsonProperty("member")]
        public Member[] Member { get; set; }

        [JsonProperty("href")]
        public string Href { get; set; }

        [JsonProperty("responseInfo")]

        public Responseinfo ResponseInfo { get; set; }
    }

    public class Responseinfo {
        [JsonProperty("href")]
        public string Href { get; set; }
    }

    public class Member {
        [JsonProperty("href")]
        public string Href { get; set; }
    }

}
