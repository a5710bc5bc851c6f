using System;

namespace fenvavik.utils.Diagnostic {

  /// <summary>
  /// Serializable, so renaming or reordering members changes stored values.
  /// </summary>
  [Serializable]
  public enum TraceLevel {

    None,

    Exception,

    Error,

    Warning,

    Detail,

    SuperDetail,

    Verbose
  }
}
