using System;

namespace fenvavik.ViewInterfaces
{
    /// <summary>
    /// A screen with the two navigation buttons of the iDesk program.
    /// </summary>
    public interface INavigable
    {
        event EventHandler ButtonRight1;
        event EventHandler ButtonRight2;
    }
}
