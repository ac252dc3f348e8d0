/*
 * Buffers log entries in memory and batches them into one list stored under the CurrentAppLog key
 * in Akavache's local-machine cache. Dispatch keeps only LogEntry models and starts a flush once
 * the buffer passes 20 entries while no flush is running. A flush appends the buffer to the stored
 * list and clears the buffer only after the save succeeds. The static helpers use the most
 * recently constructed instance to flush, fetch, trim or invalidate the stored log.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Threading.Tasks;

using Akavache;

using LanreLix.Core;
using LanreLix.Core.Models;

namespace RideShare.Core {
  /// <summary>
  /// Custom LanreLix dispatcher to save log registry to disk.
  /// </summary>
  public class SaveLogDispatcher : IDispatcher {
    private List<LogEntry> Memory = new List<LogEntry>();
    /// <summary>
    /// Every constructor call overwrites this, so the static helpers use the last instance built.
    /// ClearOldLogRegistry needs one to exist.
    /// </summary>
    private static SaveLogDispatcher Instance;

    private bool IsWriting;

    public SaveLogDispatcher() {
      Instance = this;
      LanreLixSDK.Logger.InternalLog("SaveLogDispatcher started");
    }

    public void Dispatch<T>(T model) {
      if (typeof(T) == typeof(LogEntry)) {
        lock (Memory) Memory.Add(model as LogEntry);
        // With the threshold at 20, the 21st buffered entry triggers a flush.
        if (Memory.Count > 20 && !IsWriting)
          Flush();
      }
    }

    private void Flush() {
      IsWriting = true;

      lock (Memory) {
        // A missing key or a failed read goes to the error branch, which saves just the buffer, so
        // the first flush starts the stored list.
        BlobCache.LocalMachine.GetObjectAsync<List<LogEntry>>("CurrentAppLog").Subscribe(
          x => {
            lock (Memory) {
              x.AddRange(Memory);
              // The buffer is cleared only after a successful save, so entries from a failed save
              // wait for the next flush.
              if (Save(x)) Memory.Clear();
            }
            IsWriting = false;
          },
          ex => {
            lock (Memory) if (Save(Memory)) Memory.Clear();
            IsWriting = false;
          });
      }
    }

    private bool Save(List<LogEntry> logRegistry) {
      try {
        BlobCache.LocalMachine.InsertObject("CurrentAppLog", logRegistry);
        LanreLixSDK.Logger.Debug("Log Registry saved to disk");
        return true;
      } catch (Exception) {
        return false;
      }
    }

    public static void ResetLogRegistry() {
      try {
        BlobCache.LocalMachine.InvalidateObject<List<LogEntry>>("CurrentAppLog");
      } catch (Exception ex) {
        LanreLixSDK.Logger.Error("Error reseting log registry: {0}", ex, ex.Message);
      }
    }

    /// <summary>
    /// Clears the old log registry old logs in the log registry.
    /// </summary>
    public static void ClearOldLogRegistry() {
      FetchLogs(logs => {
        // Drops entries dated more than one day before the local current time, then writes the
        // trimmed list back.
        logs.RemoveAll(l => l.Date < DateTime.Now.Subtract(TimeSpan.FromDays(1)));
        Instance.Save(logs);
      });
    }

    /// <summary>
    /// Fetchs the logs saved to date and send it to the callback.
    /// </summary>
    /// <param name="success">Success callback</param>
    public static void FetchLogs(Action<List<LogEntry>> success) {
      if (Instance != null) Instance.Flush();
      // Starts a flush when an instance exists, then reads the stored list. A failed read hands
      // the callback an empty list instead of an error.
      BlobCache.LocalMachine.GetObjectAsync<List<LogEntry>>("CurrentAppLog").Subscribe(
        x => { success(x); },
        ex => { success(new List<LogEntry>()); });
    }
  }
}
