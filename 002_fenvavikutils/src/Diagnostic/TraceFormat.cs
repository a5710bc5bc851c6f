/*
 * Selects the trace output format; Text is value 0 and so the default.
 */
using System;

namespace fenvavik.utils.Diagnostic {

  [Serializable]
  public enum TraceFormat {

    Text,

    Excel
  }
}
