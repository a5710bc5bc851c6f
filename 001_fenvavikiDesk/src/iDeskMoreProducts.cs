/*
 * Builds and drives the cart summary screen, where the user finishes the order, adds new or saved
 * products, empties the cart, or edits and upsells a job. The controller creates the view and
 * fills a localization object from the translator. It applies an appearance object to the view's
 * panels, labels and buttons. Button clicks and job actions from the view are re-raised as the
 * controller's own events, and hover handlers rewrite the info label. Construction order matters:
 * the translator is stored and the texts loaded before the view is built, and the images path is
 * set before the appearance, which reads it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using fenvavik.CommonControls;
using fenvavik.ViewInterfaces;
using fenvavik.ProductModel;
using fenvavik.ProductModel.Products;
using fenvavik.iDesk.Common;
using fenvavik.utils;
using fenvavik.iDesk.Common.Interfaces;
using fenvavik.OrderModel;
using fenvavik.PRBDManager;
using fenvavik.iDesk.MoreProducts.Events;

namespace fenvavik.iDesk 
{
	/// <summary>
	/// Adds nothing to its base. It exists as the concrete type that the controller's Appearance
	/// setter casts to, so any appearance assigned there must be this class.
	/// </summary>
	public class iDeskMoreProductsAppearanceNew : iDeskCommonAppearance
	{
		public iDeskMoreProductsAppearanceNew ()
		{
		}
	}

	/// <summary>
	/// Holds every text the screen shows, with built-in Spanish defaults. The fields are public so
	/// LoadLocale, or a caller, can overwrite them before Localize copies them onto the view.
	/// </summary>
	public class iDeskMoreProductsLocalizationNew	
	{
		public string FormTitle					= "¿Finalizar o añadir productos?";
		public string LocaleButtonRight1		= "Siguiente";
		public string LocaleButtonRight2		= "Anterior";
		public string LocaleAccept				= "Aceptar";
		public string LocaleCancel				= "Cancelar";
		public string LocaleAskUserDeleteJob	= "¿Seguro que quiere borrar el trabajo?";

		// Title
		public string ProductListTitle			= "Lista de productos";
		public string AddProductTitle			= "Añadir producto";
		public string AddSavedProductTitle		= "Añadir trabajos guardados";
		public string EndOrderTitle				= "Finalizar pedido";
		public string FenvavikRight				= "© Fenvavik 2007. Todos los derechos reservados.";
		public string DefaultInfo				= "Seleccione alguna de las opciones";
		public string Info_AddProduct			= "Añada más productos a su pedido";
		public string Info_EndOrder				= "Finalice el pedido y proceda al proceso de pedido y pago";
		public string Info_ProductList			= "Lista de productos disponible en su carro de la compra";
		public string Error_CannotAddCopies		= "No puede modificar el número de copias";
		public string Error_NoNegativeZero		= "Tiene que pedir al menos 1 copia o más";

		// Product List columns:
		public string ProductListQuantity		= "Cantidad";
		public string ProductListDescription	= "Descripción";
		public string ProductListSubtotal		= "Subtotal";
		public string ProductListTotal			= "Total";
		/// <summary>
		/// Both this and LocaleNumberOfPages are composite format strings whose {0} slot is filled
		/// by the code that uses them.
		/// </summary>
		public string ProductListFooterTotal	= "Precio total: {0}";
		public string ProductListFooterCaption	= "Resumen pedido";
		public string EmptyCart					= "Vaciar el carrito";
		public string LocaleAction				= "Acción";
		public string LocaleNumberOfPages		= "{0} Páginas";
	}

	/// <summary>
	/// Owns the view for its whole lifetime: it creates it in the constructor, forwards state
	/// properties to it and disposes it in Dispose.
	/// </summary>
	public class iDeskMoreProductsControllerNew : IViewControlerBase,INavigable
	{
		/// <summary>
		/// Each event below is raised only when it has subscribers. With none attached, the
		/// matching click is ignored by the controller.
		/// </summary>
		public event System.EventHandler EmptyCartClick;

		public event System.EventHandler FinishClick;
		public event System.EventHandler AddSavedClick;
		public event System.EventHandler AddMoreClick;

		public event System.EventHandler ButtonRight1;
		public event System.EventHandler ButtonRight2;
		public event EditJobEventHandler EditJobClick;
        public event UpsellingJobEventHandler UpsellingClick;

		/// <summary>
		/// Kept apart from the view's copy because the Appearance setter passes it to LoadStyle on
		/// the two navigation buttons.
		/// </summary>
		private string imagesBasePath;
		/// <summary>
		/// Null only until the constructor builds it. Localize and Order check for null; the other
		/// members assume the view exists.
		/// </summary>
		private iDeskMoreProductsNew view = null;
        /// <summary>
        /// Public and reused by LoadLocale, which fills an existing instance in place. This is the
        /// same object that is passed to the view's constructor.
        /// </summary>
        public iDeskMoreProductsLocalizationNew localization = null;
        private iDeskMessageBoxControllerNew oMessageBoxControl;
        private iDeskMoreProductsAppearanceNew appearance = null;
        private fenvavik.utils.MultiLanguage.DiccionarioPlus translator = null;

        #region IViewControlerBase members
		public ContainerControl Control { get { return view; } }
		public void Show() { view.Show(); }
		public void Hide() { view.Hide(); }

		public bool Visible { get { return view.Visible; } }

		public fenvavik.utils.Database.AccessDatabase Database
        {
            get { return view.Database; }
            set { view.Database = value; }
        }

        /// <summary>
        /// Creates the localization object with its Spanish defaults if there is none. When a
        /// translator is present, it then overwrites each listed text with the translator's literal
        /// for its key. The only text left at its default is Error_NoNegativeZero.
        /// </summary>
        private void LoadLocale()
        {
            // Because the object is created only when missing, a localization assigned from
            // outside is kept and updated rather than replaced.
            if (this.localization == null) { this.localization = new iDeskMoreProductsLocalizationNew(); }

            // Without a translator, the Spanish defaults are used unchanged.
            if (translator != null)
            {
                localization.FormTitle = translator.Literal("MoreProductsFormTitle");
                localization.AddSavedProductTitle = translator.Literal("MoreProductsAddSavedProductTitle");
                localization.AddProductTitle = translator.Literal("MoreProductsAddProductTitle");
                localization.EndOrderTitle = translator.Literal("MoreProductsEndOrderTitle");
                localization.ProductListTitle = translator.Literal("MoreProductsProductListTitle");

                localization.Info_AddProduct = translator.Literal("MoreProductsAddProduct");
                localization.Info_EndOrder = translator.Literal("MoreProductsEndOrder");
                localization.Info_ProductList = translator.Literal("MoreProductsProductList");
                localization.DefaultInfo = translator.Literal("MoreProductsDefaultInfo");

                localization.LocaleButtonRight1 = translator.Literal("MoreProductsNext");
                localization.LocaleButtonRight2 = translator.Literal("prev");
                localization.LocaleAccept = translator.Literal("accept");
                localization.LocaleCancel = translator.Literal("cancel");

                localization.LocaleAskUserDeleteJob = translator.Literal("MoreProductsAskUserDeleteJob");
                localization.FenvavikRight = translator.Literal("FenvavikRights");

                localization.ProductListQuantity = translator.Literal("MoreProductsProductListQuantity");
                localization.ProductListDescription = translator.Literal("MoreProductsProductListDescription");
                localization.ProductListSubtotal = translator.Literal("MoreProductsProductListSubtotal");
                localization.ProductListTotal = translator.Literal("MoreProductsProductListTotal");
                localization.ProductListFooterTotal = translator.Literal("MoreProductsProductListFooterTotal");
                localization.ProductListFooterCaption = translator.Literal("MoreProductsProductListFooterCaption");

                localization.Error_CannotAddCopies = translator.Literal("MoreProductsProductError_CannotAddCopies");
                localization.LocaleAction = translator.Literal("MoreProductsAction");
                localization.EmptyCart = translator.Literal("MoreProductsEmptyCart");
                localization.LocaleNumberOfPages = translator.Literal("NumberOfPages");
            }
        }
        /// <summary>
        /// Reloads the texts and copies them onto the view's labels and buttons. Calling it again
        /// re-reads every key from the translator and reapplies them.
        /// </summary>
        public void Localize()
        {
            // In the constructor this runs while view is still null, so only the texts are loaded
            // there; the view receives them through its constructor argument instead.
            LoadLocale();
            if (view != null)	// prevents a bug with localize being called before load
            {
                view.lbProductList.Text = localization.ProductListTitle;
                view.btnEndOrder.Text = localization.EndOrderTitle;
                view.ButtonRight1.Text = localization.LocaleButtonRight1;
                view.ButtonRight2.Text = localization.LocaleButtonRight2;
                view.btnAddMoreProducts.Text = localization.AddProductTitle;
                view.btnAddSavedProducts.Text = localization.AddSavedProductTitle;

                view.lbQuantity.Text = localization.ProductListQuantity;
                view.lbDescription.Text = localization.ProductListDescription;
                view.lbSubTotal.Text = localization.ProductListSubtotal;
                view.lbTotal.Text = localization.ProductListTotal;
                view.lbUserInfo.Text = localization.DefaultInfo;
                // The footer total is handed over as the raw template, still holding its {0} slot.
                view.CartTotalLocal = localization.ProductListFooterTotal;

                view.ultraLabel1.Text = localization.LocaleAction;
                view.lbJobActions.Text = localization.LocaleAction;
                view.lblSummary.Text = localization.ProductListFooterCaption;
                view.btnEmptyCart.Text = localization.EmptyCart;
            }
		}
        #endregion

        #region Propiedades
        /// <summary>
        /// ReadOnly, AddSavedProducts and AddMoreProductsVisible keep no state of their own. They
        /// read and write the view directly, so they need the constructed view.
        /// </summary>
        public bool ReadOnly
        {
            get { return view.ReadOnly; }
            set { view.ReadOnly = value; }
        }

        public bool AddSavedProducts
        {
            get	{ return view.btnAddSavedProducts.Visible; }
            set	{ view.btnAddSavedProducts.Visible = value; }
        }

        public bool AddMoreProductsVisible
        {
            get	{ return view.btnAddMoreProducts.Visible; }
            set	{ view.btnAddMoreProducts.Visible = value; }
        }

        /// <summary>
        /// Set-only. The order is handed straight to the view, and the controller keeps no
        /// reference to it.
        /// </summary>
        public Order Order
        {
            set
            {
                // Ignored while the view is null, which can only happen before the constructor has
                // created it.
                if (view != null) view.Order = value;
            }
        }
        #endregion

        #region Constructor
		/// <summary>
		/// The steps run in a fixed order. The translator is stored before Localize so the texts
		/// are already translated when they reach the view's constructor. The event wiring needs
		/// the view to exist. The images path is assigned before Appearance because the setter
		/// passes imagesBasePath to the navigation buttons' LoadStyle.
		/// </summary>
		public iDeskMoreProductsControllerNew( string basePath, fenvavik.utils.MultiLanguage.DiccionarioPlus translator, iDeskMoreProductsAppearanceNew appearance, string strCurrencyFormat, iDeskMessageBoxControllerNew messageBoxController )
		{
			this.oMessageBoxControl = messageBoxController;
            this.translator = translator;
            Localize();
            view = new iDeskMoreProductsNew(localization, strCurrencyFormat, oMessageBoxControl);

			// Hovering over the view's background or main panel resets the info label to
			// DefaultInfo; the buttons and the product list set their own hints.
			view.MouseHover += new EventHandler(OnControlDeskOrderOutput_MouseHover);
            view.pnlMainPanel.MouseHover += new EventHandler(OnControlDeskOrderOutput_MouseHover);

			view.ButtonRight1.Click += new EventHandler(buttonRight1);
			view.ButtonRight2.Click += new EventHandler(buttonRight2);
			view.btnAddMoreProducts.Click += new System.EventHandler(this.OnAddMoreProducts_Click);
			view.btnAddSavedProducts.Click += new System.EventHandler(this.OnAddSavedProducts_Click);
            view.btnEmptyCart.Click += new System.EventHandler(this.OnEmptyCart_Click);
			view.btnEndOrder.Click += new System.EventHandler(this.OnEndOrder_Click);
			view.btnAddMoreProducts.MouseHover += new System.EventHandler(this.OnAddMoreProducts_MouseHover);
			view.btnAddSavedProducts.MouseHover += new System.EventHandler(this.OnAddSavedProducts_MouseHover);
			view.btnEndOrder.MouseHover += new System.EventHandler(this.OnEndOrder_MouseHover);
			view.pnlProductList.MouseHover += new EventHandler(OnProductList_MouseHover);
			view.lbProductList.MouseHover += new EventHandler(OnProductList_MouseHover);
            // Job edit and upsell requests come up from the view with a job ID and are re-raised
            // through the controller's own events.
            view.EditJobClick += new EditJobEventHandler(view_EditJobClick);
            view.UpsellingClick += new UpsellingJobEventHandler(view_UpsellingClick);

            // The path is stored on both the view and the controller. Only the controller's copy
            // is changed later, through ImagesBasePath.
            this.view.ImagesBasePath = basePath;
			this.imagesBasePath = basePath;
			Appearance = appearance;

        }
        #endregion

        #region Colecciones
        /// <summary>
        /// Passes the available folders, albums, compositions, gifts and prints, plus the
        /// connectivity flag, straight to the view; nothing is kept here.
        /// </summary>
        public void setColecciones(FolderStruct[] folders, Album[] albums, Composition[] compositions, Gift[] gifts, Print[] prints, bool hasinternet)
        {
            this.view.setColecciones(folders, albums, compositions, gifts, prints,hasinternet);
        }
	#endregion

        #region Appearance
        /// <summary>
        /// Setting the appearance restyles the whole view at once: background images, fonts and
        /// colours for the labels, line colours, the footer gradient and all six buttons.
        /// </summary>
        public IAppearanceBase Appearance
        {
            get { return appearance; }
            set
            {
                // The cast means any other IAppearanceBase type throws InvalidCastException. A
                // null value passes the cast but fails at the first member read below.
                appearance = (iDeskMoreProductsAppearanceNew)value;

                #region Top
                // Each bitmap is loaded from resources by the name the appearance holds for it.
                this.view.AppTopPanelLeftImage = AppearanceManager.LoadResourceBitmap(appearance.AppTopPanelLeftImage);
                this.view.AppTopPanelTexture = AppearanceManager.LoadResourceBitmap(appearance.AppTopPanelTexture);
                this.view.BottomPanel.BackgroundImage = AppearanceManager.LoadResourceBitmap(appearance.AppBottomPanelTexture);
                this.view.AppTopPanelRightImage = AppearanceManager.LoadResourceBitmap(appearance.AppTopPanelRightImage);
                #endregion

                #region General
                this.view.BackColor = appearance.AppBackgroundColor.getColor();

                this.view.pnlMainPanel.BackgroundImage = AppearanceManager.LoadResourceBitmap(appearance.AppBackgroundImage);
                this.view.lbProductList.Font = appearance.AppSectionTitleFont.getFont();
                this.view.lbProductList.ForeColor = appearance.AppSectionTitleTextColor.getColor();
                this.view.lbUserInfo.Font = appearance.AppTextStyle1Font.getFont();
                this.view.lbUserInfo.ForeColor = appearance.AppTextStyle1Color.getColor();
                
                this.view.lblCartTotalSummary.Font = appearance.AppTextStyle1Font.getFont();
                this.view.lblCartTotalSummary.Appearance.ForeColor = appearance.AppTextStyle1Color.getColor();
                this.view.lblSummary.Font = appearance.AppTextStyle1Font.getFont();
                this.view.lblSummary.Appearance.ForeColor = appearance.AppTextStyle1Color.getColor();

                this.view.lbQuantity.Font = appearance.AppTextStyle1Font.getFont();
                this.view.lbQuantity.ForeColor = appearance.AppTextStyle1Color.getColor();
                this.view.lbDescription.Font = appearance.AppTextStyle1Font.getFont();
                this.view.lbDescription.ForeColor = appearance.AppTextStyle1Color.getColor();
                this.view.lbSubTotal.Font = appearance.AppTextStyle1Font.getFont();
                this.view.lbSubTotal.ForeColor = appearance.AppTextStyle1Color.getColor();
                this.view.lbTotal.Font = appearance.AppTextStyle1Font.getFont();
                this.view.lbTotal.ForeColor = appearance.AppTextStyle1Color.getColor();

                this.view.pnlHorizontalLine1.BackColor = appearance.HorizontalLineColor.getColor();
                this.view.pnlHorizontalLine2.BackColor = appearance.HorizontalLineColor.getColor();
                this.view.pnlHorizontalLineBottom.BackColor = appearance.HorizontalLineColor.getColor();
                
                this.view.pnlProductList.ContentAreaAppearance.BorderColor = appearance.HorizontalLineColor.getColor();

                this.view.grpBoxSummaryFooter.Appearance.BackColor = appearance.AppGradientStyle1_Colour1.getColor();
                this.view.grpBoxSummaryFooter.Appearance.BackColor2 = appearance.AppGradientStyle1_Colour2.getColor();

                // Both separators share the same image.
                this.view.pnlButtonSeparator1.BackgroundImage = AppearanceManager.LoadResourceBitmap(appearance.AppButtonSeparatorImage);
                this.view.pnlButtonSeparator2.BackgroundImage = AppearanceManager.LoadResourceBitmap(appearance.AppButtonSeparatorImage);

                // Style 3 buttons
                this.view.btnAddMoreProducts.LoadAppearance(appearance.AppBtnStyle3Font.getFont(),
                    appearance.AppBtnStyle3TextColor.getColor(),
                    appearance.AppBtnStyle3TextColorOver.getColor(),
                    AppearanceManager.LoadResourceBitmap(appearance.AppBtnStyle3BackgroundImage),
                    AppearanceManager.LoadResourceBitmap(appearance.AppBtnStyle1Image_AddProducts),
                    AppearanceManager.LoadResourceBitmap(appearance.AppBtnStyle3BackgroundImage),
                    AppearanceManager.LoadResourceBitmap(appearance.AppBtnStyle3BackgroundImage_ro));

                // Like the button above, this one takes the shared style-3 font, text colours and
                // background images, and only the icon image differs. The same holds for the two
                // buttons that follow.
                this.view.btnAddSavedProducts.LoadAppearance(appearance.AppBtnStyle3Font.getFont(),
                    appearance.AppBtnStyle3TextColor.getColor(),
                    appearance.AppBtnStyle3TextColorOver.getColor(),
                    AppearanceManager.LoadResourceBitmap(appearance.AppBtnStyle3BackgroundImage),
                    AppearanceManager.LoadResourceBitmap(appearance.AppBtnStyle1Image_AddSavedProducts),
                    AppearanceManager.LoadResourceBitmap(appearance.AppBtnStyle3BackgroundImage),
                    AppearanceManager.LoadResourceBitmap(appearance.AppBtnStyle3BackgroundImage_ro));

                this.view.btnEndOrder.LoadAppearance(appearance.AppBtnStyle3Font.getFont(),
                    appearance.AppBtnStyle3TextColor.getColor(),
                    appearance.AppBtnStyle3TextColorOver.getColor(),
                    AppearanceManager.LoadResourceBitmap(appearance.AppBtnStyle3BackgroundImage),
                    AppearanceManager.LoadResourceBitmap(appearance.AppBtnStyle1Image_EndOrder),
                    AppearanceManager.LoadResourceBitmap(appearance.AppBtnStyle3BackgroundImage),
                    AppearanceManager.LoadResourceBitmap(appearance.AppBtnStyle3BackgroundImage_ro));
 
                this.view.btnEmptyCart.LoadAppearance(appearance.AppBtnStyle3Font.getFont(),
                    appearance.AppBtnStyle3TextColor.getColor(),
                    appearance.AppBtnStyle3TextColorOver.getColor(),
                    AppearanceManager.LoadResourceBitmap(appearance.AppBtnStyle3BackgroundImage),
                    AppearanceManager.LoadResourceBitmap(appearance.AppBtnStyle1Image_EmptyCart),
                    AppearanceManager.LoadResourceBitmap(appearance.AppBtnStyle3BackgroundImage),
                    AppearanceManager.LoadResourceBitmap(appearance.AppBtnStyle3BackgroundImage_ro));
                // LoadStyle gives the navigation button a named style and icon and uses
                // imagesBasePath. After that, the font data is reset, and the font, colours,
                // normal and hover image paths and icon size are set explicitly.
                this.view.ButtonRight1.LoadStyle(this.imagesBasePath, IDeskButtonStyleNew.NextRightButton, AppearanceManager.LoadResourceBitmap(appearance.AppBtnStyle1Image_NextRight));
                this.view.ButtonRight1.Appearance.FontData.Reset();
                this.view.ButtonRight1.FontText = appearance.AppBtnStyle1Font.getFont();
                this.view.ButtonRight1.AppearanceForeColor = appearance.AppBtnStyle1TextColor.getColor();
                this.view.ButtonRight1.AppearanceImagePath = appearance.AppBtnStyle1Image_NextRight;
                this.view.ButtonRight1.HotTrackAppearanceForeColor = appearance.AppBtnStyle1TextColorOver.getColor();
                this.view.ButtonRight1.HotTrackAppearanceImagePath = appearance.AppBtnStyle1Image_NextRight_ro;
                this.view.ButtonRight1.ImageSize = new Size(40, 24);
                // ButtonRight2 gets the previous-left style and images through the same sequence
                // as ButtonRight1.
                this.view.ButtonRight2.LoadStyle(this.imagesBasePath, IDeskButtonStyleNew.PreviousLeftButton, AppearanceManager.LoadResourceBitmap(appearance.AppBtnStyle1Image_PreviousLeft));
                //Restablezco los appearence para que no tengan interferencia entre ultraButton
                this.view.ButtonRight2.Appearance.FontData.Reset();
                this.view.ButtonRight2.FontText = appearance.AppBtnStyle1Font.getFont();
                this.view.ButtonRight2.AppearanceForeColor = appearance.AppBtnStyle1TextColor.getColor();
                this.view.ButtonRight2.AppearanceImagePath = appearance.AppBtnStyle1Image_PreviousLeft;
                this.view.ButtonRight2.HotTrackAppearanceForeColor = appearance.AppBtnStyle1TextColorOver.getColor();
                this.view.ButtonRight2.HotTrackAppearanceImagePath = appearance.AppBtnStyle1Image_PreviousLeft_ro;
                this.view.ButtonRight2.ImageSize = new Size(40, 24);
                #endregion
            }
        }
	#endregion

		#region Events
        /// <summary>
        /// Re-raises the view's upsell request with the controller as sender, keeping the job ID
        /// and the chosen album.
        /// </summary>
        private void view_UpsellingClick(object sender, ulong jobID, fenvavik.ProductModel.Products.Album album)
        {
            if (UpsellingClick != null)
            {
                UpsellingClick(this, jobID, album);
            }
        }

        /// <summary>
        /// Works like the upsell forwarder for an edit request: only the job ID is passed on, with
        /// the controller as sender.
        /// </summary>
        private void view_EditJobClick(object sender, ulong jobID)
        {
            if (EditJobClick != null)
            {
                EditJobClick(this, jobID);
            }
        }


		
		/// <summary>
		/// The hover handlers show in lbUserInfo what the control under the mouse does.
		/// </summary>
		private void OnControlDeskOrderOutput_MouseHover(object sender, System.EventArgs e)
		{
			view.lbUserInfo.Text = localization.DefaultInfo;
		}
		private void OnProductList_MouseHover(object sender, System.EventArgs e)
		{
			view.lbUserInfo.Text = localization.Info_ProductList;
		}
		private void OnEndOrder_MouseHover(object sender, System.EventArgs e)
		{
			view.lbUserInfo.Text = localization.Info_EndOrder;
		}
		private void OnAddMoreProducts_MouseHover(object sender, System.EventArgs e)
		{
			view.lbUserInfo.Text = localization.Info_AddProduct;
		}
		private void OnAddSavedProducts_MouseHover(object sender, System.EventArgs e)
		{
			view.lbUserInfo.Text = localization.Info_AddProduct;
		}

		/// <summary>
		/// The navigation and click forwarders below pass on the original sender, the view's
		/// button. The job events above replace the sender with the controller.
		/// </summary>
		private void buttonRight1(object sender, System.EventArgs args)    { if (this.ButtonRight1 != null) ButtonRight1(sender, args); }
		private void buttonRight2(object sender, System.EventArgs args)    { if (this.ButtonRight2 != null) ButtonRight2(sender, args); }


		private void OnEmptyCart_Click(object sender, System.EventArgs e)
		{
            if (this.EmptyCartClick != null) EmptyCartClick(sender, e);
		}
		private void OnAddSavedProducts_Click(object sender, System.EventArgs e)			
		{
            if (AddSavedClick != null) AddSavedClick(sender, e);
		}
		private void OnAddMoreProducts_Click(object sender, System.EventArgs e)			
		{
			if (AddMoreClick != null) AddMoreClick(sender, e);
		}
		private void OnEndOrder_Click(object sender, System.EventArgs e)			
		{
			if (FinishClick != null) FinishClick(sender, e);
		}
        #endregion
		/// <summary>
		/// Disposes the view that the controller created. Members that reach the view should not be
		/// used after this.
		/// </summary>
		public void Dispose() { view.Dispose(); }
        #region ImagesBasePath
        /// <summary>
        /// Setting this changes only the controller's copy. The view keeps the path it got in the
        /// constructor, and the new value reaches the navigation buttons only when Appearance is
        /// next assigned.
        /// </summary>
        public string ImagesBasePath
        {
            set { this.imagesBasePath = value; }
			get { return this.imagesBasePath; }
		}

        #endregion

    }
}
