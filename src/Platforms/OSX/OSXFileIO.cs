/*
 * Opens or copies save files in the persistent data folder for the macOS editor and player, and
 * returns null or does nothing on other platforms.
 */
using System.IO;
using UnityEngine;

namespace Platforms.OSX
{
	public class OSXFileIO : FileIO
    {
		public override FileStream Open(string filename, FileAccess fa, FileShare fs)
        {
            switch(Application.platform)
            {
                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.OSXPlayer:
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
			case RuntimePlatform.OSXEditor:
			case RuntimePlatform.OSXPlayer:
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
