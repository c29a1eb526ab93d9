// Stand-in for the Android platform (Mono.Android): android.os.StatFs, the space of the file
// system that holds a path (the machine's own).
using System.IO;
using System.Linq;

namespace Android.OS
{
    public partial class StatFs : Java.Lang.Object
    {
        const long Block = 4096;
        readonly DriveInfo m_drive;

        public StatFs(string path)
        {
            string full = Path.GetFullPath(path);
            m_drive = DriveInfo.GetDrives().Where(d => full.StartsWith(d.RootDirectory.FullName)).OrderByDescending(d => d.RootDirectory.FullName.Length).First();
        }

        public int BlockSize { get { return (int)Block; } }
        public int AvailableBlocks { get { return (int)(m_drive.AvailableFreeSpace / Block); } }
        public int BlockCount { get { return (int)(m_drive.TotalSize / Block); } }
    }
}
