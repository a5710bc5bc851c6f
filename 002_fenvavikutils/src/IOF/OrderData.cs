#region Using Directives

using System;
using System.Xml;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

#endregion

namespace fenvavik.utils.IOF {
	/// <summary>
	/// Order Data class manage the structure and information of a Order Data defined in the IOF Specification
	/// The structure of a OrderData object is as follow:
	/// 
	/// <OrderData>				//Root Node
	///      <OrderID>			//Unique identifier in the SPI
	///      <SessionID>		//Unique identifier of the client, it is the GUID of the client's computer.
	///      <PickPointKey>		//Unique identifier of the Pick Point
	///      <EnvelopeName>		//sets the name of the envelope, for logging purposes
	///      <DealerOrderNumber>//Dealer order number
	///      <DealerSaleNumber>	//Additional order number
	///      <AssemblyTime>		//Assembly time
	///      <FrameList>		//List of Frame objects
	///      <JobList>			//List of Job objects
	///      <OrderPriceAmount>	//Price amount in the local currency
	///      <PromotionCode>	//valid promotion code in the SPI
	///      <PromotionDiscount>//discount
	///      <OrderTaxAmount>	//Tax amount in the local currency
	/// <OrderData/>
	/// </summary>
	[XmlRoot("OrderData", Namespace="", IsNullable=false)]
	public class OrderData:IValidate{

		#region Private Members
		/// <summary>
		/// Order Data contains the following properties:
		/// <ul>
		///		<li>Order ID</li>
		///		<li>fenvavikSoftwareID</li>
		///		<li>sessionID</li>
		///		<li>assemblyTime</li>
		///		<li>dealerOrderNumber</li>
		///		<li>creationDateAndTime</li>
		///		<li>orderPriceAmount</li>
		///		<li>promotionPriceDiscount</li>
		///		<li>originalDealerOrderNumber</li>
		///		<li>orderTaxAmount</li>
		///		<li>orderTaxDescription</li>
		///		<li>numberOfJobs</li>
		///		<li>numberOfFrames</li>
		///		<li>jobList</li>
		///		<li>frameList</li>
		///	</ul>
		/// </summary>
		private ulong orderID;	
		private string sessionID = string.Empty;
		private string assemblyTime = string.Empty;
		private int fenvavikSoftwareID;		
		private string dealerOrderNumber = null;
		private string dealerSaleNumber = string.Empty;		
		private IOFDateTime creationDateAndTime = null;
		private float orderPriceAmount;
		private float promotionPriceDiscount;
		private string originalDealerOrderNumber = string.Empty;
		private float orderTaxAmount;
		private string orderTaxDescription = null;
		private uint numberOfJobs;
		private uint numberOfFrames;
		private ArrayList jobList = null;
		private ArrayList frameList = null;
		private string envelopeName = null;
		private string pickPointKey = null;
		private string promotionCode = null;
		#endregion

