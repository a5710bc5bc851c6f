using System.Data;
using fenvavik.ProductModel.Products;
using fenvavik.utils.Database;

namespace fenvavik.PRBDManager.Albums
{
    /// <summary>
    /// Reads the albums of the catalogue from the Albumes table (PRBDManager.sql).
    /// </summary>
    public class AlbumControl
    {
        private AccessDatabase database;

        public AlbumControl(AccessDatabase database)
        {
            this.database = database;
        }

        /// <summary>
        /// The album with the product code, or null when there is none.
        /// </summary>
        public Album findAlbumByProductCode(string codigoProducto)
        {
            DataTable table = database.Query("SELECT CodigoProducto, PathMiniatura FROM Albumes WHERE CodigoProducto = @p0", codigoProducto);
            if (table.Rows.Count == 0)
                return null;
            Album album = new Album();
            album.CodigoProducto = (string)table.Rows[0]["CodigoProducto"];
            album.PathMiniatura = table.Rows[0]["PathMiniatura"] as string ?? "";
            return album;
        }
    }
}
