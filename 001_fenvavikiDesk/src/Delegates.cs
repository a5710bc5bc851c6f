using fenvavik.ProductModel.Products;

namespace fenvavik.iDesk
{
    /// <summary>
    /// The job is identified only by its ulong ID, with no CartEventArgs. The view raises this with
    /// its own sender; the controller re-raises it with itself as sender and the same job ID.
    /// </summary>
    public delegate void EditJobEventHandler(object sender, ulong jobID);
    //Upselling
    public delegate void UpsellingJobEventHandler (object sender, ulong jobID, Album album);
}