		#region Constructor Method
		/// <summary>
		/// Basic constructor
		/// </summary>
		public OrderData(){
			// The XmlSerializer runs this constructor before it applies elements, so these
			// defaults remain for elements missing from the file.
			orderID = 0;
			dealerOrderNumber = "";
			creationDateAndTime = new IOFDateTime();
			orderPriceAmount = 0;
			orderTaxAmount = 0; 
			orderTaxDescription = "";
			numberOfJobs = 0;
			fenvavikSoftwareID = 2;		
			// Both lists are created here and their setters reject null, so the frame and job
			// methods never meet a null list.
			jobList = new ArrayList();
			frameList = new ArrayList();		
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Property that returns and sets the Order ID
		/// </summary>
		[XmlElement("OrderID")]
		public ulong OrderID {
			get{
				return (orderID);
			}
			set{
				orderID = value;
			}
		}		
		
		/// <summary>
		/// Property that returns and sets the Original Dealer Order Number
		/// </summary>
		[XmlElement("OriginalDealerOrderNumber")]
		public string OriginalDealerOrderNumber {
			get{
				return (originalDealerOrderNumber);
			}
			set{
				// A null value is ignored and the previous value is kept. This applies to every
				// string setter here that checks for null.
				if (value != null){
					originalDealerOrderNumber = value;
				}
			}
		}		

		/// <summary>
		/// Property that returns and sets the Dealer Order Number
		/// </summary>
		[XmlElement("DealerOrderNumber")]
		public string DealerOrderNumber {
			get{
				return (dealerOrderNumber);
			}
			set{
				if (value != null){
					dealerOrderNumber = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Dealer Sale Number
		/// </summary>
		[XmlElement("DealerSaleNumber")]
		public string DealerSaleNumber {
			get{
				return (dealerSaleNumber);
			}
			set{
				// Unlike DealerOrderNumber, this setter accepts null.
				dealerSaleNumber = value;
			}
		}
		
		/// <summary>
		/// Property that returns and sets the Creation Date and Time
		/// </summary>
		[XmlElement("CreationDateAndTime")]
		public IOFDateTime CreationDateAndTime {
			get{
				return (creationDateAndTime);
			}
			set{
				if (value != null){
					creationDateAndTime = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Order Price Amount
		/// </summary>
		[XmlElement("OrderPriceAmount")]
		public float OrderPriceAmount {
			// Validate overwrites this with the sum of job prices, so a value set here only lasts
			// until the next change to the lists.
			get{
				return (orderPriceAmount);
			}
			set{
				// Negative values are silently ignored and the previous amount is kept. The
				// discount and tax setters follow the same rule.
				if (value >= 0){
					orderPriceAmount = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Promotion Amount
		/// </summary>
		[XmlElement("PromotionDiscount")]
		public float PromotionDiscount {
			get{
				return (promotionPriceDiscount);
			}
			set{
				if (value >= 0){
					promotionPriceDiscount = value;
				}
			}
		}
		
		/// <summary>
		/// Property that returns and sets the Order Tax Amount
		/// </summary>
		[XmlElement("OrderTaxAmount")]
		public float OrderTaxAmount {
			get{
				return (orderTaxAmount);
			}
			set{
				if (value >= 0){
					orderTaxAmount = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Order Tax Description
		/// </summary>
		[XmlElement("OrderTaxDescription")]
		public string OrderTaxDescription {
			get{
				return (orderTaxDescription);
			}
			set{
				if (value != null){
					orderTaxDescription = value;
				}
			}
		}

		/// <summary>
		/// Property that sets and gets the Envelope Name
		/// </summary>
		public string EnvelopeName{
			// There is no XmlElement attribute here, but the public property is still serialized
			// under the element name EnvelopeName.
			get{
				return (envelopeName);
			}
			set{
				envelopeName = value;
			}
		}

		/// <summary>
		/// Property that sets and gets the Pick Point Key
		/// </summary>
		[XmlElement("PickPointKey")]
		public string PickPointKey{
			get{
				return (pickPointKey);
			}
			set{
				pickPointKey = value;
			}
		}

		/// <summary>
		/// Property that returns and sets the Number of Jobs
		/// </summary>
		[XmlElement("NumberOfJobs")]
		public uint NumberOfJobs {
			// Validate recomputes this from the list. A value loaded from XML stays until Validate
			// runs.
			get{
				return (numberOfJobs);
			}
			set{
				numberOfJobs = value;
			}
		}

		[XmlElement("NumberOfFrames")]
		public uint NumberOfFrames{
			get{
				return (numberOfFrames);
			}
			set{
				numberOfFrames = value;
			}
		}

		/// <summary>
		/// Property that returns and sets the Fenvavik Software ID
		/// </summary>
		[XmlElement("FenvavikSoftwareID")]
		public int FenvavikSoftwareID {
			get{
				return (fenvavikSoftwareID);
			}
			set{
				fenvavikSoftwareID = value;			
			}
		}

		/// <summary>
		/// Property that returns and sets the Session ID
		/// </summary>
		[XmlElement("SessionID")]
		public string SessionID{
			get{
				return (sessionID);
			}
			set{
				sessionID = value;
			}
		}

		/// <summary>
		/// Property that returns and sets the Assembly Time
		/// </summary>
		[XmlElement("AssemblyTime")]
		public string AssemblyTime{
			get{
				return (assemblyTime);
			}
			set{
				assemblyTime = value;
			}
		}		

		/// <summary>
		/// Property that returns and sets the Frame List
		/// </summary>
		[XmlArray("FrameList")]
		[XmlArrayItem("Frame", typeof (Frame))]		
		public ArrayList FrameList {
			get{
				return (frameList);
			}
			set{
				// Assigning a list here does not call Validate, so the counts and price can be
				// stale until it does.
				if (value != null){
					frameList = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Job List
		/// </summary>
		[XmlArray("JobList")]
		[XmlArrayItem("Job", typeof (Job))]
		public ArrayList JobList {
			get{
				return (jobList);
			}
			set{
				if (value != null){
					jobList = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Promotion Code
		/// </summary>
		[XmlElement("PromotionCode")]
		public string PromotionCode {
			get{
				return (promotionCode);
			}
			set{
				promotionCode = value;
			}
		}
		
		#endregion

		#region Public Method
		/// <summary>
		/// Function that Add a new frame 
		/// </summary>
		public virtual Frame AddNewFrame(){
			Frame frame = new Frame();
			// Numbers are 1-based while indexes are 0-based. For example, with 3 frames in the
			// list the new frame gets Number 4.
			frame.Number = (uint)(frameList.Count + 1);
			frameList.Add(frame);
			Validate();
			return (frame);
		}


		/// <summary>
		/// Function that add an existing Frame
		/// </summary>
		/// <param name="frame">Frame object</param>
		public virtual void AddFrame(Frame frame){
			// The frame keeps whatever Number it already has; it is not renumbered.
			if (frame == null){return;}
			frameList.Add(frame);	
			Validate();
		}

		/// <summary>
		/// Function that returns the frames to which correspond the
		/// specifies file name
		/// </summary>
		public virtual uint GetFrame(string imageName){
			Frame frame = null;
			// This returns the frame Number, not its index. 0 means no match, a value AddNewFrame
			// never assigns.
			for (int i = 0; i < frameList.Count; i++){
				frame =(Frame) frameList[i];
				if (imageName == frame.ImageName){
					return frame.Number;
				}
			}
			return 0;
		}
		
		/// <summary>
		/// Returns the first match, or -1 when no frame has that ImageID.
		/// </summary>
		public int GetFrameNumberByID(string name)
		{
			foreach (Frame aFrame in frameList)
			{
				if (aFrame.ImageID == name)
				{
					return (int)aFrame.Number;
				}
			}
			return -1;
		}

		/// <summary>
		/// Function that gets the Frame by its index
		/// </summary>
		/// <param name="index">Index of the wanted Frame</param>
		/// <returns>The Frame</returns>
		public virtual Frame GetFrame(uint index){
			Frame frame = null;
			// index is a 0-based position, not Frame.Number. Out of range gives null.
			if (index < frameList.Count){
				frame = (Frame)frameList[(int)index];
			}
			return (frame);
		}

		public Frame GetFrameByID(uint frameID)
		{
			// This matches on Number, not position.
			foreach (Frame aFrame in frameList)
			{
				if (aFrame.Number == frameID)
				{
					return aFrame;
				}
			}
			return null;
		}

		/// <summary>
		/// Function that sets the specified Frame by its index
		/// </summary>
		/// <param name="index">Desired index</param>
		/// <param name="frame">The Frame to replace</param>
		public virtual void SetFrame(uint index, Frame frame){
			if (frame == null){return;}
			if (index < frameList.Count){
				frameList[(int)index] = frame;					
				Validate();				
			}			
		}

		/// <summary>
		/// Gets all the frames
		/// </summary>
		/// <returns>An array of Frames</returns>
		public virtual Frame[] GetFrames(){
			Frame[] frameArray = null;		
			// An empty list gives null, not an empty array. The same holds for GetJobs.
			if (frameList.Count > 0){
				frameArray = new Frame[frameList.Count];
				for (int i = 0; i < frameList.Count; i++){
					frameArray[i] =(Frame)frameList[i];
				}
			}
			return (frameArray);
		}

		/// <summary>
		/// Sets the Frames from an array of Frames
		/// </summary>
		/// <param name="frames">An array of frames</param>
		public virtual void SetFrames(Frame [] frames){
			// A null array leaves the list untouched. Null entries are dropped, so the list can
			// end up shorter than the array.
			if (frames != null){
				frameList.Clear();
				for (int i = 0; i < frames.Length;i++){
					if (frames[i] != null){
						frameList.Add(frames[i]);
					}
				}
				Validate();
			}
			
		}

		/// <summary>
		/// Delete the frame specified by its index
		/// </summary>
		public virtual void RemoveFrame(uint index){
			if (index < frameList.Count){
				// Later frames shift down one index, but their Numbers are unchanged.
				frameList.RemoveAt((int)index);
				Validate();
			}
		}
			
		/// <summary>
		/// Deletes all the frames
		/// </summary>
		public virtual void RemoveFrames(){
			frameList.Clear();
			Validate();
		}

		/// <summary>
		/// Function that Add a new job 
		/// </summary>
		public virtual Job AddNewJob(){
			Job job = new Job();
			// Jobs are numbered like frames: 1-based, count plus one.
			job.JobNumber = (uint)(jobList.Count + 1);
			jobList.Add(job);			
			Validate();
			return (job);
		}

		/// <summary>
		/// Function that add an existing Job
		/// </summary>
		/// <param name="job">Job object</param>
		public virtual void AddJob(Job job){
			if (job == null){return;}
			jobList.Add(job);	
			Validate();
		}

		/// <summary>
		/// Function that gets the Job by its index
		/// </summary>
		/// <param name="index">Index of the wanted Job</param>
		/// <returns>The Job</returns>
		public virtual Job GetJob(uint index){
			Job job = null;
			if (index < jobList.Count){
				job = (Job)jobList[(int)index];
			}
			return (job);
		}

		/// <summary>
		/// Retourne le job correspondant à la productCode specifiée
		/// </summary>
		public virtual Job GetJob(string LocalProductCode){
			// Returns the first job whose LocalProductCode matches, or null when none does.
			foreach(Job job in this.jobList){
				if (job.FrameWork.LocalProductCode == LocalProductCode){
					return (job);
				}
			}
			return (null);
		}


		/// <summary>
		/// Function that sets the specified Job by its index
		/// </summary>
		/// <param name="index">Desired index</param>
		/// <param name="job">The Job to replace</param>
		public virtual void SetJob(uint index, Job job){
			if (job == null){return;}
			if (index < jobList.Count){
				jobList[(int)index] = job;	
				Validate();	
			}			
		}

		/// <summary>
		/// Gets all the Jobs
		/// </summary>
		/// <returns>An array of Jobs</returns>
		public virtual Job[] GetJobs(){
			Job[] jobArray = null;		
			if (jobList.Count > 0){
				jobArray = new Job[jobList.Count];
				for (int i = 0; i < jobList.Count; i++){
					jobArray[i] =(Job)jobList[i];
				}
			}
			return (jobArray);
		}


		/// <summary>
		/// Sets the Jobs from an array of Jobs
		/// </summary>
		/// <param name="jobs">An array of Jobs</param>
		public virtual void SetJobs(Job [] jobs){
			if (jobs != null){
				jobList.Clear();
				for (int i = 0; i < jobs.Length;i++){
					if (jobs[i] != null){
						jobList.Add(jobs[i]);
					}
				}
				Validate();
			}
		}

		/// <summary>
		/// Delete the job specified by its index
		/// </summary>
		public virtual void DeleteJob(uint index){
			if (index < jobList.Count){
				jobList.RemoveAt((int)index);				
				Validate();
			}
		}
		
		/// <summary>
		/// Deletes all the jobs
		/// </summary>
		public virtual void RemoveJobs(){
			jobList.Clear();
			Validate();
		}
		
		#endregion

		#region Validation

		/// <summary>
		/// This recomputes the derived fields. For example, jobs priced 2.5 and 4 give an order
		/// price of 6.5, with the discount and tax left out. Every list-changing method here calls
		/// it. Changes made directly through JobList or FrameList need an explicit call.
		/// </summary>
		public virtual void Validate(){
			orderPriceAmount = 0;
			foreach (Job job in jobList){
				orderPriceAmount += job.JobPriceAmount;
			}
			
			numberOfFrames = (uint)frameList.Count;
			numberOfJobs = (uint)jobList.Count;
		}

		public virtual void ValidateAll(){
			// Jobs are validated first so that their prices are current before they are summed.
			foreach (Job job in jobList){
				job.ValidateAll();
			}
			Validate();
		}	
		#endregion
		
	}
}
