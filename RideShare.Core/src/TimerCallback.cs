using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace RideShare.Core {
  /// <summary>
  /// Represents a timer callback method.
  /// </summary>
  public delegate void TimerCallback(Object state);
}
