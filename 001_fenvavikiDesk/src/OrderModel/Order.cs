namespace fenvavik.OrderModel
{
    /// <summary>
    /// The order in the cart: its jobs and its total.
    /// </summary>
    public class Order
    {
        private Job[] jobList;
        private double orderPriceAmount;

        public Job[] JobList { get { return jobList; } set { jobList = value; } }
        public double OrderPriceAmount { get { return orderPriceAmount; } set { orderPriceAmount = value; } }

        /// <summary>
        /// Sets the total to the sum of the prices of the jobs not deleted (status 5).
        /// </summary>
        public void ActualizaOrderPriceAmount()
        {
            double total = 0;
            if (jobList != null)
            {
                foreach (Job job in jobList)
                {
                    if (job.StatusID != 5)
                        total += job.JobPriceAmount;
                }
            }
            orderPriceAmount = total;
        }
    }
}
