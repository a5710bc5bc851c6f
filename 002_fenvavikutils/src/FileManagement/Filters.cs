/*
 * Decides whether a file or folder passes an extension rule, optionally combined with a size
 * range. ExtensionFilter keeps lower-case extensions without the dot and answers according to its
 * policy, while ExtensionAndSizeFilter adds an inclusive byte-length test before the extension
 * test. The two folder filters apply a file filter to a folder's direct files and also accept any
 * folder that has subfolders.
 */
using System; 
using System.IO;
using System.Collections;

namespace fenvavik.utils.FileManagement
{
	public class ExtensionFilter: IFilter
	{
		/// <summary>
		/// Lower-case extensions without the leading dot; an entry of "*" matches every file.
		/// </summary>
		private ArrayList extensions;
		private FilterPolicy policy;
        
		public FilterPolicy Policy
		{
			get
			{
				return policy;
			}
			set
			{
				policy = value;
			}
		}

		/// <summary>
		/// Returns the live list, so items added through it skip lower-casing and the duplicate
		/// check.
		/// </summary>
		public ArrayList Extensions
		{
			get
			{
				return extensions;
			}
		}

		public ExtensionFilter()
		{
			extensions=new ArrayList();
			policy=FilterPolicy.Permit;
		}

		public ExtensionFilter(string[] exts)
		{
			extensions=new ArrayList(exts.Length);
			foreach(string ext in exts)
				Extensions.Add(ext.ToLower());
			policy=FilterPolicy.Permit;
		}

		public ExtensionFilter(FilterPolicy policy)
		{
			extensions=new ArrayList();
			this.policy=policy;
		}

		public ExtensionFilter(string[] exts, FilterPolicy policy)
		{
			extensions=new ArrayList(exts.Length);
			foreach(string ext in exts)
				Extensions.Add(ext.ToLower());
			this.policy=policy;
		}

		public void AddExtension(string extension)
		{
			extension=extension.ToLower();
			char[] charex = extension.ToCharArray();
			string badchars = new string(Path.InvalidPathChars);
			// Only the first three characters are checked against the invalid path characters.
			// Duplicates are skipped here, while AddRange and the constructors add every entry.
			for (int i = 0; i < 3 && i < charex.Length; i++)
			{
				if (badchars.IndexOf(charex[i]) != -1)
					throw new ArgumentException("The character "+i+" of the extension is not a valid extension character.", "extension");
			}
			if (!extensions.Contains(extension))
			{
				extensions.Add(extension);
			}
		}

		public void AddRange(ArrayList exts)
		{
			foreach(string ext in exts)
				extensions.Add(ext.ToLower());
		}
		
		public void RemoveExtension(string extension)
		{
			// Matches the stored text exactly, so the extension must be passed in lower case.
			extensions.Remove(extension);
		}

		public void RemoveAllExtensions()
		{
			extensions.Clear();
		}

		public virtual bool Check(string filename)
		{
			// The file must exist; a missing file throws instead of returning false.
			if (!File.Exists(filename))
				throw new ArgumentException("The file provided does not exist", "filename");
			
			string fileex=Path.GetExtension(filename).ToLower();
			foreach(string ext in extensions)
			{
				// With extensions {"jpg"} under Permit, "photo.JPG" yields ".jpg" and returns
				// true, while "a.png" falls through to false; any other policy inverts both
				// results.
				if (fileex.Equals("."+ext) || ext.Equals("*"))
				{
					if (policy==FilterPolicy.Permit)
						return true;
					else
						return false;
				}
			}
			if (policy==FilterPolicy.Permit)
				return false;
			else
				return true;
		}
	}

	public class ExtensionAndSizeFilter:ExtensionFilter
	{
		private long minRange;
		private long maxRange;

		public ExtensionAndSizeFilter(string[] extensions,FilterPolicy extPolicy,long minRange,long maxRange):base(extensions,extPolicy)
		{
			this.minRange=minRange;
			this.maxRange=maxRange;
		}

		public override bool Check(string filename)
		{
			try
			{
				FileInfo fi=new FileInfo(filename);
				long length=fi.Length;
				// Bounds are inclusive byte counts, and && skips the extension test when the size
				// is out of range: with 0..1024, a 2048-byte file returns false at once. The catch
				// turns a missing file, including the base method's exception, into false.
				return (length>=minRange && length<=maxRange && base.Check(filename));
			}
			catch
			{
				return false;
			}
		}
	}

	public class ExtensionAndSizeInFolderFilter:IFilter
	{
		private ExtensionAndSizeFilter filter;
		public ExtensionAndSizeInFolderFilter(ExtensionAndSizeFilter b)
		{
			filter=b;
		}

		public bool Check(string folder)
		{
			// Only files directly in the folder are tested, and GetFiles throws if the folder does
			// not exist.
			string[] files=System.IO.Directory.GetFiles(folder);
			bool result=false;
			for(int i=0;i<files.Length;i++)
			{
				if (filter.Check(files[i]))
				{
					result=true;
					break;
				}
			}
			// A folder with any subfolder passes even when none of its files do, so false comes
			// back only when every direct file fails and there are no subfolders.
			result=result || (System.IO.Directory.GetDirectories(folder).Length>0);
			return result;
		}
	}

	public class ExtensionInFolderFilter:IFilter
	{
		private ExtensionFilter filter;
		public ExtensionInFolderFilter(ExtensionFilter b)
		{
			filter=b;
		}

		public bool Check(string folder)
		{
			string[] files=System.IO.Directory.GetFiles(folder);
			bool result=false;
			for(int i=0;i<files.Length;i++)
			{
				if (filter.Check(files[i]))
				{
					result=true;
					break;
				}
			}
			// Same rule as above, but with a plain extension filter, whose Check throws instead of
			// returning false if a listed file is gone before it is checked.
			result=result || (System.IO.Directory.GetDirectories(folder).Length>0);
			return result;
		}
	}
}
