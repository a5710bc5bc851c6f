using System;
using System.Net;
using System.Threading;
using System.IO;
using System.Collections;

namespace fenvavik.utils.WebDownload
{
    /// <summary>
    /// Turns the asynchronous request and read calls into a blocking call by waiting on allDone.
    /// </summary>
    public class WebDownload
    {
        /// <summary>
        /// Shared by all downloads on this instance, so one instance runs one download at a time.
        /// </summary>
        public ManualResetEvent allDone = new ManualResetEvent(false);
        /// <summary>
        /// Each asynchronous read asks for at most this many bytes.
        /// </summary>
        const int BUFFER_SIZE = 1024;		

        public byte[]		Download(string url, DownloadProgressHandler progressCB)
        {
            // Reset before the request so that a Set left over from an earlier download does not
            // release the wait early.
            allDone.Reset();
            // Parse the URL and create the request.
            Uri		uri = new Uri(url);
            WebRequest	web_request = WebRequest.Create(uri);
            // Create a data structure to pass info into async callback.
            DownloadInfo	download_info = new DownloadInfo();
            download_info.Request = web_request;
            // Stored on DownloadInfo so the read callback can report progress without a reference
            // to this object.
            download_info.ProgressCallback += progressCB;
// Issue the request.
            web_request.BeginGetResponse( new AsyncCallback(ResponseCallback), download_info);

            // Wait here for response.
            allDone.WaitOne();
            // A failed request or read reaches the caller.
            if(download_info.Error != null)
                throw download_info.Error;

            // Return the downloaded bytes.
            if(download_info.useFastBuffers)
                return download_info.dataBufferFast;
            else
            {
                // The slow path stores bytes in an ArrayList, so they are copied back into an
                // array here.
                byte[]	swap = new byte[download_info.dataBufferSlow.Count];
                for( int i = 0; i < download_info.dataBufferSlow.Count; i++)
                    swap[i] = (byte)download_info.dataBufferSlow[i];
                return swap;
            }
        }

		// Callback invoked when the response has been recieved.
        private void ResponseCallback(IAsyncResult ar)
        {
            // Fetch the custom data structure from IASyncResult.
            DownloadInfo	download_info = (DownloadInfo) ar.AsyncState;

            try
            {
                // Get the original WebRequest object.
                WebRequest	web_request = download_info.Request;

                // Create the Response object.
                WebResponse	web_response = web_request.EndGetResponse(ar);

				// Find the data size if present in headers.
                String content_length = web_response.Headers["Content-Length"];

                // A known length allows one preallocated array; without it the bytes are appended one
                // at a time.
                if (content_length != null) 
                {
                    // Convert.ToInt32 means a length above int.MaxValue cannot be held in the single
                    // array.
                    download_info.dataLength = Convert.ToInt32(content_length);
                    download_info.dataBufferFast = new byte[download_info.dataLength];
                }
                else
                {
                    // Set only when there is no length; the fast buffer must otherwise be the default
                    // path.
                    download_info.useFastBuffers = false;
                    download_info.dataBufferSlow = new ArrayList(BUFFER_SIZE);
                
                }

                // Create a stream for reading from response stream.
                Stream response_stream = web_response.GetResponseStream();
                // Kept on DownloadInfo because ReadCallBack needs the same stream to end each read and
                // start the next.
                download_info.ResponseStream = response_stream;

                // Asynchronously read the stream.
                response_stream.BeginRead( download_info.BufferRead, 0, BUFFER_SIZE,
                    new AsyncCallback(ReadCallBack), download_info);
            }
            catch(Exception ex)
            {
                // An error status or a failed connection ends the wait with the error, and the
                // error's response is closed.
                WebException web_error = ex as WebException;
                if(web_error != null && web_error.Response != null)
                    web_error.Response.Close();
                download_info.Error = ex;
                allDone.Set();
            }
        }

		// Callback, invoked when reading the stream.
        private void ReadCallBack(IAsyncResult asyncResult)
        {
            // Fetch the data structure from AsyncState and the original Stream object.
            DownloadInfo		download_info = (DownloadInfo)asyncResult.AsyncState;
            // Every read callback works on the same DownloadInfo, and reads are chained one after
            // another, never in parallel.
            Stream	    response_stream = download_info.ResponseStream;

            try
            {
                // Retrieve the data that was read.
                int num_bytes = response_stream.EndRead( asyncResult );

                // Check if EOF.
                if (num_bytes  > 0)
                {
                    // Copy the data
                    if(download_info.useFastBuffers)
                        Array.Copy( download_info.BufferRead, 0, download_info.dataBufferFast,
                                    download_info.bytesProcessed, num_bytes );
                    else
                    {
                        // Each byte is boxed into the ArrayList.
                        for(int i=0; i < num_bytes; i++)
                            download_info.dataBufferSlow.Add(download_info.BufferRead[i]);
                    }

					// Update the byte counter and callback.
                    download_info.bytesProcessed += num_bytes;
                    // dataLength stays at its default when the response had no Content-Length.
                    if (download_info.ProgressCallback != null)
                    {
                        // Reports the running total, not the size of the last chunk.
                        download_info.ProgressCallback(download_info.bytesProcessed, download_info.dataLength);
                    }

                    // Keep reading.
                    response_stream.BeginRead (download_info.BufferRead, 0, BUFFER_SIZE,
                        new AsyncCallback(ReadCallBack), download_info);
                }
                else
                {   // EOF
                    // A read of zero bytes marks the end of the stream; only then is the waiting
                    // caller released.
                    response_stream.Close();
                    // A body shorter than its stated length means the connection dropped.
                    if(download_info.useFastBuffers && download_info.bytesProcessed < download_info.dataLength)
                        download_info.Error = new IOException("The connection closed before the whole body was read");
                    // Notify the main thread that we're done.
                    allDone.Set();
                }		
            }
            catch(Exception ex)
            {
                // A dropped connection or a body longer than its stated length ends the wait with
                // the error.
                response_stream.Close();
                download_info.Error = ex;
                allDone.Set();
            }
        }
    }

}
