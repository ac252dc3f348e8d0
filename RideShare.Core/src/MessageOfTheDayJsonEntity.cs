using System;
using Newtonsoft.Json;

namespace RideShare.Core {
  /// <summary>
  /// Message of the day json entity.
  /// </summary>
  public class MessageOfTheDayJsonEntity {
    /// <summary>
    /// Parameterless constructor kept for JSON deserialization. The "type" value must map to an
    /// MOTDType member, and Content is read differently for each type.
    /// </summary>
    public MessageOfTheDayJsonEntity() {}

    /// <summary>
    /// The message identifier.
    /// </summary>
    [JsonProperty("id")]
    public int MessageId { get; set; }

    /// <summary>
    /// The type of the message.
    /// </summary>
    [JsonProperty("type")]
    public MOTDType Type { get; set; }

    /// <summary>
    /// The message title.
    /// </summary>
    [JsonProperty("title")]
    public string Title { get; set; }

    /// <summary>
    /// The message content. Depends on the type.
    /// </summary>
    [JsonProperty("content")]
    public string Content { get; set; }
  }
}
