/*
 * Opens and copies save files in the app's persistent data folder, choosing the platform class
 * that matches the running player. CreateInstance opens the named file for reading and writing
 * with no sharing and creates it when it is missing. Callers must therefore close a stream before
 * opening or copying that file again.
 */
using System.IO;
using UnityEngine;
using Platforms.Android;
using Platforms.IOS;
using Platforms.OSX;
using Platforms.Windows;

public abstract class FileIO
{
	public abstract FileStream Open(string filename, FileAccess fa, FileShare fs);
	public abstract void Copy(string sourceFilename, string dstFilename);


    public static FileStream CreateInstance(string filename) {
		Debug.Log(filename);

		FileStream fs = null;
        // Only Android, macOS, Windows and iOS produce a stream; on any other platform fs stays
        // null.
        switch (Application.platform) {
            case RuntimePlatform.Android:
                fs = new AndroidFileIO().Open( filename, FileAccess.ReadWrite, FileShare.None );
                break;
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.OSXPlayer:
				fs = new OSXFileIO().Open( filename, FileAccess.ReadWrite, FileShare.None );
                break;
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.WindowsEditor:
                fs = new WindowsFileIO().Open( filename, FileAccess.ReadWrite, FileShare.None );
                break;
			case RuntimePlatform.IPhonePlayer:
                fs = new IOSFileIO().Open( filename, FileAccess.ReadWrite, FileShare.None );
                break;
            default:
                break;
        }
		Debug.Log("セーブデータの場所："+fs.Name);
		return fs;
    }
	public static void CopyInstance(string src,string dst) {
        // On platforms not listed here the copy does nothing.
        switch (Application.platform) {
            case RuntimePlatform.Android:
                new AndroidFileIO().Copy( src ,dst);
                break;
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.OSXPlayer:
                new OSXFileIO().Copy( src,dst);
                break;
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.WindowsEditor:
                new WindowsFileIO().Copy( src,dst);
                break;
			case RuntimePlatform.IPhonePlayer:
                new IOSFileIO().Copy( src,dst);
                break;
            default:
                break;
        }

	}
}
