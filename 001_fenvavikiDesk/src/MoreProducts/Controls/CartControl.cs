/*
 * Shows an order's jobs as a vertical list of CartItem rows inside a scrolling panel.
 * setColecciones supplies the product arrays used to find each job's product and thumbnail, and
 * the setters supply shared settings. Both must come before LoadData, because their values are
 * handed to each row when it is built. Row events come back through private handlers, which update
 * the order's totals or re-stack the rows and then raise this control's own events with itself as
 * sender.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using fenvavik.iDesk.MoreProducts.Events;
using fenvavik.OrderModel;
using System.Drawing;
using fenvavik.ProductModel.Products;
using fenvavik.ProductModel;

namespace fenvavik.iDesk.MoreProducts.Controls
{
    public class CartControl : UserControl
    {
        /// <summary>
        /// Passed to each CartItem when LoadData builds it, so changing it later affects only rows
        /// built by a later LoadData.
        /// </summary>
        private bool readOnly = false;
        /// <summary>
        /// Handed to every CartItem built by LoadData, the same way readOnly is.
        /// </summary>
        private fenvavik.utils.Database.AccessDatabase database = null;
        private iDeskMoreProductsLocalizationNew locale;
        private iDeskMessageBoxControllerNew oMessageBoxControl;
        private string imagesBasePath;
        private string currencyFormat;
        private fenvavik.ProductModel.FolderStruct[] folders;
        private fenvavik.ProductModel.Products.Album[] albums;
        private fenvavik.ProductModel.Products.Composition[] compositions;
        private CartItem cartItem1;
        private fenvavik.ProductModel.Products.Gift[] gifts;
        private fenvavik.ProductModel.Products.Print[] prints;
        private fenvavik.OrderModel.Order order;
        private Panel pnlCartItems;
        private System.ComponentModel.IContainer components = null;

        public CartControl()
        {
            InitializeComponent();
        }
        
        public iDeskMoreProductsLocalizationNew Locale
        {
            set
            {
                locale = value;
            }
        }

        public iDeskMessageBoxControllerNew MessageBoxControl
        {
            set
            {
                oMessageBoxControl = value;
            }
        }
        
        public string ImagesBasePath
        {
            set
            {
                imagesBasePath = value;
            }
        }

        public string CurrencyFormat
        {
            set
            {
                currencyFormat = value;
            }
        }
        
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

        public fenvavik.utils.Database.AccessDatabase Database
        {
            get
            {
                return database;
            }
            set
            {
                database = value;
            }
        }
        
        /// <summary>
        /// Only keeps the array references; nothing is copied, and rows already on screen are not
        /// rebuilt.
        /// </summary>
        public void setColecciones(fenvavik.ProductModel.FolderStruct[] folders, fenvavik.ProductModel.Products.Album[] albums, fenvavik.ProductModel.Products.Composition[] compositions, fenvavik.ProductModel.Products.Gift[] gifts, fenvavik.ProductModel.Products.Print[] prints, bool hasinternet)
        {
            this.folders = folders;
            this.albums = albums;
            this.compositions = compositions;
            this.gifts = gifts;
            this.prints = prints;
        }

        /// <summary>
        /// Chooses which array to search from the job's WorkType, and any type other than ALBUM,
        /// COMPOSITION or GIFT searches prints. Returns the first item whose CodigoProducto equals
        /// the job's LocalProductCode, or null when the array is null or nothing matches.
        /// </summary>
        private Product FindJobProduct(Job job)
        {
            if (job.WorkType == "ALBUM")
            {
                if (albums != null)
                {   
                    foreach (Album album in albums)
                    {
                        if (album.CodigoProducto == job.LocalProductCode)
                            return album;
                    }  
                }
            }
            else if (job.WorkType == "COMPOSITION")
            {
                if (compositions != null)
                {
                    foreach (Composition composition in compositions)
                    {
                        if (composition.CodigoProducto == job.LocalProductCode)
                            return composition;
                    }  
                }                
            }
            else if (job.WorkType == "GIFT")
            {
                if (gifts != null)
                {
                    foreach (Gift gift in gifts)
                    {
                        if (gift.CodigoProducto == job.LocalProductCode)
                            return gift;
                    }  
                }                
            }
            else
            {
                if (prints != null)
                {
                    foreach (Print print in prints)
                    {
                        if (print.CodigoProducto == job.LocalProductCode)
                            return print;
                    }  
                }                
            }
            return null;
        } 

        /// <summary>
        /// Matches in the same way as FindJobProduct but returns the thumbnail path. It has no
        /// prints branch, so print jobs, unmatched codes and null arrays all give an empty string.
        /// </summary>
        private string FindJobImage(Job job)
        {
            if (job.WorkType == "ALBUM")
            {
                if (albums != null)
                {   
                    foreach (Album album in albums)
                    {
                        if (album.CodigoProducto == job.LocalProductCode)
                            return album.PathMiniatura;
                    }  
                }
            }
            else if (job.WorkType == "COMPOSITION")
            {
                if (compositions != null)
                {
                    foreach (Composition composition in compositions)
                    {
                        if (composition.CodigoProducto == job.LocalProductCode)
                            return composition.PathMiniatura;
                    }  
                }                
            }
            else if (job.WorkType == "GIFT")
            {
                if (gifts != null)
                {
                    foreach (Gift gift in gifts)
                    {
                        if (gift.CodigoProducto == job.LocalProductCode)
                            return gift.PathMiniatura;
                    }  
                }                
            }
            return "";
        }

        /// <summary>
        /// Rebuilds the list from scratch: ClearCart runs first, so calling this again replaces the
        /// rows instead of adding to them. The order is kept even when it is null.
        /// </summary>
        public void LoadData(fenvavik.OrderModel.Order orderdata)
        {
            ClearCart();
            order = orderdata;
            if (order == null)
                return;
            if (order.JobList == null)
                return;

            int y = 0;
            for (int i = 0; i < order.JobList.Length; i++)
            {
                // Jobs with StatusID 5 get no row. The same test is used when rows are re-stacked
                // after a delete.
                if (order.JobList[i].StatusID != 5)
                {
                    Product product = FindJobProduct(order.JobList[i]);
                    string image = FindJobImage(order.JobList[i]);
                    CartItem item = new CartItem(database, product, order, order.JobList[i], readOnly, image, imagesBasePath, currencyFormat, locale, oMessageBoxControl);
                    item.Location = new Point(0, y);
                    // Rows stand at their computed offsets, in job order, as wide as the panel.
                    item.Width = pnlCartItems.ClientSize.Width;
                    item.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    item.JobQuantityChanges += new ChangeJobQuantityEventHandler(item_JobQuantityChanges);
                    item.EditJobClick += new EditJobQuantityEventHandler(item_EditJobClick);
                    item.DeleteJobClick += new DeleteJobEventHandler(item_DeleteJobClick);
                    item.UpsellingClick += new UpsellingEventHandler(item_UpsellingClick);
                    // The four handlers are attached before Initialize and before the row is added
                    // to the panel.
                    item.Initialize();
                    pnlCartItems.Controls.Add(item);
                    // Each row starts 5 pixels below the one before it; with rows 50 high, the
                    // offsets are 0, 55 and 110.
                    y += item.Height + 5;
                }
            }
        }
        /// <summary>
        /// All four events are raised with this control as sender, not the CartItem.
        /// </summary>
        public event ChangeJobQuantityEventHandler JobQuantityChanges;
        public event DeleteJobEventHandler DeleteJobClick;
        public event EditJobQuantityEventHandler EditJobClick;
        public event UpsellingEventHandler UpsellingClick;

        private void item_UpsellingClick(object sender, CartEventArgs args)
        {
            if (UpsellingClick != null)
            {
                UpsellingClick(this, args);
            }
        }

        private void item_EditJobClick(object sender, CartEventArgs args)
        {
            if (EditJobClick != null)
            {
                EditJobClick(this, args);
            }
        }

        /// <summary>
        /// Hides the sender row and then re-stacks the rows in panel order, using the same 5-pixel
        /// gap as LoadData. The hidden row is skipped only if its job's StatusID is 5 at that
        /// point. The order's amounts are updated before listeners hear about it.
        /// </summary>
        private void item_DeleteJobClick(object sender, CartEventArgs args)
        {
            CartItem cartitem = sender as CartItem;
            if (cartitem != null)
            {
                cartitem.Visible = false;
            }

            int y = 0;
            for (int i = 0; i < pnlCartItems.Controls.Count; i++)
            {
                Control c = pnlCartItems.Controls[i];
                CartItem item = c as CartItem;
                if (item != null)
                {
                    Job job = item.Job;
                    if (job.StatusID != 5)
                    {
                        c.Location = new Point(0, y);
                        y += c.Height + 5;
                    }
                }
            }
            
            // Uses the order stored by LoadData.
            order.ActualizaOrderPriceAmount();

            if (DeleteJobClick != null)
            {
                DeleteJobClick(this, args);
            }
        }

        /// <summary>
        /// Updates the order's amounts first, so listeners see the new totals. Only args.Job is
        /// forwarded, in a fresh CartEventArgs.
        /// </summary>
        private void item_JobQuantityChanges(object sender, CartEventArgs args)
        {
            order.ActualizaOrderPriceAmount();

            if (JobQuantityChanges != null)
            {
                JobQuantityChanges(this, new CartEventArgs(args.Job));
            }
        }

        /// <summary>
        /// Linear scan of the panel's CartItem rows that returns the first whose job has the given
        /// JobID, or null if none has.
        /// </summary>
        private CartItem FindCartItemByJobId(ulong jobID)
        {
            for (int i = 0; i < pnlCartItems.Controls.Count; i++)
            {
                Control c = pnlCartItems.Controls[i];
                if (c is CartItem)
                {
                    CartItem item = c as CartItem;
                    if (item.Job.JobID == jobID)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Walks backwards because each Remove shifts the indexes of the later controls. Only
        /// CartItem controls are removed and disposed, which includes the designer-made cartItem1.
        /// </summary>
        public void ClearCart()
        {
            for (int i = pnlCartItems.Controls.Count - 1; i >= 0; i--)
            {
                Control c = pnlCartItems.Controls[i];
                if (c is CartItem)
                {
                    pnlCartItems.Controls.Remove(c);
                    c.Dispose();
                }
            }
        }

        /// <summary>
        /// Disposes the designer container and then lets the base class dispose the child controls
        /// still in the panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a white, auto-scrolling panel that fills the control and holds one placeholder
        /// row. That placeholder is removed by the first ClearCart, which every LoadData call
        /// starts with.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlCartItems = new System.Windows.Forms.Panel();
            this.cartItem1 = new CartItem();
            this.pnlCartItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCartItems
            // 
            this.pnlCartItems.AutoScroll = true;
            this.pnlCartItems.BackColor = System.Drawing.Color.White;
            this.pnlCartItems.Controls.Add(this.cartItem1);
            this.pnlCartItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCartItems.Location = new System.Drawing.Point(0, 0);
            this.pnlCartItems.Name = "pnlCartItems";
            this.pnlCartItems.Size = new System.Drawing.Size(768, 240);
            this.pnlCartItems.TabIndex = 0;
            // 
            // cartItem1
            // 
            this.cartItem1.BackColor = System.Drawing.Color.White;
            this.cartItem1.Location = new System.Drawing.Point(0, 0);
            this.cartItem1.Name = "cartItem1";
            this.cartItem1.Size = new System.Drawing.Size(768, 50);
            this.cartItem1.TabIndex = 0;
            // 
            // CartControl
            // 
            this.Controls.Add(this.pnlCartItems);
            this.Name = "CartControl";
            this.Size = new System.Drawing.Size(768, 240);
            this.pnlCartItems.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
