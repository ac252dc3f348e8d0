/*
 * Flattens log entries into one text block under the content JSON key. Each entry becomes one line
 * with its UTC date, its level in brackets and its message, in list order.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Newtonsoft.Json;

using LanreLix.Core;
using LanreLix.Core.Models;

namespace RideShare.Core {
  public class SendLogsJsonEntity {
    public SendLogsJsonEntity(List<LogEntry> logRegistry) {
      var content = new StringBuilder();
      logRegistry.ForEach(log => {
        // The date is converted to UTC first and then formatted with the current culture's default
        // format.
        var logLine = string.Format("{0} [{1}] {2}\n", log.Date.ToUniversalTime(), log.Level, log.Message);
        content.Append(logLine);
      });

      Content = content.ToString();
    }

    [JsonProperty("content")]
    public string Content { get; set; }
  }
}
