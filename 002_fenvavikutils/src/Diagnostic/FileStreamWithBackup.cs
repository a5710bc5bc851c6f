using System;
using System.IO;

namespace fenvavik.utils.Diagnostic
{
	/// <summary>
	/// Fichero que, al superar maxsize, pasa a copia numerada (fichero.1 la más reciente) y empieza
	/// de nuevo. Se guardan como mucho maxfiles ficheros contando el actual.
	/// </summary>
	public class FileStreamWithBackup : Stream {
		private string path;
		private long maxsize;
		private int maxfiles;
		private FileShare share;
		private FileStream stream;

		/// <summary>Bytes con los que empieza cada fichero que abre una copia (la marca de orden de bytes del texto).</summary>
		public byte[] Preamble { get; set; }

		public FileStreamWithBackup(string path,long maxsize,int maxfiles,FileMode mode,FileShare share){
			this.path=path;
			this.maxsize=maxsize;
			this.maxfiles=maxfiles;
			this.share=share;
			stream=new FileStream(path,mode,FileAccess.Write,share);
		}

		public override void Write(byte[] buffer,int offset,int count){
			if (maxsize>0 && stream.Length>0 && stream.Length+count>maxsize)
				Backup();
			stream.Write(buffer,offset,count);
		}

		private void Backup(){
			stream.Close();
			// La copia más antigua se pierde; las demás suben un número.
			for (int i=maxfiles-1;i>=1;i--){
				string target=path+"."+i;
				string source=(i==1) ? path : path+"."+(i-1);
				if (File.Exists(target))
					File.Delete(target);
				if (File.Exists(source))
					File.Move(source,target);
			}
			stream=new FileStream(path,FileMode.Create,FileAccess.Write,share);
			if (Preamble!=null)
				stream.Write(Preamble,0,Preamble.Length);
		}

		public override bool CanRead { get { return false; } }
		public override bool CanSeek { get { return stream.CanSeek; } }
		public override bool CanWrite { get { return stream.CanWrite; } }
		public override long Length { get { return stream.Length; } }
		public override long Position {
			get { return stream.Position; }
			set { stream.Position=value; }
		}
		public override void Flush(){
			stream.Flush();
		}
		public override int Read(byte[] buffer,int offset,int count){
			throw new NotSupportedException();
		}
		public override long Seek(long offset,SeekOrigin origin){
			return stream.Seek(offset,origin);
		}
		public override void SetLength(long value){
			throw new NotSupportedException();
		}
		protected override void Dispose(bool disposing){
			if (disposing)
				stream.Dispose();
			base.Dispose(disposing);
		}
	}
}
