/*
 * Carries a job and an optional upsell album to event handlers. The one-argument constructor
 * leaves the album null, and neither value can be changed after construction.
 */
using System;
using fenvavik.OrderModel;
using fenvavik.ProductModel.Products;

namespace fenvavik.iDesk.MoreProducts.Events
{
    public class CartEventArgs : EventArgs
    {
        Job job;
        Album upsellalbum;

        public CartEventArgs(Job job,Album upsellalbum)
        {
            this.job = job;
            this.upsellalbum = upsellalbum;
        }
        public CartEventArgs(Job job):this(job,null) {}

        public Job Job { get { return job; } }

        public Album UpsellAlbum { get { return upsellalbum; } }
    }  
}
