using System.Collections.Generic;
using System.Data;
using fenvavik.ProductModel;
using fenvavik.utils.Database;

namespace fenvavik.PRBDManager.Prizes
{
    /// <summary>
    /// Reads the price lists of the products from the Precios table (PRBDManager.sql).
    /// </summary>
    public class PrizeControl
    {
        private AccessDatabase database;

        public PrizeControl(AccessDatabase database)
        {
            this.database = database;
        }

        /// <summary>
        /// The price list of the product, from the least quantity up.
        /// </summary>
        public Price[] findPrizesByProductCode(string codigoProducto)
        {
            List<Price> prices = new List<Price>();
            DataTable table = database.Query("SELECT Cantidad, Precio FROM Precios WHERE CodigoProducto = @p0 ORDER BY Cantidad", codigoProducto);
            foreach (DataRow row in table.Rows)
                prices.Add(new Price(codigoProducto, System.Convert.ToInt32(row["Cantidad"]), System.Convert.ToDouble(row["Precio"])));
            return prices.ToArray();
        }
    }
}
