/*
 * Classifies trace entries. The Ix-prefixed names, Init and End are aliases that share values with
 * earlier members, so they compare equal, and Enum name lookups may return either name.
 */
using System;

namespace fenvavik.utils.Diagnostic {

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

    Special3,

    // Alias de los valores anteriores.
    IxTRACE_LOG = Normal,

    IxTRACE_ERROR = Error,

    IxTRACE_WARNING = Warning,

    IxTRACE_INITIALIZE = Initialization,

    IxTRACE_END = Finalization,

    Init = Initialization,

    End = Finalization
  }
}
