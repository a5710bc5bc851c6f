/*
 * Holds one file's old and new names with its size, original path and a media number, as a plain
 * mutable record.
 */
namespace fenvavik.utils.FileManagement
{
    public class RenamedPair
    {
        public string OldName;
        public string NewName;
        public long Size;
        public string OriginalPath;
        public int MediaNum;

        public RenamedPair()
        {
        }

        /// <summary>
        /// Leaves MediaNum at zero; only the copy constructor sets it.
        /// </summary>
        public RenamedPair(string old, string newn, long sz, string path)
        {
            OldName = old;
            NewName = newn;
            Size = sz;
            OriginalPath = path;
        }

        /// <summary>
        /// Copies all five fields, so the two pairs can then change independently.
        /// </summary>
        public RenamedPair(RenamedPair toCopy)
        {
            OldName = toCopy.OldName;
            NewName = toCopy.NewName;
            Size = toCopy.Size;
            OriginalPath = toCopy.OriginalPath;
            MediaNum = toCopy.MediaNum;
        }
    }
}
