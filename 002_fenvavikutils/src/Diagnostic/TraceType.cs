using System;

namespace fenvavik.utils.Diagnostic {

  /// <summary>
  /// Unlike TracerType, Exception is inserted at 1 and every later value shifts by one.
  /// </summary>
  [Serializable]
  public enum TraceType {

    Normal,

    Exception,

    Error,

    Warning,

    Initialization,

    Finalization,

    Special1,

    Special2,

    Special3
  }
}
