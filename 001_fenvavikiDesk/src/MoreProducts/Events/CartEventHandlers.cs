/*
 * Declares cart event delegate signatures that all pass the sender and a CartEventArgs rather than
 * a bare job ID.
 */
namespace fenvavik.iDesk.MoreProducts.Events
{
    public delegate void EditJobQuantityEventHandler(object sender, CartEventArgs args);
    public delegate void DeleteJobEventHandler(object sender, CartEventArgs args);
    public delegate void ChangeJobQuantityEventHandler(object sender, CartEventArgs args);
    /// <summary>
    /// Unlike UpsellingJobEventHandler, no album is passed separately.
    /// </summary>
    public delegate void UpsellingEventHandler(object sender, CartEventArgs args);
}
