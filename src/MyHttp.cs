using System.Collections.Generic;

/// <summary>
/// The downloader of the split resource package: one shared MyHttpDownLoad that downloads the
/// files it is given over HTTP into the folder it is given, from the one URL configured for the
/// split package.
/// </summary>
public class MyHttp : MyHttpDownLoad
{
	private static MyHttp instance;

	/// <summary>
	/// Created on first read.
	/// </summary>
	public static MyHttp Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new MyHttp();
			}
			return instance;
		}
	}

	/// <summary>
	/// Downloads fileNames from url (a base URL the file names are appended to) into directory.
	/// </summary>
	public void Download(string url, string directory, List<string> fileNames)
	{
		this.Download(new List<string> { url }, directory, fileNames);
	}
}
