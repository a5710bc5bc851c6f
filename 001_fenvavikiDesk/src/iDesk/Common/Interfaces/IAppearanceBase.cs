namespace fenvavik.iDesk.Common.Interfaces
{
    /// <summary>
    /// A theme that a view controller applies through its Appearance property.
    /// </summary>
    public interface IAppearanceBase
    {
    }
}
