namespace fenvavik.ProductModel
{
    /// <summary>
    /// A folder of the product catalogue, handed to the cart with the product collections.
    /// </summary>
    public class FolderStruct
    {
    }
}
