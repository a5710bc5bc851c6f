// The iDesk program's part, played by a small host: the "more products" cart control in a Form, with a
// product database, the texts of a DiccionarioPlus, a theme and an order of several jobs.
using System;
using System.IO;
using System.Windows.Forms;
using fenvavik.iDesk;
using fenvavik.OrderModel;
using fenvavik.ProductModel;
using fenvavik.ProductModel.Products;
using fenvavik.utils.Database;
using fenvavik.utils.MultiLanguage;

public static class CartExample
{
    /// <summary>
    /// Folder of the running program; the schema script, texts.xml and the images folder are all
    /// read from beside the executable, while the database goes to the folder passed in.
    /// </summary>
    static readonly string Here = AppDomain.CurrentDomain.BaseDirectory;

    /// <summary>A product database in the folder: the schema shipped with the control, prices and an album.</summary>
    public static AccessDatabase CreateDatabase(string folder)
    {
        // The database file is created in the given folder, and the shipped schema script runs
        // first so that the Precios and Albumes inserts below have tables to fill.
        AccessDatabase database = new AccessDatabase(Path.Combine(folder, "products.db"));
        database.Execute(File.ReadAllText(Path.Combine(Here, "PRBDManager.sql")));
        // The twelve arguments fill @p0 to @p11 in order, three per row, which gives two rows for
        // ALB20 and two for MUG.
        database.Execute("INSERT INTO Precios VALUES (@p0, @p1, @p2), (@p3, @p4, @p5), (@p6, @p7, @p8), (@p9, @p10, @p11)",
            "ALB20", 1, 25.0, "ALB20", 3, 22.0, "MUG", 1, 8.0, "MUG", 5, 6.5);
        // The album code ALB20 here matches the code used by the Print catalogue entry and the
        // album job, so all three refer to the same product.
        database.Execute("INSERT INTO Albumes VALUES (@p0, @p1)", "ALB20", "album20.png");
        return database;
    }

    /// <summary>Prints of 24 photos (offered as album ALB20), an album, two mugs in error and a deleted poster.</summary>
    public static Order CreateOrder()
    {
        // Each Job sets only the fields its kind needs; the print job's FramesJobList has 24 empty
        // slots to match PrintsRequested = 24.
        Order order = new Order();
        order.JobList = new Job[]
        {
            new Job { JobID = 1, WorkType = "PRINT", LocalProductCode = "P10x15", LocalProductCodeDescription = "Prints 10x15", PrintsRequested = 24, JobPriceAmount = 4.80, FramesJobList = new string[24] },
            new Job { JobID = 2, WorkType = "ALBUM", LocalProductCode = "ALB20", LocalProductCodeDescription = "Album 20x20", ProjectTitle = "Holidays", JobQuantity = 1, JobPriceAmount = 25.00, PrintedSheets = 10 },
            new Job { JobID = 3, WorkType = "GIFT", LocalProductCode = "MUG", LocalProductCodeDescription = "Photo mug", JobQuantity = 2, JobPriceAmount = 16.00, StatusID = 2 },
            new Job { JobID = 4, WorkType = "COMPOSITION", LocalProductCode = "POSTER", LocalProductCodeDescription = "Poster", JobQuantity = 1, JobPriceAmount = 12.00, StatusID = 5 },
        };
        // Runs after JobList is filled, so whatever it derives from the jobs covers all four of
        // them.
        order.ActualizaOrderPriceAmount();
        return order;
    }

    /// <summary>The controller joined as the iDesk program joins it, showing the order.</summary>
    public static iDeskMoreProductsControllerNew CreateController(AccessDatabase database, Order order, iDeskMoreProductsAppearanceNew appearance)
    {
        DiccionarioPlus texts = new DiccionarioPlus();
        texts.Load(Path.Combine(Here, "texts.xml"));
        // The price format is a .NET composite format string, so a job price of 4.8 shows as "4.80
        // €" and 25 shows as "25.00 €".
        iDeskMoreProductsControllerNew controller = new iDeskMoreProductsControllerNew(Path.Combine(Here, "images"), texts, appearance, "{0:0.00} €", new iDeskMessageBoxControllerNew());
        // Localize is called straight after construction, before the database, the collections or
        // the order are given.
        controller.Localize();
        controller.Database = database;
        // No folder structures are passed, and each catalogue array holds one entry, whose code
        // matches a job in CreateOrder.
        controller.setColecciones(new FolderStruct[0],
            new Album[] { new Album { CodigoProducto = "ALB20" } },
            new Composition[] { new Composition { CodigoProducto = "POSTER" } },
            new Gift[] { new Gift { CodigoProducto = "MUG" } },
            new Print[] { new Print { CodigoProducto = "P10x15", AlbumCode = "ALB20", AlbumMinImagesUpsell = 20, AlbumMaxImagesUpsell = 40 } },
            false);
        controller.ReadOnly = false;
        // The order is assigned last, once the database, the collections and ReadOnly are in
        // place.
        controller.Order = order;
        return controller;
    }

    /// <summary>
    /// Windows Forms requires a single-threaded apartment on the UI thread, for example for the
    /// clipboard and drag and drop.
    /// </summary>
    [STAThread]
    static void Main()
    {
        // A new GUID in "N" form (32 hex digits, no hyphens) gives each run a fresh folder and a
        // new products.db; the folder is never removed here.
        string folder = Path.Combine(Path.GetTempPath(), "CartExample-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        iDeskMoreProductsAppearanceNew theme = new iDeskMoreProductsAppearanceNew();
        // The theme's button images are set before CreateController because the appearance object
        // is handed to the controller's constructor.
        theme.AppBtnStyle1Image_NextRight = Path.Combine(Here, "images", "next.png");
        theme.AppBtnStyle1Image_PreviousLeft = Path.Combine(Here, "images", "previous.png");
        iDeskMoreProductsControllerNew controller = CreateController(CreateDatabase(folder), CreateOrder(), theme);

        // Each event handler only writes a line to the console, so clicks can be followed without
        // the rest of the iDesk program.
        controller.ButtonRight1 += delegate { Console.WriteLine("Next"); };
        controller.ButtonRight2 += delegate { Console.WriteLine("Previous"); };
        controller.AddMoreClick += delegate { Console.WriteLine("Add products"); };
        controller.AddSavedClick += delegate { Console.WriteLine("Add saved jobs"); };
        controller.EmptyCartClick += delegate { Console.WriteLine("Empty cart"); };
        controller.FinishClick += delegate { Console.WriteLine("Finish order"); };
        controller.EditJobClick += (sender, jobID) => Console.WriteLine("Edit job {0}", jobID);
        // UpsellingClick passes the job ID and the Album offered for it; only the album's product
        // code is printed.
        controller.UpsellingClick += (sender, jobID, album) => Console.WriteLine("Upsell job {0} into album {1}", jobID, album.CodigoProducto);

        Form host = new Form { Text = "More products", ClientSize = new System.Drawing.Size(1024, 600) };
        // Dock Fill makes the control take the whole 1024x600 client area and follow the form when
        // it is resized.
        controller.Control.Dock = DockStyle.Fill;
        host.Controls.Add(controller.Control);
        // This call blocks until the host form is closed, and it is the last step of the program.
        Application.Run(host);
    }
}
