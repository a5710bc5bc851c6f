namespace fenvavik.OrderModel
{
    /// <summary>
    /// A job of the order. StatusID 2 marks a job in error and 5 a deleted one. Print jobs count
    /// PrintsRequested; the other work types count JobQuantity.
    /// </summary>
    public class Job
    {
        private ulong jobID;
        private int statusID;
        private string workType = "PRINT";
        private string localProductCode = "";
        private string localProductCodeDescription = "";
        private string projectTitle = "";
        private int printsRequested = 1;
        private int jobQuantity = 1;
        private double jobPriceAmount;
        private int printedSheets;
        private string[] framesJobList;

        public ulong JobID { get { return jobID; } set { jobID = value; } }
        public int StatusID { get { return statusID; } set { statusID = value; } }

        /// <summary>
        /// PRINT, ALBUM, COMPOSITION or GIFT.
        /// </summary>
        public string WorkType { get { return workType; } set { workType = value; } }
        public string LocalProductCode { get { return localProductCode; } set { localProductCode = value; } }
        public string LocalProductCodeDescription { get { return localProductCodeDescription; } set { localProductCodeDescription = value; } }
        public string ProjectTitle { get { return projectTitle; } set { projectTitle = value; } }
        public int PrintsRequested { get { return printsRequested; } set { printsRequested = value; } }
        public int JobQuantity { get { return jobQuantity; } set { jobQuantity = value; } }

        /// <summary>
        /// The price of the whole job.
        /// </summary>
        public double JobPriceAmount { get { return jobPriceAmount; } set { jobPriceAmount = value; } }
        public int PrintedSheets { get { return printedSheets; } set { printedSheets = value; } }

        /// <summary>
        /// The images of the job, one per frame.
        /// </summary>
        public string[] FramesJobList { get { return framesJobList; } set { framesJobList = value; } }
    }
}
