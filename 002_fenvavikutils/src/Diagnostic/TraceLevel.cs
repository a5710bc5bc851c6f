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

    Verbose,

    // Alias de los valores anteriores: trazas de rutina, de aviso y de error.
    IxLOG_CONTROL = Detail,

    IxLOG_ERROR = Warning,

    IxLOG_IMPORTANT = Error,

    High = Detail,

    Medium = Warning,

    Low = Error
  }
}
