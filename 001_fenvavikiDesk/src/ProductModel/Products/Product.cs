namespace fenvavik.ProductModel.Products
{
    /// <summary>
    /// A product of the catalogue: its code and the path of its thumbnail.
    /// </summary>
    public class Product
    {
        private string codigoProducto = "";
        private string pathMiniatura = "";

        public string CodigoProducto
        {
            get { return codigoProducto; }
            set { codigoProducto = value; }
        }

        public string PathMiniatura
        {
            get { return pathMiniatura; }
            set { pathMiniatura = value; }
        }
    }

    public class Album : Product
    {
    }

    public class Composition : Product
    {
    }

    public class Gift : Product
    {
    }

    /// <summary>
    /// A print product; a print job whose frame count lies within the album limits can be offered
    /// as the album of AlbumCode.
    /// </summary>
    public class Print : Product
    {
        private string albumCode = "";
        private int albumMinImagesUpsell;
        private int albumMaxImagesUpsell;

        public string AlbumCode
        {
            get { return albumCode; }
            set { albumCode = value; }
        }

        public int AlbumMinImagesUpsell
        {
            get { return albumMinImagesUpsell; }
            set { albumMinImagesUpsell = value; }
        }

        public int AlbumMaxImagesUpsell
        {
            get { return albumMaxImagesUpsell; }
            set { albumMaxImagesUpsell = value; }
        }
    }
}
