/*
 * Models a bridge record, the result of creating one, and relayed responses.
 */
using System;
using System.Text.Json.Serialization;
namespace Blog.Shared.Models
{
    /// <summary>
    /// Carries the secret beside the info, since BridgeInfo.Secret is omitted from JSON.
    /// </summary>
    public record BridgeCreateResult(BridgeInfo BridgeInfo, string Secret);
    public class BridgeInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime LastSessionTime { get; set; }
        [JsonIgnore]
        public string Secret { get; set; }
        public Guid LastSession { get; set; }
        [JsonIgnore]
        public string ConnectionId { get; set; }
    }

    /// <summary>
    /// Headers are a sequence of pairs, so repeated names survive; Error defaults to null.
    /// </summary>
    public record BridgeTransmissionResult(bool Succeed, string ContentType, int? StatusCode, DataFragment Body, System.Collections.Generic.IEnumerable<(string key,string value)> Headers, string Error = null);    
    /// <summary>
    /// Names Size bytes of Data starting at Offset.
    /// </summary>
    public record DataFragment(byte[] Data, int Offset, int Size);    
}
