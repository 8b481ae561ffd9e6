/*
 * Opens or copies save files in the persistent data folder for the Windows editor and player, and
 * returns null or does nothing on other platforms.
 */
using System.IO;
using UnityEngine;

namespace Platforms.Windows
{
	public class WindowsFileIO : FileIO
    {

        public override FileStream Open(string filename, FileAccess fa, FileShare fs)
        {
            switch (Application.platform)
            {
                case RuntimePlatform.WindowsEditor:
                case RuntimePlatform.WindowsPlayer:
                    FileInfo fi = new FileInfo( Application.persistentDataPath + "/" + filename );
                    // OpenOrCreate makes an empty file when none exists.
                    return fi.Open(FileMode.OpenOrCreate, fa, fs);

                default:
                    return null;
            }

        }
		public override void Copy(string sourceFilename, string dstFilename)
		{
			switch(Application.platform)
			{
			case RuntimePlatform.WindowsEditor:
			case RuntimePlatform.WindowsPlayer:
				FileInfo src = new FileInfo( Application.persistentDataPath + "/" + sourceFilename );
				FileInfo dst = new FileInfo( Application.persistentDataPath + "/" + dstFilename );
				// Overwrites the destination; a missing source throws FileNotFoundException. Other
				// platforms fall through without copying.
				src.CopyTo(dst.FullName,true);
				break;
			}
		}
    }
}
