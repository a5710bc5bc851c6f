/*
 * Shows one cart job as a row with an icon, description, quantity editor, unit and total price,
 * and buttons to edit, delete or upsell. The constructor stores the job and its context, hides
 * jobs with status 5, marks status 2 in red and loads the product's price steps. Initialize must
 * then be called to fill the labels, choose the layout by work type and load the icon. Editing the
 * quantity of a non-print job reprices it through UpdatePrice and raises JobQuantityChanges, and
 * each button raises its own event with a CartEventArgs for the job. UpdatePrice and the delete
 * handler write to the job object the row was given.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using fenvavik.utils;
using fenvavik.utils.Database;
using fenvavik.ProductModel;
using fenvavik.ProductModel.Products;
using fenvavik.PRBDManager;
using fenvavik.OrderModel;
using IO = System.IO;
using fenvavik.iDesk.MoreProducts.Controls;
using fenvavik.iDesk.MoreProducts.Events;
using fenvavik.CommonControls;
using Utils = fenvavik.utils;

namespace fenvavik.iDesk.MoreProducts.Controls
{
    public partial class CartItem : UserControl
    {
        private fenvavik.CommonControls.iDeskInfraButtonStyle3 btnEditJob;
        private fenvavik.CommonControls.iDeskInfraButtonStyle3 btnDeleteJob;
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox pbImage;
        private Infragistics.Win.Misc.UltraLabel lbDescription;
        private Infragistics.Win.Misc.UltraLabel lbTotalPrice;
        private Infragistics.Win.Misc.UltraLabel lbItemPrice;
        private PRBDManager.Prizes.PrizeControl ctrlPrices;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numJobQuantity;
        private fenvavik.ProductModel.Products.Product product;
        /// <summary>
        /// Format string used for both the unit and the total price labels.
        /// </summary>
        private string currencyFormat;
        private fenvavik.CommonControls.iDeskInfraButtonStyle3 btnJobError;
        private Infragistics.Win.Misc.UltraLabel lbJobTitle;
        private Infragistics.Win.Misc.UltraLabel lbNumOfPages;
        private fenvavik.CommonControls.iDeskInfraButtonStyle3 btnUpselling;
        /// <summary>
        /// Folder that the relative icon paths from GetImageName are combined with.
        /// </summary>
        private string imagesBasePath;
        /// <summary>
        /// Product image file that LoadImage tries before any work-type icon.
        /// </summary>
        private string productimagepath;
        #region Locale
        private iDeskMoreProductsLocalizationNew locale;
        #endregion

        /// <summary>
        /// Shows the confirmation asked before a job is deleted.
        /// </summary>
        private iDeskMessageBoxControllerNew oMessageBoxControl;

        /// <summary>
        /// Tries the product's own image file first, whatever path is, and returns it if it loads;
        /// otherwise it loads path under imagesBasePath. Load errors are swallowed, so a missing or
        /// unreadable file just gives null.
        /// </summary>
        private Bitmap LoadImage(string path)
        {
            if (IO.File.Exists(productimagepath))
            {
                try
                {
                    Bitmap oBitmap = new Bitmap(productimagepath);
                    if(oBitmap != null)
                        return oBitmap;
                }
                catch { }
            }
            string imagePath = path;
            if (imagesBasePath != null && path!=null)
            {
                imagePath = IO.Path.Combine(imagesBasePath, path);
                if (System.IO.File.Exists(imagePath))
                {
                    try
                    {
                        return new Bitmap(imagePath);
                    }
                    catch { }
                }
            }
            return null;
        }


        /// <summary>
        /// The job this row shows, as passed to the constructor.
        /// </summary>
        public Job Job
        {
            get { return job; }
        }

        /// <summary>
        /// Only Initialize reads this, to hide the edit button on album rows, so it must be set
        /// before Initialize to take effect.
        /// </summary>
        private bool readOnly = false;
        public bool ReadOnly
        {
            get
            {
                return readOnly;
            }
            set
            {
                readOnly = value;
            }
        }


        /// <summary>
        /// Leaves job and the other context null, so Initialize does nothing for such a row.
        /// </summary>
        public CartItem()
        {
            InitializeComponent();
        }

        private AccessDatabase database = null;
        /// <summary>
        /// Price steps for the product, read once in the constructor. They stay null when no
        /// product was given, and UpdatePrice then keeps the job's current unit price.
        /// </summary>
        private Price[] prices = null;
        private Order order = null;
        private Job job = null;

        public CartItem(AccessDatabase database, Product product, Order order, Job job, bool readOnly, string productimagepath, string imagesBasePath, string currencyFormat, iDeskMoreProductsLocalizationNew locale , iDeskMessageBoxControllerNew oMessageBoxControl)
        {
            InitializeComponent();
            #region Locale Initialize
            this.database = database;
            this.product = product;
            this.productimagepath = productimagepath;
            this.locale = locale;
            this.oMessageBoxControl = oMessageBoxControl;
            #endregion

            this.order = order;
            this.job = job;
            this.currencyFormat = currencyFormat;
            this.imagesBasePath = imagesBasePath;
            this.readOnly = readOnly;
            // Status 5 is what the delete handler sets, so a row built for a deleted job starts
            // hidden.
            this.Visible = (job.StatusID!=5);

            ctrlPrices = new PRBDManager.Prizes.PrizeControl(database);
            if (product!=null)
            {
                prices = ctrlPrices.findPrizesByProductCode(product.CodigoProducto);
            }
            // Status 2 shows the error button and turns the text red; every other status hides the
            // button.
            if (job.StatusID == 2)
            {
                this.btnJobError.Visible = true;
                this.lbDescription.Appearance.ForeColor = Color.Red;
                this.lbJobTitle.Appearance.ForeColor = Color.Red;
                this.lbNumOfPages.Appearance.ForeColor = Color.Red;
            }
            else
            {
                this.btnJobError.Visible = false;
            }
        }

        /// <summary>
        /// Looks up the album named by a Print product's AlbumCode. Returns null for non-print
        /// products, a null or empty code, no match, or any exception in the lookup. It is called
        /// both to test availability and to build the upselling event, so the album is read anew
        /// each time.
        /// </summary>
        private Album GetUpsellingAlbum()
        {
            Album album = null;
            try
            {
                if (product is Print)
                {
                    Print print = product as Print;
                    if (print.AlbumCode != null && print.AlbumCode != string.Empty)
                    {
                        PRBDManager.Albums.AlbumControl ctrlAlbums = new PRBDManager.Albums.AlbumControl(database);
                        if (ctrlAlbums != null)
                        {
                            album = ctrlAlbums.findAlbumByProductCode(print.AlbumCode);
                        }
                    }
                }
            }
            catch { }

            return album;
        }

        /// <summary>
        /// True only for a Print product whose job frame count lies within its inclusive upsell
        /// range and whose album exists. With a range of 20 to 60, a 20-frame job qualifies and a
        /// 61-frame job does not.
        /// </summary>
        private bool GetIsUpsellingAvailable()
        {
            Print print = product as Print;
            if (print == null)
                return false;
            if (job == null)
                return false;
            if (job.FramesJobList == null)
                return false;
            int jobImages = job.FramesJobList.Length;
            if (jobImages >= print.AlbumMinImagesUpsell && jobImages <= print.AlbumMaxImagesUpsell)
            {
                Album album = GetUpsellingAlbum();
                return (album != null);
            }
            return false;
        }

        /// <summary>
        /// Fills the row from the job and sets its layout. It can be called again, because the
        /// previous icon is disposed. Without a job it does nothing.
        /// </summary>
        public void Initialize()
        {
            if (job == null)
                return;
            int jobQty;
            double itemPrice;

            //Logica para obtener la cantidad del trabajo, si en el carrito o en el producto
            if (job.WorkType == "PRINT")
            {
                // Prints are counted in PrintsRequested and other work types in JobQuantity. The
                // unit price is the total divided by that count and rounded to cents, so 7.00 over
                // 3 gives 2.33.
                jobQty = job.PrintsRequested;
                itemPrice = System.Math.Round(job.JobPriceAmount / job.PrintsRequested, 2);
            }
            else
            {
                jobQty = job.JobQuantity;
                itemPrice = System.Math.Round(job.JobPriceAmount / job.JobQuantity, 2);
            }

            // The old image is disposed only after the new one is in place, so the picture box
            // never holds a disposed bitmap.
            Image oldImage = pbImage.Image as Image;
            pbImage.Image = LoadImage(GetImageName());
            if (oldImage != null)
                oldImage.Dispose();
            lbDescription.Text = job.LocalProductCodeDescription;
            lbJobTitle.Text = job.ProjectTitle;
            // Pages are twice the printed sheets, so 12 sheets show as 24.
            lbNumOfPages.Text = string.Format(locale.LocaleNumberOfPages, job.PrintedSheets * 2);

            // A quantity outside the editor's range is not shown, and the editor keeps its earlier
            // value. A new value raises ValueChanged, where UpdatePrice finds it equal to the
            // job's quantity and keeps the price.
            if (jobQty >= (int)numJobQuantity.MinValue && jobQty <= (int)numJobQuantity.MaxValue)
            {
                numJobQuantity.Value = jobQty;
            }
            lbItemPrice.Text = string.Format(currencyFormat, itemPrice);
            lbTotalPrice.Text = string.Format(currencyFormat, job.JobPriceAmount);
            // Print rows hide the title, pages and edit button, and lock the quantity. Height 82
            // shows the upselling button on a second line, while 50 cuts the row to its first
            // line.
            if (job.WorkType == "PRINT")
            {
                this.lbNumOfPages.Visible = false;
                this.lbJobTitle.Visible = false;
                this.btnEditJob.Visible = false;
                this.numJobQuantity.ReadOnly = true;
                this.numJobQuantity.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Never;
                if (GetIsUpsellingAvailable())
                {
                    this.btnUpselling.Visible = true;
                    this.Size = new Size(this.Size.Width, 82);
                }
                else
                {
                    this.btnUpselling.Visible = false;
                    this.Size = new Size(this.Size.Width, 50);
                }
            }
            else
            {
                if (job.WorkType == "ALBUM")
                {
                    this.Size = new Size(this.Size.Width,50);
                    this.lbNumOfPages.Visible = true;
                    this.lbJobTitle.Visible = true;
                    // Album rows are the only ones with an edit button, and only when the row is
                    // not read-only.
                    this.btnEditJob.Visible = !readOnly;
                    this.btnUpselling.Visible = false;
                    this.numJobQuantity.ReadOnly = false;
                    this.numJobQuantity.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.WhenFocused;
                }
                else
                {
                    this.Size = new Size(this.Size.Width, 50);
                    this.lbNumOfPages.Visible = false;
                    this.lbJobTitle.Visible = false;
                    this.btnEditJob.Visible = false;
                    this.btnUpselling.Visible = false;
                    this.numJobQuantity.ReadOnly = false;
                    this.numJobQuantity.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.WhenFocused;
                }
            }
        }

        /// <summary>
        /// Sets the job's quantity to the editor's value and its price from the product's price
        /// list: the unit price of the last step whose quantity is reached, or the job's own unit
        /// price when no step applies. The row's unit and total labels follow. An unchanged
        /// quantity, as when Initialize fills the editor, leaves the job as it is.
        /// </summary>
        private void UpdatePrice()
        {
            int quantity = Convert.ToInt32(numJobQuantity.Value);
            if (quantity == job.JobQuantity)
                return;
            // Fallback unit price before any step applies, taken from the job's current values
            // before they are overwritten below.
            double unitPrice = job.JobPriceAmount / job.JobQuantity;
            if (prices != null)
            {
                // Entries are checked in array order and the last one reached wins. With steps (1,
                // 2.00), (10, 1.50), (50, 1.00) and quantity 20, the unit price is 1.50 and the
                // total is 30.00.
                foreach (Price price in prices)
                {
                    if (quantity >= price.Cantidad)
                        unitPrice = price.Precio;
                }
            }
            job.JobQuantity = quantity;
            job.JobPriceAmount = Math.Round(unitPrice * quantity, 2);
            lbItemPrice.Text = string.Format(currencyFormat, Math.Round(unitPrice, 2));
            lbTotalPrice.Text = string.Format(currencyFormat, job.JobPriceAmount);
        }

        /// <summary>
        /// Gives the relative icon path under imagesBasePath for each work type. Other types get no
        /// icon name of their own, leaving only the product image.
        /// </summary>
        private string GetImageName()
        {
            switch (job.WorkType)
            {
                case "PRINT":
                    return IO.Path.Combine("common", "print.png");
                case "ALBUM":
                    return IO.Path.Combine("common", "album.png");
                case "COMPOSITION":
                    return IO.Path.Combine("common", "Composicion.png");
                case "GIFT":
                    return IO.Path.Combine("common", "gift.png");
                default:
                    return "";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The row's image is its own, loaded from a file in Initialize.
            if (disposing && pbImage.Image is Image)
                ((Image)pbImage.Image).Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Builds the child controls, their appearances and the event wiring. The row's full height
        /// is 82.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CartItem));
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            this.pbImage = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.lbDescription = new Infragistics.Win.Misc.UltraLabel();
            this.lbTotalPrice = new Infragistics.Win.Misc.UltraLabel();
            this.numJobQuantity = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.btnEditJob = new fenvavik.CommonControls.iDeskInfraButtonStyle3(this.components);
            this.btnDeleteJob = new fenvavik.CommonControls.iDeskInfraButtonStyle3(this.components);
            this.lbItemPrice = new Infragistics.Win.Misc.UltraLabel();
            this.btnJobError = new fenvavik.CommonControls.iDeskInfraButtonStyle3(this.components);
            this.lbJobTitle = new Infragistics.Win.Misc.UltraLabel();
            this.lbNumOfPages = new Infragistics.Win.Misc.UltraLabel();
            this.btnUpselling = new fenvavik.CommonControls.iDeskInfraButtonStyle3(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numJobQuantity)).BeginInit();
            this.SuspendLayout();
            // 
            // pbImage
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.pbImage.Appearance = appearance1;
            this.pbImage.BackColor = System.Drawing.Color.Transparent;
            this.pbImage.BorderShadowColor = System.Drawing.Color.Empty;
            this.pbImage.Image = ((object)(resources.GetObject("pbImage.Image")));
            this.pbImage.Location = new System.Drawing.Point(2, 2);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(64, 46);
            this.pbImage.TabIndex = 0;
            this.pbImage.DoubleClick += new System.EventHandler(this.OnCartItem_DoubleClick);
            // 
            // lbDescription
            // 
            this.lbDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.FontData.Name = "Arial";
            appearance3.FontData.SizeInPoints = 8F;
            appearance3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
            appearance3.TextHAlign = Infragistics.Win.HAlign.Left;
            appearance3.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lbDescription.Appearance = appearance3;
            this.lbDescription.Location = new System.Drawing.Point(72, 7);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(248, 24);
            this.lbDescription.TabIndex = 1;
            this.lbDescription.Text = "Descripción producto";
            this.lbDescription.WrapText = false;
            this.lbDescription.Click += new System.EventHandler(this.OnCartItem_DoubleClick);
            // 
            // lbTotalPrice
            // 
            this.lbTotalPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.FontData.Name = "Arial";
            appearance4.FontData.SizeInPoints = 8F;
            appearance4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
            appearance4.TextHAlign = Infragistics.Win.HAlign.Right;
            appearance4.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lbTotalPrice.Appearance = appearance4;
            this.lbTotalPrice.Location = new System.Drawing.Point(512, 13);
            this.lbTotalPrice.Name = "lbTotalPrice";
            this.lbTotalPrice.Size = new System.Drawing.Size(72, 24);
            this.lbTotalPrice.TabIndex = 1;
            this.lbTotalPrice.Text = "1000000.00 €";
            // 
            // numJobQuantity
            // 
            this.numJobQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
            appearance5.FontData.Name = "Arial";
            appearance5.FontData.SizeInPoints = 8F;
            appearance5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
            this.numJobQuantity.Appearance = appearance5;
            this.numJobQuantity.AutoSize = false;
            this.numJobQuantity.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007Button;
            this.numJobQuantity.FlatMode = true;
            this.numJobQuantity.Location = new System.Drawing.Point(328, 13);
            this.numJobQuantity.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.numJobQuantity.MaskInput = "nnnnnn";
            this.numJobQuantity.MinValue = 1;
            this.numJobQuantity.Name = "numJobQuantity";
            this.numJobQuantity.NullText = "0";
            this.numJobQuantity.PromptChar = ' ';
            this.numJobQuantity.Size = new System.Drawing.Size(56, 24);
            this.numJobQuantity.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.WhenFocused;
            this.numJobQuantity.TabIndex = 46;
            this.numJobQuantity.Value = 1;
            this.numJobQuantity.ValueChanged += new System.EventHandler(this.numJobQuantity_ValueChanged);
            // 
            // btnEditJob
            // 
            this.btnEditJob.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
            appearance6.Image = ((object)(resources.GetObject("appearance5.Image")));
            appearance6.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance6.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance6.TextHAlign = Infragistics.Win.HAlign.Left;
            appearance6.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnEditJob.Appearance = appearance6;
            this.btnEditJob.BackColor = System.Drawing.Color.Transparent;
            this.btnEditJob.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnEditJob.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            appearance7.Image = ((object)(resources.GetObject("appearance6.Image")));
            appearance7.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance7.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance7.TextHAlign = Infragistics.Win.HAlign.Left;
            appearance7.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnEditJob.HotTrackAppearance = appearance7;
            this.btnEditJob.HotTracking = true;
            this.btnEditJob.ImageSize = new System.Drawing.Size(34, 31);
            this.btnEditJob.Location = new System.Drawing.Point(599, 10);
            this.btnEditJob.Name = "btnEditJob";
            appearance8.Image = ((object)(resources.GetObject("appearance7.Image")));
            this.btnEditJob.PressedAppearance = appearance8;
            this.btnEditJob.ShapeImage = ((System.Drawing.Image)(resources.GetObject("btnEditJob.ShapeImage")));
            this.btnEditJob.ShowFocusRect = false;
            this.btnEditJob.ShowOutline = false;
            this.btnEditJob.Size = new System.Drawing.Size(34, 31);
            this.btnEditJob.SupportThemes = false;
            this.btnEditJob.TabIndex = 48;
            this.btnEditJob.Click += new System.EventHandler(this.btnEditJob_Click);
            // 
            // btnDeleteJob
            // 
            this.btnDeleteJob.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
            appearance9.Image = ((object)(resources.GetObject("appearance8.Image")));
            appearance9.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance9.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance9.TextHAlign = Infragistics.Win.HAlign.Left;
            appearance9.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnDeleteJob.Appearance = appearance9;
            this.btnDeleteJob.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteJob.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnDeleteJob.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            appearance10.Image = ((object)(resources.GetObject("appearance9.Image")));
            appearance10.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance10.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance10.TextHAlign = Infragistics.Win.HAlign.Left;
            appearance10.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnDeleteJob.HotTrackAppearance = appearance10;
            this.btnDeleteJob.HotTracking = true;
            this.btnDeleteJob.ImageSize = new System.Drawing.Size(34, 31);
            this.btnDeleteJob.Location = new System.Drawing.Point(639, 10);
            this.btnDeleteJob.Name = "btnDeleteJob";
            appearance11.Image = ((object)(resources.GetObject("appearance10.Image")));
            this.btnDeleteJob.PressedAppearance = appearance11;
            this.btnDeleteJob.ShapeImage = ((System.Drawing.Image)(resources.GetObject("btnDeleteJob.ShapeImage")));
            this.btnDeleteJob.ShowFocusRect = false;
            this.btnDeleteJob.ShowOutline = false;
            this.btnDeleteJob.Size = new System.Drawing.Size(34, 31);
            this.btnDeleteJob.SupportThemes = false;
            this.btnDeleteJob.TabIndex = 48;
            this.btnDeleteJob.Click += new System.EventHandler(this.btnDeleteJob_Click);
            // 
            // lbItemPrice
            // 
            this.lbItemPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance12.BackColor = System.Drawing.Color.Transparent;
            appearance12.FontData.Name = "Arial";
            appearance12.FontData.SizeInPoints = 8F;
            appearance12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
            appearance12.TextHAlign = Infragistics.Win.HAlign.Right;
            appearance12.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lbItemPrice.Appearance = appearance12;
            this.lbItemPrice.Location = new System.Drawing.Point(416, 13);
            this.lbItemPrice.Name = "lbItemPrice";
            this.lbItemPrice.Size = new System.Drawing.Size(72, 24);
            this.lbItemPrice.TabIndex = 1;
            this.lbItemPrice.Text = "1000000.00 €";
            // 
            // btnJobError
            // 
            appearance13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
            appearance13.Image = ((object)(resources.GetObject("appearance12.Image")));
            appearance13.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance13.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance13.TextHAlign = Infragistics.Win.HAlign.Left;
            appearance13.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnJobError.Appearance = appearance13;
            this.btnJobError.BackColor = System.Drawing.Color.Transparent;
            this.btnJobError.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnJobError.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance14.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance13.ImageBackground")));
            this.btnJobError.HotTrackAppearance = appearance14;
            this.btnJobError.HotTracking = true;
            this.btnJobError.ImageSize = new System.Drawing.Size(45, 45);
            this.btnJobError.Location = new System.Drawing.Point(16, 3);
            this.btnJobError.Name = "btnJobError";
            appearance15.Image = ((object)(resources.GetObject("appearance14.Image")));
            this.btnJobError.PressedAppearance = appearance15;
            this.btnJobError.ShapeImage = ((System.Drawing.Image)(resources.GetObject("btnJobError.ShapeImage")));
            this.btnJobError.ShowFocusRect = false;
            this.btnJobError.ShowOutline = false;
            this.btnJobError.Size = new System.Drawing.Size(45, 45);
            this.btnJobError.SupportThemes = false;
            this.btnJobError.TabIndex = 50;
            this.btnJobError.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJobError_MouseUp);
            // 
            // lbJobTitle
            // 
            this.lbJobTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.FontData.Name = "Arial";
            appearance16.FontData.SizeInPoints = 7F;
            appearance16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
            appearance16.TextHAlign = Infragistics.Win.HAlign.Left;
            appearance16.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lbJobTitle.Appearance = appearance16;
            this.lbJobTitle.Location = new System.Drawing.Point(160, 33);
            this.lbJobTitle.Name = "lbJobTitle";
            this.lbJobTitle.Size = new System.Drawing.Size(160, 16);
            this.lbJobTitle.TabIndex = 51;
            this.lbJobTitle.Text = "nombre trabajo";
            this.lbJobTitle.WrapText = false;
            this.lbJobTitle.DoubleClick += new System.EventHandler(this.OnCartItem_DoubleClick);
            // 
            // lbNumOfPages
            // 
            appearance17.FontData.Name = "Arial";
            appearance17.FontData.SizeInPoints = 7F;
            appearance17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
            appearance17.TextHAlign = Infragistics.Win.HAlign.Left;
            appearance17.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lbNumOfPages.Appearance = appearance17;
            this.lbNumOfPages.Location = new System.Drawing.Point(72, 33);
            this.lbNumOfPages.Name = "lbNumOfPages";
            this.lbNumOfPages.Size = new System.Drawing.Size(80, 16);
            this.lbNumOfPages.TabIndex = 52;
            // 
            // btnUpselling
            // 
            this.btnUpselling.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance18.Image = ((object)(resources.GetObject("appearance17.Image")));
            this.btnUpselling.Appearance = appearance18;
            this.btnUpselling.BackColor = System.Drawing.Color.Transparent;
            this.btnUpselling.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.btnUpselling.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance19.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance18.ImageBackground")));
            this.btnUpselling.HotTrackAppearance = appearance19;
            this.btnUpselling.HotTracking = true;
            this.btnUpselling.ImageSize = new System.Drawing.Size(74, 31);
            this.btnUpselling.Location = new System.Drawing.Point(599, 47);
            this.btnUpselling.Name = "btnUpselling";
            appearance20.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance19.ImageBackground")));
            this.btnUpselling.PressedAppearance = appearance20;
            this.btnUpselling.ShowFocusRect = false;
            this.btnUpselling.ShowOutline = false;
            this.btnUpselling.Size = new System.Drawing.Size(74, 31);
            this.btnUpselling.SupportThemes = false;
            this.btnUpselling.TabIndex = 48;
            this.btnUpselling.Click += new System.EventHandler(this.btnUpselling_Click);
            // 
            // CartItem
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnJobError);
            this.Controls.Add(this.btnEditJob);
            this.Controls.Add(this.numJobQuantity);
            this.Controls.Add(this.lbDescription);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.lbTotalPrice);
            this.Controls.Add(this.btnDeleteJob);
            this.Controls.Add(this.lbItemPrice);
            this.Controls.Add(this.lbJobTitle);
            this.Controls.Add(this.lbNumOfPages);
            this.Controls.Add(this.btnUpselling);
            this.Name = "CartItem";
            this.Size = new System.Drawing.Size(680, 82);
            this.Click += new System.EventHandler(this.OnCartItem_DoubleClick);
            ((System.ComponentModel.ISupportInitialize)(this.numJobQuantity)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Print quantities are read-only and are not repriced here. Listeners are notified after
        /// UpdatePrice, so they see the new quantity and total. They are also notified when the
        /// value matched the job's quantity, as when Initialize loads it.
        /// </summary>
        private void numJobQuantity_ValueChanged(object sender, EventArgs e)
        {
            if (job.WorkType != "PRINT")
            {
                UpdatePrice();

                if (this.JobQuantityChanges != null)
                {
                    JobQuantityChanges(this, new CartEventArgs(job));
                }
            }
        }

        /// <summary>
        /// Each event carries a CartEventArgs for this row's job and is skipped when no handler is
        /// attached.
        /// </summary>
        public event ChangeJobQuantityEventHandler JobQuantityChanges;
        public event DeleteJobEventHandler DeleteJobClick;
        public event UpsellingEventHandler UpsellingClick;
        public event EditJobQuantityEventHandler EditJobClick;

        /// <summary>
        /// Sends the job with a freshly looked-up album, which is null if the lookup now fails.
        /// </summary>
        private void btnUpselling_Click(object sender, EventArgs e)
        {
            if (UpsellingClick != null)
            {
                UpsellingClick(this, new CartEventArgs(job, GetUpsellingAlbum()));
            }
        }

        /// <summary>
        /// Listeners get the job; the row itself changes nothing.
        /// </summary>
        private void btnEditJob_Click(object sender, EventArgs e)
        {
            if (this.EditJobClick != null)
            {
                this.EditJobClick(this, new CartEventArgs(job));
            }
        }



        /// <summary>
        /// Only on OK does the job get status 5 and listeners hear of it. This handler does not
        /// hide the row itself.
        /// </summary>
        private void btnDeleteJob_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == this.oMessageBoxControl.ShowMessage(this, locale.LocaleAskUserDeleteJob, MessageType.Status, locale.LocaleAccept, locale.LocaleCancel))
            {
                job.StatusID = 5;//Estado "eliminar"
                if (DeleteJobClick != null)
                {
                    DeleteJobClick(this, new CartEventArgs(job));
                }
            }
        }

        private void OnCartItem_DoubleClick(object sender, EventArgs e)
        {

        }

        private void btnJobError_MouseUp(object sender, MouseEventArgs e)
        {

        }
    }
}
