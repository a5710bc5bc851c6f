using fenvavik.ProductModel.Products;

namespace fenvavik.iDesk
{
    /// <summary>
    /// The job is identified only by its ulong ID, with no CartEventArgs.
    /// </summary>
    public delegate void EditJobEventHandler(object sender, ulong jobID);
    //Upselling
    public delegate void UpsellingJobEventHandler (object sender, ulong jobID, Album album);
}
