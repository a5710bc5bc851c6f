/*
 * Shows an order's cart as a screen with a header image bar, a product list and a bottom button
 * bar, and keeps a total-price label in step with it. The hosted cart control does the row display
 * and editing, and this control configures it once in each constructor and then forwards later
 * settings to it. Setting Order loads the cart and rebuilds the running total from the order's
 * jobs. Cart quantity and delete events refresh the label from the order's own price amount, while
 * edit and upsell clicks are raised again with the job ID for the host to handle.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


using Infragistics.Win.Misc;

using fenvavik.OrderModel;
using fenvavik.ProductModel;
using fenvavik.ProductModel.Products;
using fenvavik.utils.Database;
using fenvavik.iDesk.MoreProducts.Controls;

namespace fenvavik.iDesk
{
	public class iDeskMoreProductsNew : System.Windows.Forms.UserControl
	{
		#region Variables Event
		/// <summary>
		/// Raised with the clicked job's ID when the cart reports an edit request; nothing happens
		/// if no handler is attached.
		/// </summary>
		public event EditJobEventHandler EditJobClick;
		/// <summary>
		/// Raised with the job ID and the cart's upsell album when the cart reports an upsell
		/// click.
		/// </summary>
		public event UpsellingJobEventHandler UpsellingClick;
		#endregion

		#region Variables
		/// <summary>
		/// Stays null when the first constructor is used, and the cart then receives a null locale.
		/// </summary>
		private iDeskMoreProductsLocalizationNew locale;
		private System.ComponentModel.IContainer components;
		public Infragistics.Win.Misc.UltraLabel lbQuantity;
		public System.Windows.Forms.Label lbUserInfo;
		private AccessDatabase database = null;
		/// <summary>
		/// Must be set through the Order property before the cart raises quantity or delete events,
		/// because those handlers read its price amount.
		/// </summary>
		private Order order = null;
		private string sCurrencyFormat;
		private string imagesBasePath;
		private iDeskMessageBoxControllerNew oMessageBoxControl;

		public fenvavik.CommonControls.PanelEx BottomPanel;
		public fenvavik.CommonControls.PanelEx TopPanel;
		public System.Windows.Forms.PictureBox TopPanelPictureLeft;
		public fenvavik.CommonControls.iDeskInfraButtonStyle3 btnEndOrder;
		public fenvavik.CommonControls.iDeskInfraButtonStyle3 btnAddMoreProducts;
		public fenvavik.CommonControls.PanelEx pnlMainPanel;
		public Infragistics.Win.UltraWinEditors.UltraPictureBox ultraPictureBox1;
		public Infragistics.Win.UltraWinEditors.UltraPictureBox ultraPictureBox2;
		public Infragistics.Win.Misc.UltraGroupBox pnlProductList;
		public System.Windows.Forms.Label lbProductList;
		public System.Windows.Forms.Panel pnlHorizontalLineBottom;
		public System.Windows.Forms.Panel pnlHorizontalLine1;
		public System.Windows.Forms.Panel pnlHorizontalLine2;
		public System.Windows.Forms.Panel pnlHorizontalLineGrid;
		public Infragistics.Win.Misc.UltraGroupBox grpBoxProductsHeader;
		public System.Windows.Forms.Panel pnlHorizontalLineSummary;
		public Infragistics.Win.Misc.UltraLabel lblSummary;
		public Infragistics.Win.Misc.UltraGroupBox grpBoxSummaryFooter;
		public Infragistics.Win.Misc.UltraLabel lblCartTotalSummary;
		public System.Windows.Forms.PictureBox TopPanelPictureRight;
		public fenvavik.CommonControls.PanelEx pnlButtonSeparator2;
		public fenvavik.CommonControls.PanelEx pnlButtonSeparator1;
		public fenvavik.CommonControls.ButtonIDeskNew ButtonRight2;
		public fenvavik.CommonControls.ButtonIDeskNew ButtonRight1;

		public Infragistics.Win.Misc.UltraLabel lbDescription;
		public Infragistics.Win.Misc.UltraLabel lbSubTotal;
		public Infragistics.Win.Misc.UltraLabel lbTotal;
		public Infragistics.Win.Misc.UltraLabel lbJobActions;
		public Infragistics.Win.Misc.UltraLabel ultraLabel1;
		public System.Windows.Forms.Panel panel2;
		private CartControl ctrlCart;
		public System.Windows.Forms.Panel panel1;
		public fenvavik.CommonControls.iDeskInfraButtonStyle3 btnEmptyCart;
		public fenvavik.CommonControls.iDeskInfraButtonStyle3 btnAddSavedProducts;

		/// <summary>
		/// Running sum of job prices built by LoadData through SetTotalSummary.
		/// </summary>
		private double cartTotalSummary = 0;
		/// <summary>
		/// Format with one placeholder that receives the already currency-formatted amount.
		/// </summary>
		private string cartTotalLocal = "Total Price: {0}";
		#endregion

		#region Constructors
		public iDeskMoreProductsNew(string strCurrencyFormat, iDeskMessageBoxControllerNew messageBoxController)
		{
			InitializeComponent();

			this.oMessageBoxControl = messageBoxController;
			this.sCurrencyFormat = strCurrencyFormat;

			// Runs after the fields are stored so the cart receives them; the database is still
			// null here and reaches the cart later through the Database setter.
			InitializeCart();
		}

		public iDeskMoreProductsNew(iDeskMoreProductsLocalizationNew locale, string strCurrencyFormat, iDeskMessageBoxControllerNew messageBoxController)
		{
			InitializeComponent();

			this.locale = locale;
			this.oMessageBoxControl = messageBoxController;
			this.sCurrencyFormat = strCurrencyFormat;

			InitializeCart();
		}
		#endregion

		#region Methods
		public AccessDatabase Database
		{
			get { return database; }
			set 
			{
				this.database = value;
				if (ctrlCart != null)
				{
					this.ctrlCart.Database = this.database;
				}
			}
		}

		public bool ReadOnly
		{
			// Read-only state is kept only by the cart; this control just mirrors it onto the
			// buttons.
			get { return ctrlCart.ReadOnly; }
			set 
			{ 
				ctrlCart.ReadOnly = value;
				
				// Hides the add buttons and ButtonRight2 while the cart is read-only, and shows
				// them again when it is not.
				this.btnAddMoreProducts.Visible = !value;
				this.btnAddSavedProducts.Visible = !value;
				this.ButtonRight2.Visible = !value;
			}
		}


		public void setColecciones(FolderStruct[] folders, Album[] albums, Composition[] compositions, Gift[] gifts, Print[] prints, bool hasinternet)
		{
			this.ctrlCart.setColecciones(folders, albums, compositions, gifts, prints, hasinternet);
		}

		private void InitializeCart()
		{
			ctrlCart.Database = this.database;
			ctrlCart.Locale = this.locale;
			ctrlCart.MessageBoxControl = this.oMessageBoxControl;
			ctrlCart.CurrencyFormat = this.sCurrencyFormat;
			ctrlCart.JobQuantityChanges += new fenvavik.iDesk.MoreProducts.Events.ChangeJobQuantityEventHandler(OnCart_JobQuantityChanges);
			ctrlCart.EditJobClick += new fenvavik.iDesk.MoreProducts.Events.EditJobQuantityEventHandler(OnCart_EditJobClick);
			ctrlCart.DeleteJobClick += new fenvavik.iDesk.MoreProducts.Events.DeleteJobEventHandler(OnCart_DeleteJobClick);
			ctrlCart.UpsellingClick += new fenvavik.iDesk.MoreProducts.Events.UpsellingEventHandler(OnCart_UpsellingClick);
		}

		private void OnCart_JobQuantityChanges(object sender, fenvavik.iDesk.MoreProducts.Events.CartEventArgs args)
		{
			// Uses the order's OrderPriceAmount rather than CartTotalSummary, so the two can
			// differ after the cart changes quantities.
			this.lblCartTotalSummary.Text = string.Format(CartTotalLocal, string.Format(sCurrencyFormat, this.order.OrderPriceAmount));
		}

		private void OnCart_EditJobClick(object sender, fenvavik.iDesk.MoreProducts.Events.CartEventArgs args)
		{
			if (EditJobClick != null)
			{
				// Passes on only the job's ID, not the full event arguments.
				EditJobClick(this, args.Job.JobID);
			}
		}

		private void OnCart_DeleteJobClick(object sender, fenvavik.iDesk.MoreProducts.Events.CartEventArgs args)
		{
			// Refreshes the label the same way as a quantity change, from the order's own amount.
			this.lblCartTotalSummary.Text = string.Format(CartTotalLocal, string.Format(sCurrencyFormat, this.order.OrderPriceAmount));
		}

		private void OnCart_UpsellingClick(object sender, fenvavik.iDesk.MoreProducts.Events.CartEventArgs args)
		{
			if (UpsellingClick != null)
			{
				UpsellingClick(this, args.Job.JobID, args.UpsellAlbum);
			}
		}

		#endregion

		#region Properties
		public string CartTotalLocal
		{
			get { return cartTotalLocal; }
			set { cartTotalLocal = value; }
		}

		public double CartTotalSummary
		{
			get { return cartTotalSummary; }
			set { cartTotalSummary = value; }
		}
		
		public Order Order
		{
			// Each assignment reloads the cart and recomputes the total at once.
			set	{ this.order = value; LoadData(); }
		}

		public string ImagesBasePath
		{
			set
			{
				this.imagesBasePath = value;
				// Kept here and forwarded so the cart can resolve its images.
				this.ctrlCart.ImagesBasePath = value;
			}
		}

        public Bitmap AppTopPanelTexture
        {
            set
            {
                this.TopPanel.BackgroundImage = value;
            }
        }

        public Bitmap AppTopPanelLeftImage
        {
            set
            {
                this.TopPanelPictureLeft.Image = value;
            }
        }

        public Bitmap AppTopPanelRightImage
        {
            set
            {
                this.TopPanelPictureRight.Image = value;
            }
        }
		#endregion

		#region Data-source methods

		/// <summary>
		/// Adds d to the running total and redraws the label; for example, with CartTotalSummary at
		/// 10, a call with 4.5 shows 14.5 through sCurrencyFormat and CartTotalLocal.
		/// </summary>
		private void SetTotalSummary(double d)
		{
			CartTotalSummary += d;
			this.lblCartTotalSummary.Text = string.Format(CartTotalLocal, string.Format(sCurrencyFormat, CartTotalSummary));
		}

		/// <summary>
		/// The cart is loaded first, then the total is reset to 0 so reloading the same order does
		/// not double it. Jobs with StatusID 5 are left out of the sum; an empty JobList shows a
		/// total of 0.
		/// </summary>
		private void LoadData()
		{
			ctrlCart.LoadData(this.order);

			this.CartTotalSummary = 0;
			// Adding zero still redraws the label, so an order with no counted jobs shows a
			// formatted zero.
			SetTotalSummary(0);

			// For example, jobs priced 10 and 4.5 where the second has StatusID 5 give a total of
			// 10.
			for (int i = 0; i < order.JobList.Length; i++) 
			{
				if (order.JobList[i].StatusID != 5)
				{
					SetTotalSummary(order.JobList[i].JobPriceAmount);
				}
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					if (components != null) 
					{
						components.Dispose();
					}
				}
				// The base call runs whether or not disposing is true.
				base.Dispose(disposing);
			}

			/// <summary>
			/// Builds the layout: TopPanel is docked at the top, and pnlMainPanel fills the rest,
			/// holding the product list group (cart, header, summary footer and action buttons) and
			/// BottomPanel.
			/// </summary>
			private void InitializeComponent()
			{
                this.components = new System.ComponentModel.Container();
                Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance_cancelar = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance_cancelarHover = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance_continuar = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance_continuarHover = new Infragistics.Win.Appearance();
                System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(iDeskMoreProductsNew));
                Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();

                this.btnEndOrder = new fenvavik.CommonControls.iDeskInfraButtonStyle3(this.components);
                this.btnAddMoreProducts = new fenvavik.CommonControls.iDeskInfraButtonStyle3(this.components);
                this.BottomPanel = new fenvavik.CommonControls.PanelEx();
                this.pnlButtonSeparator2 = new fenvavik.CommonControls.PanelEx();
                this.pnlButtonSeparator1 = new fenvavik.CommonControls.PanelEx();
                this.ButtonRight2 = new fenvavik.CommonControls.ButtonIDeskNew();
                this.ButtonRight1 = new fenvavik.CommonControls.ButtonIDeskNew();
                this.lbUserInfo = new System.Windows.Forms.Label();
                this.pnlHorizontalLineBottom = new System.Windows.Forms.Panel();
                this.TopPanel = new fenvavik.CommonControls.PanelEx();
                this.pnlHorizontalLine1 = new System.Windows.Forms.Panel();
                this.TopPanelPictureLeft = new System.Windows.Forms.PictureBox();
                this.TopPanelPictureRight = new System.Windows.Forms.PictureBox();
                this.pnlMainPanel = new fenvavik.CommonControls.PanelEx();
                this.pnlHorizontalLine2 = new System.Windows.Forms.Panel();
                this.pnlProductList = new Infragistics.Win.Misc.UltraGroupBox();
                this.ctrlCart = new fenvavik.iDesk.MoreProducts.Controls.CartControl();
                this.panel2 = new System.Windows.Forms.Panel();
                this.panel1 = new System.Windows.Forms.Panel();
                this.grpBoxSummaryFooter = new Infragistics.Win.Misc.UltraGroupBox();
                this.lblCartTotalSummary = new Infragistics.Win.Misc.UltraLabel();
                this.pnlHorizontalLineSummary = new System.Windows.Forms.Panel();
                this.lblSummary = new Infragistics.Win.Misc.UltraLabel();
                this.grpBoxProductsHeader = new Infragistics.Win.Misc.UltraGroupBox();
                this.lbQuantity = new Infragistics.Win.Misc.UltraLabel();
                this.lbDescription = new Infragistics.Win.Misc.UltraLabel();
                this.lbSubTotal = new Infragistics.Win.Misc.UltraLabel();
                this.lbTotal = new Infragistics.Win.Misc.UltraLabel();
                this.lbJobActions = new Infragistics.Win.Misc.UltraLabel();
                this.pnlHorizontalLineGrid = new System.Windows.Forms.Panel();
                this.btnAddSavedProducts = new fenvavik.CommonControls.iDeskInfraButtonStyle3(this.components);
                this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
                this.btnEmptyCart = new fenvavik.CommonControls.iDeskInfraButtonStyle3(this.components);
                this.lbProductList = new System.Windows.Forms.Label();
                this.ultraPictureBox1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
                this.ultraPictureBox2 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
                this.BottomPanel.SuspendLayout();
                this.TopPanel.SuspendLayout();
                this.pnlMainPanel.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.pnlProductList)).BeginInit();
                this.pnlProductList.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.grpBoxSummaryFooter)).BeginInit();
                this.grpBoxSummaryFooter.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.grpBoxProductsHeader)).BeginInit();
                this.grpBoxProductsHeader.SuspendLayout();
                this.SuspendLayout();
                // 
                // btnEndOrder
                // 
                this.btnEndOrder.Anchor = System.Windows.Forms.AnchorStyles.Right;

                appearance_cancelar.FontData.BoldAsString = "True";
                appearance_cancelar.FontData.Name = "Arial";
                appearance_cancelar.FontData.SizeInPoints = 8F;
                appearance_cancelar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));

                this.btnEndOrder.Appearance = appearance_cancelar;

                this.btnEndOrder.BackColor = System.Drawing.Color.Transparent;
                this.btnEndOrder.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
                this.btnEndOrder.Cursor = System.Windows.Forms.Cursors.Hand;

                appearance_cancelarHover.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance2.ImageBackground")));
                this.btnEndOrder.HotTrackAppearance = appearance_cancelarHover;

                this.btnEndOrder.HotTracking = true;
                this.btnEndOrder.ImageSize = new System.Drawing.Size(40, 24);
                this.btnEndOrder.Location = new System.Drawing.Point(10, 400);
                this.btnEndOrder.Name = "btnEndOrder";
                this.btnEndOrder.ShapeImage = ((System.Drawing.Image)(resources.GetObject("btnEndOrder.ShapeImage")));
                this.btnEndOrder.ShowFocusRect = false;
                this.btnEndOrder.ShowOutline = false;
                this.btnEndOrder.Size = new System.Drawing.Size(184, 28);
                this.btnEndOrder.SupportThemes = false;
                this.btnEndOrder.TabIndex = 17;
                this.btnEndOrder.Text = "Go to Checkout";
                this.btnEndOrder.Visible = false;

                // 
                // btnAddMoreProducts
                // 

                appearance3.FontData.BoldAsString = "True";
                appearance3.FontData.Name = "Arial";
                appearance3.FontData.SizeInPoints = 8F;
                appearance3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                appearance3.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance3.ImageBackground")));
                
                this.btnAddMoreProducts.Appearance = appearance3;

                this.btnAddMoreProducts.BackColor = System.Drawing.Color.Transparent;
                this.btnAddMoreProducts.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
                this.btnAddMoreProducts.Cursor = System.Windows.Forms.Cursors.Hand;

                appearance2.BorderColor = System.Drawing.Color.Transparent;
                this.btnAddMoreProducts.HotTrackAppearance = appearance2;

                this.btnAddMoreProducts.HotTracking = true;
                this.btnAddMoreProducts.ImageSize = new System.Drawing.Size(74, 40);
                this.btnAddMoreProducts.Location = new System.Drawing.Point(9, 76);
                this.btnAddMoreProducts.Name = "btnAddMoreProducts";
                this.btnAddMoreProducts.ShapeImage = ((System.Drawing.Image)(resources.GetObject("btnAddMoreProducts.ShapeImage")));
                this.btnAddMoreProducts.ShowFocusRect = false;
                this.btnAddMoreProducts.ShowOutline = false;
                this.btnAddMoreProducts.Size = new System.Drawing.Size(184, 28);
                this.btnAddMoreProducts.SupportThemes = false;
                this.btnAddMoreProducts.TabIndex = 17;
                this.btnAddMoreProducts.Text = "Add Products to order";
                // 
                // BottomPanel
                // 
                this.BottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.BottomPanel.BackColor = System.Drawing.Color.White;
                this.BottomPanel.BackgroundImageStyle = fenvavik.CommonControls.RepeatingBackground.Horizontal;
                
                this.BottomPanel.Controls.Add(this.pnlButtonSeparator2);
                this.BottomPanel.Controls.Add(this.pnlButtonSeparator1);
                this.BottomPanel.Controls.Add(this.ButtonRight2);
                this.BottomPanel.Controls.Add(this.ButtonRight1);
                this.BottomPanel.Controls.Add(this.lbUserInfo);
                this.BottomPanel.Controls.Add(this.pnlHorizontalLineBottom);

                this.BottomPanel.Location = new System.Drawing.Point(0, 562);
                this.BottomPanel.Name = "BottomPanel";
                this.BottomPanel.Size = new System.Drawing.Size(1024, 50);
                this.BottomPanel.TabIndex = 21;
                // 
                // pnlButtonSeparator2
                // 
                this.pnlButtonSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.pnlButtonSeparator2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonSeparator2.BackgroundImage")));
                this.pnlButtonSeparator2.Location = new System.Drawing.Point(811, 11);
                this.pnlButtonSeparator2.Name = "pnlButtonSeparator2";
                this.pnlButtonSeparator2.Size = new System.Drawing.Size(8, 32);
                this.pnlButtonSeparator2.TabIndex = 42;
                // 
                // pnlButtonSeparator1
                // 
                this.pnlButtonSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.pnlButtonSeparator1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtonSeparator1.BackgroundImage")));
                this.pnlButtonSeparator1.Location = new System.Drawing.Point(181, 8);
                this.pnlButtonSeparator1.Name = "pnlButtonSeparator1";
                this.pnlButtonSeparator1.Size = new System.Drawing.Size(8, 32);
                this.pnlButtonSeparator1.TabIndex = 41;
                // 
                // ButtonRight2
                // 
                this.ButtonRight2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));

                appearance61.BackColor = System.Drawing.Color.Transparent;
                appearance61.BorderColor = System.Drawing.Color.Transparent;
                appearance61.BorderColor3DBase = System.Drawing.Color.Transparent;
                appearance61.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                appearance61.Image = ((object)(resources.GetObject("appearance5.Image")));
                appearance61.TextHAlign = Infragistics.Win.HAlign.Left;
                appearance61.TextVAlign = Infragistics.Win.VAlign.Middle;

                this.ButtonRight2.Appearance = appearance61;
                this.ButtonRight2.AppearanceForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));

                this.ButtonRight2.BackColor = System.Drawing.Color.Transparent;
                this.ButtonRight2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
                this.ButtonRight2.Cursor = System.Windows.Forms.Cursors.Hand;
                this.ButtonRight2.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
                this.ButtonRight2.FontText = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);

                appearance62.Image = ((object)(resources.GetObject("appearance6.Image")));
                this.ButtonRight2.HotTrackAppearance = appearance62;

                this.ButtonRight2.HotTrackAppearanceForeColor = System.Drawing.Color.Empty;
                this.ButtonRight2.HotTracking = true;
                this.ButtonRight2.ImageSize = new System.Drawing.Size(40, 24);
                this.ButtonRight2.Location = new System.Drawing.Point(11, 8);
                this.ButtonRight2.Name = "ButtonRight2";
                this.ButtonRight2.ShowFocusRect = false;
                this.ButtonRight2.ShowOutline = false;
                this.ButtonRight2.Size = new System.Drawing.Size(157, 34);
                this.ButtonRight2.SupportThemes = false;
                this.ButtonRight2.TabIndex = 40;
                this.ButtonRight2.Tag = "CANCELAR";
                this.ButtonRight2.Text = "Cancelar";
                // 
                // ButtonRight1
                // 
                this.ButtonRight1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));

                appearance_continuar.BackColor = System.Drawing.Color.Transparent;
                appearance_continuar.BorderColor = System.Drawing.Color.White;
                appearance_continuar.BorderColor3DBase = System.Drawing.Color.Gray;
                appearance_continuar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                appearance_continuar.Image = ((object)(resources.GetObject("appearance7.Image")));
                appearance_continuar.ImageHAlign = Infragistics.Win.HAlign.Right;
                appearance_continuar.ImageVAlign = Infragistics.Win.VAlign.Middle;
                appearance_continuar.TextHAlign = Infragistics.Win.HAlign.Right;
                appearance_continuar.TextVAlign = Infragistics.Win.VAlign.Middle;

                this.ButtonRight1.Appearance = appearance_continuar;
                this.ButtonRight1.AppearanceForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));

                this.ButtonRight1.BackColor = System.Drawing.Color.Transparent;
                this.ButtonRight1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
                this.ButtonRight1.Cursor = System.Windows.Forms.Cursors.Hand;
                this.ButtonRight1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
                this.ButtonRight1.FontText = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);

                appearance_continuarHover.Image = ((object)(resources.GetObject("appearance8.Image")));
                this.ButtonRight1.HotTrackAppearance = appearance_continuarHover;

                this.ButtonRight1.HotTrackAppearanceForeColor = System.Drawing.Color.Empty;
                this.ButtonRight1.HotTracking = true;
                this.ButtonRight1.ImageSize = new System.Drawing.Size(40, 24);
                this.ButtonRight1.Location = new System.Drawing.Point(838, 6);
                this.ButtonRight1.Name = "ButtonRight1";
                this.ButtonRight1.ShowFocusRect = false;
                this.ButtonRight1.ShowOutline = false;
                this.ButtonRight1.Size = new System.Drawing.Size(174, 34);
                this.ButtonRight1.SupportThemes = false;
                this.ButtonRight1.TabIndex = 39;
                this.ButtonRight1.Tag = "CONTINUAR";
                this.ButtonRight1.Text = "Continuar";
                // 
                // lbUserInfo
                // 
                this.lbUserInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.lbUserInfo.BackColor = System.Drawing.Color.Transparent;
                this.lbUserInfo.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
                this.lbUserInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                this.lbUserInfo.Location = new System.Drawing.Point(224, 9);
                this.lbUserInfo.Name = "lbUserInfo";
                this.lbUserInfo.Size = new System.Drawing.Size(552, 28);
                this.lbUserInfo.TabIndex = 38;
                this.lbUserInfo.Text = "UserInfo";
                this.lbUserInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // pnlHorizontalLineBottom
                // 
                this.pnlHorizontalLineBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.pnlHorizontalLineBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
                this.pnlHorizontalLineBottom.Location = new System.Drawing.Point(0, 1);
                this.pnlHorizontalLineBottom.Name = "pnlHorizontalLineBottom";
                this.pnlHorizontalLineBottom.Size = new System.Drawing.Size(1026, 1);
                this.pnlHorizontalLineBottom.TabIndex = 37;
                // 
                // TopPanel
                // 
                this.TopPanel.BackColor = System.Drawing.Color.White;
                this.TopPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TopPanel.BackgroundImage")));
                this.TopPanel.BackgroundImageStyle = fenvavik.CommonControls.RepeatingBackground.Stretch;
                

                this.TopPanel.Controls.Add(this.pnlHorizontalLine1);
                this.TopPanel.Controls.Add(this.TopPanelPictureLeft);
                this.TopPanel.Controls.Add(this.TopPanelPictureRight);

                this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
                this.TopPanel.Location = new System.Drawing.Point(0, 0);
                this.TopPanel.Name = "TopPanel";
                this.TopPanel.Size = new System.Drawing.Size(1024, 108);
                this.TopPanel.TabIndex = 27;
                // 
                // pnlHorizontalLine1
                // 
                this.pnlHorizontalLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.pnlHorizontalLine1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
                this.pnlHorizontalLine1.Location = new System.Drawing.Point(0, 107);
                this.pnlHorizontalLine1.Name = "pnlHorizontalLine1";
                this.pnlHorizontalLine1.Size = new System.Drawing.Size(1024, 1);
                this.pnlHorizontalLine1.TabIndex = 34;
                // 
                // TopPanelPictureLeft
                // 
                this.TopPanelPictureLeft.BackColor = System.Drawing.Color.Transparent;
                this.TopPanelPictureLeft.Image = ((System.Drawing.Image)(resources.GetObject("TopPanelPictureLeft.Image")));
                this.TopPanelPictureLeft.Location = new System.Drawing.Point(0, 0);
                this.TopPanelPictureLeft.Name = "TopPanelPictureLeft";
                this.TopPanelPictureLeft.Size = new System.Drawing.Size(400, 108);
                this.TopPanelPictureLeft.TabIndex = 0;
                this.TopPanelPictureLeft.TabStop = false;
                // 
                // TopPanelPictureRight
                // 
                this.TopPanelPictureRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.TopPanelPictureRight.BackColor = System.Drawing.Color.Transparent;
                this.TopPanelPictureRight.Image = ((System.Drawing.Image)(resources.GetObject("TopPanelPictureRight.Image")));
                this.TopPanelPictureRight.Location = new System.Drawing.Point(680, 0);
                this.TopPanelPictureRight.Name = "TopPanelPictureRight";
                this.TopPanelPictureRight.Size = new System.Drawing.Size(344, 108);
                this.TopPanelPictureRight.TabIndex = 35;
                this.TopPanelPictureRight.TabStop = false;
                // 
                // pnlMainPanel
                // 
                this.pnlMainPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlMainPanel.BackgroundImage")));
                this.pnlMainPanel.BackgroundImageStyle = fenvavik.CommonControls.RepeatingBackground.Horizontal;
                
                this.pnlMainPanel.Controls.Add(this.pnlHorizontalLine2);
                this.pnlMainPanel.Controls.Add(this.pnlProductList);
                this.pnlMainPanel.Controls.Add(this.lbProductList);
                this.pnlMainPanel.Controls.Add(this.BottomPanel);
                
                this.pnlMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pnlMainPanel.Location = new System.Drawing.Point(0, 108);
                this.pnlMainPanel.Name = "pnlMainPanel";
                this.pnlMainPanel.Size = new System.Drawing.Size(1024, 612);
                this.pnlMainPanel.TabIndex = 30;
                // 
                // pnlHorizontalLine2
                // 
                this.pnlHorizontalLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.pnlHorizontalLine2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
                this.pnlHorizontalLine2.Location = new System.Drawing.Point(0, 30);
                this.pnlHorizontalLine2.Name = "pnlHorizontalLine2";
                this.pnlHorizontalLine2.Size = new System.Drawing.Size(1024, 1);
                this.pnlHorizontalLine2.TabIndex = 35;
                // 
                // pnlProductList
                // 
                this.pnlProductList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
                this.pnlProductList.BackColor = System.Drawing.Color.White;
                this.pnlProductList.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolid;

                appearance50.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));

                this.pnlProductList.ContentAreaAppearance = appearance50;

                this.pnlProductList.Controls.Add(this.ctrlCart);
                this.pnlProductList.Controls.Add(this.panel2);
                this.pnlProductList.Controls.Add(this.panel1);
                this.pnlProductList.Controls.Add(this.grpBoxSummaryFooter);
                this.pnlProductList.Controls.Add(this.grpBoxProductsHeader);
                this.pnlProductList.Controls.Add(this.pnlHorizontalLineGrid);
                this.pnlProductList.Controls.Add(this.btnAddMoreProducts);
                this.pnlProductList.Controls.Add(this.btnAddSavedProducts);
                this.pnlProductList.Controls.Add(this.btnEndOrder);
                this.pnlProductList.Controls.Add(this.ultraLabel1);
                this.pnlProductList.Controls.Add(this.btnEmptyCart);
                
                this.pnlProductList.Location = new System.Drawing.Point(16, 35);
                this.pnlProductList.Name = "pnlProductList";
                this.pnlProductList.Size = new System.Drawing.Size(992, 517);
                this.pnlProductList.SupportThemes = false;
                this.pnlProductList.TabIndex = 33;
                // 
                // ctrlCart
                // 
                this.ctrlCart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.ctrlCart.Database = null;
                this.ctrlCart.Location = new System.Drawing.Point(212, 43);
                this.ctrlCart.Name = "ctrlCart";
                this.ctrlCart.ReadOnly = false;
                this.ctrlCart.Size = new System.Drawing.Size(768, 427);
                this.ctrlCart.TabIndex = 41;
                // 
                // panel2
                // 
                this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
                this.panel2.Location = new System.Drawing.Point(1, 66);
                this.panel2.Name = "panel2";
                this.panel2.Size = new System.Drawing.Size(198, 1);
                this.panel2.TabIndex = 40;
                // 
                // panel1
                // 
                this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
                this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
                this.panel1.Location = new System.Drawing.Point(200, 2);
                this.panel1.Name = "panel1";
                this.panel1.Size = new System.Drawing.Size(1, 514);
                this.panel1.TabIndex = 38;
                // 
                // grpBoxSummaryFooter
                // 
                this.grpBoxSummaryFooter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                
                appearance47.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
                appearance47.BackColor2 = System.Drawing.Color.White;
                appearance47.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;

                this.grpBoxSummaryFooter.Appearance = appearance47;
                this.grpBoxSummaryFooter.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolid;

                appearance48.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;

                this.grpBoxSummaryFooter.ContentAreaAppearance = appearance48;

                this.grpBoxSummaryFooter.Controls.Add(this.lblCartTotalSummary);
                this.grpBoxSummaryFooter.Controls.Add(this.pnlHorizontalLineSummary);
                this.grpBoxSummaryFooter.Controls.Add(this.lblSummary);

                this.grpBoxSummaryFooter.Location = new System.Drawing.Point(3, 476);
                this.grpBoxSummaryFooter.Name = "grpBoxSummaryFooter";
                this.grpBoxSummaryFooter.Size = new System.Drawing.Size(986, 37);
                this.grpBoxSummaryFooter.SupportThemes = false;
                this.grpBoxSummaryFooter.TabIndex = 36;
                // 
                // lblCartTotalSummary
                // 
                this.lblCartTotalSummary.BackColor = System.Drawing.Color.Transparent;

                appearance49.BackColor = System.Drawing.Color.Transparent;
                appearance49.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                appearance49.TextHAlign = Infragistics.Win.HAlign.Right;
                appearance49.TextVAlign = Infragistics.Win.VAlign.Middle;

                this.lblCartTotalSummary.Appearance = appearance49;

                this.lblCartTotalSummary.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
                this.lblCartTotalSummary.Location = new System.Drawing.Point(693, 8);
                this.lblCartTotalSummary.Name = "lblCartTotalSummary";
                this.lblCartTotalSummary.Size = new System.Drawing.Size(176, 24);
                this.lblCartTotalSummary.TabIndex = 2;
                this.lblCartTotalSummary.Text = "Precio total";
                // 
                // pnlHorizontalLineSummary
                // 
                this.pnlHorizontalLineSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.pnlHorizontalLineSummary.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
                this.pnlHorizontalLineSummary.Location = new System.Drawing.Point(0, 0);
                this.pnlHorizontalLineSummary.Name = "pnlHorizontalLineSummary";
                this.pnlHorizontalLineSummary.Size = new System.Drawing.Size(986, 1);
                this.pnlHorizontalLineSummary.TabIndex = 0;
                // 
                // lblSummary
                // 
                this.lblSummary.BackColor = System.Drawing.Color.Transparent;

                appearance51.BackColor = System.Drawing.Color.Transparent;
                appearance51.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                appearance51.TextHAlign = Infragistics.Win.HAlign.Left;
                appearance51.TextVAlign = Infragistics.Win.VAlign.Middle;

                this.lblSummary.Appearance = appearance51;

                this.lblSummary.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
                this.lblSummary.Location = new System.Drawing.Point(208, 8);
                this.lblSummary.Name = "lblSummary";
                this.lblSummary.Size = new System.Drawing.Size(184, 24);
                this.lblSummary.TabIndex = 1;
                this.lblSummary.Text = "Resumen Pedido";
                // 
                // grpBoxProductsHeader
                // 
                this.grpBoxProductsHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));

                appearance52.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
                appearance52.BorderColor = System.Drawing.Color.Transparent;
                appearance52.BorderColor3DBase = System.Drawing.Color.Transparent;

                this.grpBoxProductsHeader.Appearance = appearance52;

                this.grpBoxProductsHeader.BackColor = System.Drawing.Color.Transparent;
                this.grpBoxProductsHeader.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolid;

                appearance53.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
                appearance53.BackColor2 = System.Drawing.Color.White;
                appearance53.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                appearance53.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;

                this.grpBoxProductsHeader.ContentAreaAppearance = appearance53;

                this.grpBoxProductsHeader.Controls.Add(this.lbQuantity);
                this.grpBoxProductsHeader.Controls.Add(this.lbDescription);
                this.grpBoxProductsHeader.Controls.Add(this.lbSubTotal);
                this.grpBoxProductsHeader.Controls.Add(this.lbTotal);
                this.grpBoxProductsHeader.Controls.Add(this.lbJobActions);

                this.grpBoxProductsHeader.Location = new System.Drawing.Point(1, 1);
                this.grpBoxProductsHeader.Name = "grpBoxProductsHeader";
                this.grpBoxProductsHeader.Size = new System.Drawing.Size(990, 37);
                this.grpBoxProductsHeader.SupportThemes = false;
                this.grpBoxProductsHeader.TabIndex = 35;
                // 
                // lbQuantity
                // 
                this.lbQuantity.BackColor = System.Drawing.Color.Transparent;

                appearance54.BackColor = System.Drawing.Color.Transparent;
                appearance54.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                appearance54.TextHAlign = Infragistics.Win.HAlign.Right;
                appearance54.TextVAlign = Infragistics.Win.VAlign.Middle;

                this.lbQuantity.Appearance = appearance54;

                this.lbQuantity.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
                this.lbQuantity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                this.lbQuantity.Location = new System.Drawing.Point(592, 8);
                this.lbQuantity.Name = "lbQuantity";
                this.lbQuantity.Size = new System.Drawing.Size(89, 23);
                this.lbQuantity.TabIndex = 31;
                this.lbQuantity.Text = "Cantidad";
                // 
                // lbDescription
                // 
                this.lbDescription.BackColor = System.Drawing.Color.Transparent;

                appearance55.BackColor = System.Drawing.Color.Transparent;
                appearance55.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                appearance55.TextHAlign = Infragistics.Win.HAlign.Left;
                appearance55.TextVAlign = Infragistics.Win.VAlign.Middle;

                this.lbDescription.Appearance = appearance55;

                this.lbDescription.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
                this.lbDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                this.lbDescription.Location = new System.Drawing.Point(293, 8);
                this.lbDescription.Name = "lbDescription";
                this.lbDescription.Size = new System.Drawing.Size(123, 23);
                this.lbDescription.TabIndex = 31;
                this.lbDescription.Text = "Descripción";
                // 
                // lbSubTotal
                // 
                this.lbSubTotal.BackColor = System.Drawing.Color.Transparent;

                appearance56.BackColor = System.Drawing.Color.Transparent;
                appearance56.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                appearance56.TextHAlign = Infragistics.Win.HAlign.Right;
                appearance56.TextVAlign = Infragistics.Win.VAlign.Middle;

                this.lbSubTotal.Appearance = appearance56;
               
                this.lbSubTotal.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
                this.lbSubTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                this.lbSubTotal.Location = new System.Drawing.Point(696, 8);
                this.lbSubTotal.Name = "lbSubTotal";
                this.lbSubTotal.Size = new System.Drawing.Size(89, 23);
                this.lbSubTotal.TabIndex = 31;
                this.lbSubTotal.Text = "Subtotal";
                // 
                // lbTotal
                // 
                this.lbTotal.BackColor = System.Drawing.Color.Transparent;

                appearance57.BackColor = System.Drawing.Color.Transparent;
                appearance57.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                appearance57.TextHAlign = Infragistics.Win.HAlign.Right;
                appearance57.TextVAlign = Infragistics.Win.VAlign.Middle;

                this.lbTotal.Appearance = appearance57;
                
                this.lbTotal.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
                this.lbTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                this.lbTotal.Location = new System.Drawing.Point(800, 8);
                this.lbTotal.Name = "lbTotal";
                this.lbTotal.Size = new System.Drawing.Size(89, 23);
                this.lbTotal.TabIndex = 31;
                this.lbTotal.Text = "Total";
                // 
                // lbJobActions
                // 
                this.lbJobActions.BackColor = System.Drawing.Color.Transparent;

                appearance58.BackColor = System.Drawing.Color.Transparent;
                appearance58.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                appearance58.TextHAlign = Infragistics.Win.HAlign.Right;
                appearance58.TextVAlign = Infragistics.Win.VAlign.Middle;

                this.lbJobActions.Appearance = appearance58;

                this.lbJobActions.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
                this.lbJobActions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                this.lbJobActions.Location = new System.Drawing.Point(889, 8);
                this.lbJobActions.Name = "lbJobActions";
                this.lbJobActions.Size = new System.Drawing.Size(80, 23);
                this.lbJobActions.TabIndex = 31;
                this.lbJobActions.Text = "Acciones";
                // 
                // pnlHorizontalLineGrid
                // 
                this.pnlHorizontalLineGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.pnlHorizontalLineGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
                this.pnlHorizontalLineGrid.Location = new System.Drawing.Point(1, 38);
                this.pnlHorizontalLineGrid.Name = "pnlHorizontalLineGrid";
                this.pnlHorizontalLineGrid.Size = new System.Drawing.Size(992, 1);
                this.pnlHorizontalLineGrid.TabIndex = 32;
                // 
                // btnAddSavedProducts
                // 

                appearance45.FontData.BoldAsString = "True";
                appearance45.FontData.Name = "Arial";
                appearance45.FontData.SizeInPoints = 8F;
                appearance45.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                appearance45.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance21.ImageBackground")));

                this.btnAddSavedProducts.Appearance = appearance45;

                this.btnAddSavedProducts.BackColor = System.Drawing.Color.Transparent;
                this.btnAddSavedProducts.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
                this.btnAddSavedProducts.Cursor = System.Windows.Forms.Cursors.Hand;

                appearance63.BorderColor = System.Drawing.Color.Transparent;
                this.btnAddSavedProducts.HotTrackAppearance = appearance63;

                this.btnAddSavedProducts.HotTracking = true;
                this.btnAddSavedProducts.ImageSize = new System.Drawing.Size(74, 40);
                this.btnAddSavedProducts.Location = new System.Drawing.Point(9, 114);
                this.btnAddSavedProducts.Name = "btnAddSavedProducts";
                this.btnAddSavedProducts.ShapeImage = ((System.Drawing.Image)(resources.GetObject("btnAddSavedProducts.ShapeImage")));
                this.btnAddSavedProducts.ShowFocusRect = false;
                this.btnAddSavedProducts.ShowOutline = false;
                this.btnAddSavedProducts.Size = new System.Drawing.Size(184, 28);
                this.btnAddSavedProducts.SupportThemes = false;
                this.btnAddSavedProducts.TabIndex = 17;
                this.btnAddSavedProducts.Text = "Add ALBUM";
                // 
                // ultraLabel1
                // 
                this.ultraLabel1.BackColor = System.Drawing.Color.Transparent;

                appearance46.BackColor = System.Drawing.Color.Transparent;
                appearance46.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                appearance46.TextHAlign = Infragistics.Win.HAlign.Left;
                appearance46.TextVAlign = Infragistics.Win.VAlign.Middle;

                this.ultraLabel1.Appearance = appearance46;

                this.ultraLabel1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
                this.ultraLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                this.ultraLabel1.Location = new System.Drawing.Point(12, 43);
                this.ultraLabel1.Name = "ultraLabel1";
                this.ultraLabel1.Size = new System.Drawing.Size(167, 19);
                this.ultraLabel1.TabIndex = 31;
                this.ultraLabel1.Text = "Acciones";
                // 
                // btnEmptyCart
                // 
                this.btnEmptyCart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                
                appearance59.FontData.BoldAsString = "True";
                appearance59.FontData.Name = "Arial";
                appearance59.FontData.SizeInPoints = 8F;
                appearance59.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                appearance59.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance24.ImageBackground")));

                this.btnEmptyCart.Appearance = appearance59;

                this.btnEmptyCart.BackColor = System.Drawing.Color.Transparent;
                this.btnEmptyCart.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
                this.btnEmptyCart.Cursor = System.Windows.Forms.Cursors.Hand;

                appearance60.BorderColor = System.Drawing.Color.Transparent;
                this.btnEmptyCart.HotTrackAppearance = appearance60;

                this.btnEmptyCart.HotTracking = true;
                this.btnEmptyCart.ImageSize = new System.Drawing.Size(74, 40);
                this.btnEmptyCart.Location = new System.Drawing.Point(8, 440);
                this.btnEmptyCart.Name = "btnEmptyCart";
                this.btnEmptyCart.ShapeImage = ((System.Drawing.Image)(resources.GetObject("btnEmptyCart.ShapeImage")));
                this.btnEmptyCart.ShowFocusRect = false;
                this.btnEmptyCart.ShowOutline = false;
                this.btnEmptyCart.Size = new System.Drawing.Size(184, 28);
                this.btnEmptyCart.SupportThemes = false;
                this.btnEmptyCart.TabIndex = 17;
                this.btnEmptyCart.Text = "EMPTY";
                // 
                // lbProductList
                // 
                this.lbProductList.BackColor = System.Drawing.Color.Transparent;
                this.lbProductList.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
                this.lbProductList.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(95)))), ((int)(((byte)(105)))));
                this.lbProductList.Location = new System.Drawing.Point(24, 8);
                this.lbProductList.Name = "lbProductList";
                this.lbProductList.Size = new System.Drawing.Size(288, 16);
                this.lbProductList.TabIndex = 29;
                this.lbProductList.Text = "Lista de productos del pedido";
                this.lbProductList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // ultraPictureBox1
                // 
                this.ultraPictureBox1.BorderShadowColor = System.Drawing.Color.Empty;
                this.ultraPictureBox1.Location = new System.Drawing.Point(0, 0);
                this.ultraPictureBox1.Name = "ultraPictureBox1";
                this.ultraPictureBox1.TabIndex = 0;
                // 
                // ultraPictureBox2
                // 
                this.ultraPictureBox2.BorderShadowColor = System.Drawing.Color.Empty;
                this.ultraPictureBox2.Location = new System.Drawing.Point(0, 0);
                this.ultraPictureBox2.Name = "ultraPictureBox2";
                this.ultraPictureBox2.TabIndex = 0;
                // 
                // iDeskMoreProducts
                // 
                this.BackColor = System.Drawing.Color.White;
                this.Controls.Add(this.pnlMainPanel);
                this.Controls.Add(this.TopPanel);
                this.Name = "iDeskMoreProductsNew";
                this.Size = new System.Drawing.Size(1024, 720);
                this.BottomPanel.ResumeLayout(false);
                this.TopPanel.ResumeLayout(false);
                this.pnlMainPanel.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.pnlProductList)).EndInit();
                this.pnlProductList.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.grpBoxSummaryFooter)).EndInit();
                this.grpBoxSummaryFooter.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.grpBoxProductsHeader)).EndInit();
                this.grpBoxProductsHeader.ResumeLayout(false);
                this.ResumeLayout(false);

			}
	}
}
