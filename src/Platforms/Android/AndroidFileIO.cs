/*
 * Opens or copies save files in the persistent data folder when running on Android, and does
 * nothing on any other platform.
 */
using System.IO;
using UnityEngine;

namespace Platforms.Android
{
	public class AndroidFileIO : FileIO
    {
		public override FileStream Open(string filename, FileAccess fa, FileShare fs)
        {
			if(Application.platform != RuntimePlatform.Android)
            {
                return null;
            }

            FileInfo fi = new FileInfo( Application.persistentDataPath + "/" + filename );
            // OpenOrCreate makes an empty file when none exists.
            return fi.Open(FileMode.OpenOrCreate, fa, fs);
        }
		public override void Copy(string sourceFilename, string dstFilename)
		{
			if(Application.platform != RuntimePlatform.Android)
			{
				return;
			}

			FileInfo src = new FileInfo( Application.persistentDataPath + "/" + sourceFilename );
			FileInfo dst = new FileInfo( Application.persistentDataPath + "/" + dstFilename );
			// Overwrites the destination; a missing source throws FileNotFoundException.
			src.CopyTo(dst.FullName,true);
		}
    }
}
