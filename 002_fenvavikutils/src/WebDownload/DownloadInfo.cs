using System.Collections;
using System.IO;
using System.Net;

namespace fenvavik.utils.WebDownload
{
    /// <summary>
    /// Bytes leídos y recibidos hasta el momento, y tamaño total (-1 si la respuesta no lo da).
    /// </summary>
    public delegate void DownloadProgressHandler(int bytesRead, int totalBytes);

    /// <summary>
    /// Recibe el fichero destino y los bytes descargados.
    /// </summary>
    public delegate void DownloadCompleteHandler(string targetFileName, byte[] data);

    /// <summary>
    /// Estado de una descarga que se pasa entre las llamadas asíncronas de WebDownload.
    /// </summary>
    public class DownloadInfo
    {
        public WebRequest Request;
        public Stream ResponseStream;
        public DownloadProgressHandler ProgressCallback;
        public byte[] BufferRead = new byte[1024];
        public bool useFastBuffers = true;
        public byte[] dataBufferFast;
        public ArrayList dataBufferSlow;
        public int dataLength = -1;
        public int bytesProcessed;
        public System.Exception Error;
    }
}
