namespace fenvavik.ProductModel
{
    /// <summary>
    /// One step of a product's price list: the unit price from a quantity on.
    /// </summary>
    public class Price
    {
        private string codigoProducto;
        private int cantidad;
        private double precio;

        public Price(string codigoProducto, int cantidad, double precio)
        {
            this.codigoProducto = codigoProducto;
            this.cantidad = cantidad;
            this.precio = precio;
        }

        public string CodigoProducto { get { return codigoProducto; } }

        /// <summary>
        /// The least quantity this unit price applies to.
        /// </summary>
        public int Cantidad { get { return cantidad; } }

        public double Precio { get { return precio; } }
    }
}
