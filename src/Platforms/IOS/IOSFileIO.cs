/*
 * Opens or copies save files in the persistent data folder when running on iOS, and does nothing
 * elsewhere.
 */
using System.IO;
using UnityEngine;

namespace Platforms.IOS
{
	public class IOSFileIO : FileIO
	{
		public override FileStream Open(string filename, FileAccess fa, FileShare fs)
		{
			if(Application.platform != RuntimePlatform.IPhonePlayer)
			{
				return null;
			}

			FileInfo fi = new FileInfo( Application.persistentDataPath + "/" + filename );
			// OpenOrCreate makes an empty file when none exists.
			return fi.Open(FileMode.OpenOrCreate, fa, fs);
		}
		public override void Copy(string sourceFilename, string dstFilename)
		{
			if(Application.platform != RuntimePlatform.IPhonePlayer)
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
