-- Tables of the product database that PrizeControl and AlbumControl read.
CREATE TABLE IF NOT EXISTS Precios (
    CodigoProducto TEXT NOT NULL,
    Cantidad INTEGER NOT NULL,
    Precio REAL NOT NULL
);
CREATE TABLE IF NOT EXISTS Albumes (
    CodigoProducto TEXT PRIMARY KEY,
    PathMiniatura TEXT
);
