using System.IO;


namespace fenvavik.utils.WebDownload
{
    /// <summary>
    /// Writes one URL to one file, or hands the bytes to CompleteCallback instead when a handler is
    /// attached.
    /// </summary>
    public class DownloadThread
	{
        //---------------------------------------------------------
        // Delegates
        //---------------------------------------------------------
        public event DownloadCompleteHandler CompleteCallback;
        /// <summary>
        /// Forwarded to WebDownload, which raises it from its read callback thread.
        /// </summary>
        public event DownloadProgressHandler ProgressCallback;
        //---------------------------------------------------------
        // Properties
        //---------------------------------------------------------
        public string _downloadUrl = "";
        public string _targetFileName = "";
        //---------------------------------------------------------
        public string DownloadUrl
        {
            get { return _downloadUrl; }
            set { _downloadUrl = value; }
        }

        public string TargetFileName
        {
            get { return _targetFileName; }
            set { _targetFileName = value; }
        }
            
        //---------------------------------------------------------
        public void Download()
        {
           
            // The target file is created, and any existing file truncated, before the URL is
            // checked, so an empty URL still leaves an empty file. The file is closed whatever
            // happens, and a failed download reaches the caller.
            // Create new FileStream to receive file.
            using (FileStream out_file = new FileStream(_targetFileName, FileMode.Create, FileAccess.Write))
            {

                // Download the file.

                if (DownloadUrl != "")
                {
                    WebDownload web_download = new WebDownload();
                    byte[] download = web_download.Download(DownloadUrl, ProgressCallback);
                    
                    // Send to callback
                    if (CompleteCallback != null)
                    {
                        // When a handler is attached, the bytes are not written to the file.
                        CompleteCallback(this._targetFileName, download);
                    }
                    else
                    {                   // Write out received bytes.
                        out_file.Write(download, 0, download.Length);
                        out_file.Flush();
                        out_file.Close();
                    }
                }
            }
       }
   
     }
}
