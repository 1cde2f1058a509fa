/*
 * Downloads files over HTTP on a background thread, resuming each from a partial ".tmp" file,
 * reporting overall progress and finally extracting the downloaded zip into persistancePath.
 * Download picks the first mirror base URL whose HEAD request (GetLength) reports a size for the
 * first file and totals all file sizes on that mirror. It then fetches each missing file with
 * ranged GET requests and renames its temp file once it reaches the remote size. The worker thread
 * writes allFileLength and allTotalLength, which GetRemainLength reads. ParseBundleDataCfg fills
 * zipfiles, the set handed to ZipHelper_UnZip.UnZip with the completion callback.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

public class MyHttpDownLoad
{
    
    public bool isStop = true;
    /// <summary>
    /// Number of bytes requested per Read from the response stream; each chunk is written, flushed
    /// and reported to the progress callback before the next read.
    /// </summary>
    const int BUFFSIZE =5120;
    //是否有断网的情况，如果有的话需要重新判断是否下载完毕
    public bool isNetError = false;
    /// <summary>
    /// Bundle names collected by ParseBundleDataCfg; Download passes this same set to the unzip
    /// step, which hands it to the completion callback.
    /// </summary>
    HashSet<string> zipfiles = new HashSet<string>();
    /// <summary>
    /// One entry per bundle read by ParseBundleDataCfg; an entry is replaced in place when a later
    /// file lists a newer version.
    /// </summary>
    List<MiracleDownManager.BundleDataInfo> bundleDataInfos = new List<MiracleDownManager.BundleDataInfo>();

    // 记录重试次数
    static Dictionary<string, int> tryNumDic = new Dictionary<string, int>();
	public MyHttpDownLoad ()
	{
	}
    /// <summary>
    /// Extraction target, read by the worker thread only after all downloads finish, so it has to
    /// be assigned before that point.
    /// </summary>
    public string persistancePath;

    /// <summary>
    /// Reference to the worker started by the latest Download call.
    /// </summary>
    public Thread thread;
	/// <summary>
	/// Preconditions: _urls and fileNames must be non-empty, and each mirror base URL is joined to
	/// a file name by plain concatenation, so it needs its own trailing separator. All work happens
	/// on the new thread and the method returns right after starting it. callback is reached only
	/// through the unzip step, so it is not invoked when no mirror answers or a file hits the retry
	/// limit.
	/// </summary>
	public void Download(List<string> _urls, string _filedirectory, List<string> fileNames, Action<HashSet<string>> callback = null, Action<float> processCallback = null)
	{
		string Temporarysuffix = ".tmp";
		HttpWebRequest request = null;
		HttpWebResponse response = null;
		// These ServicePointManager settings are process-wide, so the connection limit and the
		// certificate callback apply to every HttpWebRequest in the application, not only to this
		// download.
		ServicePointManager.DefaultConnectionLimit = 50;
		ServicePointManager.ServerCertificateValidationCallback = MyRemoteCertificateValidationCallback;
		
		thread = new Thread(delegate() 
      	 {
		if (!Directory.Exists(_filedirectory))
			{
                   Directory.CreateDirectory(_filedirectory);
			}else{UnityEngine.Debug.Log("_filedirectory:" + _filedirectory);}
			
			string _url = string.Empty;
			int index = 0;
			int tryNum=1;
			// Reset so a repeated Download call on the same instance counts progress from zero;
			// allTotalLength is overwritten just below.
			allFileLength = 0;
			_url = _urls[index];
			string fileUrl = _url + fileNames[0];

			// A result of 0 means the HEAD request failed or returned no usable length, which is
			// taken as this mirror being unreachable.
			allTotalLength = GetLength(fileUrl);
			UnityEngine.Debug.LogError("allTotalLength:"+allTotalLength);
			// Rotates through the other mirrors, tryNum counting probes. With three URLs and the
			// first failing, it probes index 1 (tryNum 2), index 2 (tryNum 3), then index 0 again
			// (tryNum 4 > 3), logs and ends the thread without calling any callback. On success,
			// index keeps the working mirror for every later request.
			if(allTotalLength==0)
			{
				int hhh = 0;
				for(;hhh<_urls.Count;hhh++){
					index += 1;
					tryNum += 1;
					index = index %_urls.Count;
					fileUrl= _urls[index]+fileNames[0];
					allTotalLength = GetLength(fileUrl);
					if(allTotalLength==0) {
						if(tryNum > _urls.Count) {
							UnityEngine.Debug.LogError("cdn can't reachable");
							return;
						}
					}
					else{
						UnityEngine.Debug.LogError("cdn available:"+fileUrl );
						break;
					}
				}
			}

			// The remaining sizes come from the same mirror; a file whose HEAD request fails adds
			// 0 to the total.
			for (int t = 1; t < fileNames.Count; t++)
			{
				allTotalLength += GetLength(_urls[index] + fileNames[t]);
			}

                 for (int t = 0; t < fileNames.Count; t++)
				{
				// 判断 文件是否被下载  
				string fileNameNoExtension = Path.GetFileNameWithoutExtension(fileNames[t]);
				fileUrl = _urls[index] + fileNames[t];
				string extension = Path.GetExtension(fileNames[t]);
				// The temp name drops the extension, so "data.zip" is staged as "data.tmp" in the
				// same directory.
				string filePath = _filedirectory + "/" + fileNameNoExtension + Temporarysuffix;
				string relalFilePath = _filedirectory + "/" + fileNames[t];
				// An already completed file still counts toward allFileLength, so progress starts
				// at the share of bytes already on disk.
				if (File.Exists(relalFilePath))
				{
					FileInfo f = new FileInfo(relalFilePath);
					if(f!=null){
						allFileLength += f.Length;
					}
				}else{
					long startPos = 0;
					// OpenOrCreate keeps any earlier partial data, and its length is the resume
					// offset. Example: with 3000 bytes already staged for a 10000-byte file, the
					// first request asks for bytes from 3000 on.
					FileStream fileStream = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Write);
					if(fileStream!=null){
						startPos = fileStream.Length;
						//检测下载的文件有没有断电
						allFileLength = allFileLength + startPos;
					}

					// If this HEAD request fails, curlength is 0, the loop below is skipped and
					// the temp file is not renamed.
					long curlength = GetLength(fileUrl);
					UnityEngine.Debug.LogError( startPos +" -- "+ curlength);
					while (startPos < curlength)
					{
						// While the device reports no connectivity, this polls once a second
						// without making a request.
						if(UnityEngine.Application.internetReachability == NetworkReachability.NotReachable)
						{
							Thread.Sleep(1000);
							continue;
						}

							try
						{		
							if(startPos < curlength)
							{
								GC.Collect();
								// fileStream is null after an earlier attempt closed it, whether
								// that attempt ended in an exception or received fewer bytes than
								// needed.
								if(fileStream == null)
								{
									fileStream = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Write);
								}
								request = (HttpWebRequest)WebRequest.Create(fileUrl);
								request.KeepAlive = false;
								request.Timeout = 50000;
								request.ReadWriteTimeout = 50000;
								// The Range header is sent only when resuming; the int cast limits
								// resumable offsets to the int range.
								if (startPos > 0)
								{
									request.AddRange((int)startPos);
								}
								request.Proxy = null;
								response = (HttpWebResponse)request.GetResponse();

								// Positions the write at startPos so resumed bytes are appended
								// after the data already staged.
								fileStream.Seek(startPos, SeekOrigin.Begin);
								UnityEngine.Debug.LogError("Start GetResponseStream");
								Stream stream = response.GetResponseStream();
								byte[] bArr = new byte[BUFFSIZE];
								UnityEngine.Debug.LogError("End GetResponseStream");

								int size = stream.Read(bArr, 0, (int)bArr.Length);
								// Each chunk advances both this file's startPos and the overall
								// allFileLength; process is the overall ratio, e.g. 4000 of 10000
								// total bytes gives 0.4.
								while (size > 0)
								{
									isNetError = false;
									// If connectivity drops mid-stream, the loop only pauses 500
									// ms and still writes the chunk already read; a broken
									// connection is left to make Read throw, which lands in the
									// catch below.
									if (UnityEngine.Application.internetReachability == NetworkReachability.NotReachable)
									{
										Thread.Sleep(500);
									}
									fileStream.Write(bArr, 0, size);
									startPos = startPos + size;
									//进度条增加当前文件下载的大小
									allFileLength += size;
									process = (float)allFileLength / (float)allTotalLength;

									//UI 上的进度条不在这里设置， 在这里执行回调
									if(processCallback!=null){
										processCallback(process);
									}
									
									fileStream.Flush();
									size = stream.Read(bArr, 0, (int)bArr.Length);
								}
								stream.Close();
								stream.Dispose();


								// Request and response are released before the file stream is
								// closed below.
								if (request != null)
								{
									request.Abort();
									request = null;
								}
								if (response != null)
								{
									response.Close();
									response = null;
								}

							}
							// The file is closed after every attempt; if the response ended before
							// curlength bytes, the outer while loop reopens it and sends a new
							// ranged request from the current startPos.
							fileStream.Close();
							fileStream.Dispose();
							fileStream = null;
							// Reaching this point resets the URL's failure count, so only
							// consecutive failures count toward the limit.
							tryNumDic.Remove(fileUrl);

							// Only a complete temp file is renamed to its real name; a real file
							// that exists is what the next Download call counts as finished.
							if(startPos >= curlength)
							{
								UnityEngine.Debug.Log("download finish" + fileUrl);
								File.Move(filePath, relalFilePath);
								if (File.Exists(relalFilePath))
								{
									UnityEngine.Debug.Log("realFilePath:" + relalFilePath);
								}
								else
									UnityEngine.Debug.Log(string.Format("File.Move:{0} to {1} falied", filePath, relalFilePath));

								// process is reported as 1 after each completed file, even when
								// later files remain to be downloaded.
								process = 1;
								if(processCallback!=null){
									processCallback(process);
								}
							}
						}
						
						catch (Exception ex)
						{
							// The next attempt resumes from what was actually written: startPos is
							// re-read from the file length, while allFileLength already includes
							// those bytes from the read loop.
							UnityEngine.Debug.LogError("Exception is "+ex.ToString());
							isNetError = true;
							if (request != null)
							{
								request.Abort();
								request = null;
							}
							if (response != null)
							{
								response.Close();
								response = null;
							}						
							startPos = fileStream.Length;
							fileStream.Close();
							fileStream.Dispose();
							fileStream = null;

							if (tryNumDic.ContainsKey(fileUrl))
							{
								if (tryNumDic[fileUrl] > 30)
								{
									tryNumDic.Remove(fileUrl);
									return;
								}
								else
								{
									tryNumDic[fileUrl]++;
								}
							}
							else
							{
								tryNumDic.Add(fileUrl, 1);
							}

							// Waits 10 seconds before the next attempt; continue re-enters the
							// while loop, which checks connectivity and reopens the file.
							Thread.Sleep(10000);
							continue;

						}
						//end try

						finally
						{
							// Runs after both the normal and catch paths, where response is
							// normally already null; if closing it throws here, the request is
							// aborted instead.
							if (response != null)
							{
								try
								{
									response.Close();
									response = null;
								}
								catch
								{
									request.Abort();
									request = null;
								}
							}

						}



					}
				}
			}


			// Extraction runs only when the counted bytes reach the probed total. Among the file
			// names, the last one ending in ".zip" is chosen and joined to _filedirectory.
			if (allFileLength >= allTotalLength)
			{
				UnityEngine.Debug.Log("download finish");
				string zipFileName = "";
				for(int t = 0 ;t < fileNames.Count; t++)
				{
					UnityEngine.Debug.LogError("fileName:"+ fileNames[t]);
					string extension = _filedirectory+ "/" + fileNames[t];
					if(!extension.ToLower().EndsWith(".txt") && extension.ToLower().EndsWith(".zip")){
						zipFileName = extension;
					}
				}
				UnityEngine.Debug.LogError("zipFileName:" + zipFileName);
					// This overload maps entries out of the bundle-name folder into
					// persistancePath, then calls callback with zipfiles if every entry is
					// written.
					ZipHelper_UnZip.UnZip(zipFileName, this.persistancePath, zipfiles, "", true,callback);
			}

			}
			);

		// A background thread does not keep the process alive, so shutting the app down stops a
		// download in progress.
		thread.IsBackground = true;
		thread.Priority = System.Threading.ThreadPriority.Highest; 
		thread.Start();

	}

    /// <summary>
    /// Splitting on CR and LF separately turns each CRLF into an empty entry, which the parse loops
    /// skip.
    /// </summary>
    private char[] splitletters = { '\r', '\n' };
    /// <summary>
    /// Builds bundle version data from four text files under persistentDataPath, each line being
    /// "version&amp;name" or "version&amp;name&amp;size". Versions from streambundledata.txt and
    /// bundledata.txt fill a name-to-highest-version map, and bundledata.txt entries are also
    /// appended to bundleDataInfos. Entries in the last two files that are unknown or newer replace
    /// or append a bundleDataInfos entry and add the name to zipfiles. Example: bundledata has
    /// "5&amp;ui&amp;100" and zipBundleData has "7&amp;ui&amp;120", so the ui entry becomes version
    /// 7 and "ui" joins zipfiles.
    /// </summary>
    private void ParseBundleDataCfg() {
        string dataPath = Application.persistentDataPath + "/" + "streambundledata.txt";
        string bundleDataPath = Application.persistentDataPath + "/" + "bundledata.txt";
        string splitBundleDataPath = Application.persistentDataPath + "/" + "splitbundledata.txt";
        string zipDataPath = Application.persistentDataPath + "/" + "zipBundleData.txt";
        // 存储包名和包版本信息
        Dictionary<string, long> bundlename = new Dictionary<string, long>();
        //把内置的bundledata.txt文件内容写入内存
        if (File.Exists(dataPath))
        {
            string stringFromfile = File.ReadAllText(dataPath);
            //拆分每行
            string[] stringperline = stringFromfile.Split(this.splitletters);
            //循环每行：添加至内存
            for (int i = 0; i < stringperline.Length; i++)
            {
                if (!string.IsNullOrEmpty(stringperline[i]))
                {
                    string[] bundleinfo = stringperline[i].Split('&');
                    if (bundleinfo != null)
                    {
                        // A line here needs at least two fields; a line with fewer fields or a
                        // non-numeric version throws and ends parsing.
                        bundlename[bundleinfo[1]] = long.Parse(bundleinfo[0]);
                    }
                }
            }
        }
        else
        {
            Debug.LogError("can't find bundledata.txt , path  = " + dataPath);
        }

        //把外部的bundledata.txt文件内容写入内存
        if (File.Exists(bundleDataPath))
        {
            string stringFromfile = File.ReadAllText(bundleDataPath);
            string[] stringperline = stringFromfile.Split(this.splitletters);
            for (int i = 0; i < stringperline.Length; i++)
            {
                if (!string.IsNullOrEmpty(stringperline[i]))
                {
                    string[] bundleinfo = stringperline[i].Split('&');
                    if (bundleinfo != null)
                    {
                        MiracleDownManager.BundleDataInfo info = new MiracleDownManager.BundleDataInfo();
                        info.bundleName = bundleinfo[1];
                        info.bundleVersion = long.Parse(bundleinfo[0]);
                        // Lines in this file also need a third field, the size.
                        info.bundleSize = long.Parse(bundleinfo[2]);
                        bundleDataInfos.Add(info);
                        // A name listed twice in this file appends a second entry, while the map
                        // keeps only the higher version.
                        if (bundlename.ContainsKey(bundleinfo[1]))
                        {
                            if (info.bundleVersion > bundlename[bundleinfo[1]])
                            {
                                bundlename[info.bundleName] = info.bundleVersion;
                            }
                        }
                        else
                        {
                            bundlename[info.bundleName] = info.bundleVersion;
                        }
                    }
                }
            }
        }

        //把external的splitbundledata.txt文件内容写入内存
        if (File.Exists(splitBundleDataPath))
        {
            string stringFromfile = File.ReadAllText(splitBundleDataPath);
            string[] stringperline = stringFromfile.Split(this.splitletters);
            for (int i = 0; i < stringperline.Length; i++)
            {
                if (!string.IsNullOrEmpty(stringperline[i]))
                {
                    string[] bundleinfo = stringperline[i].Split('&');
                    if (bundleinfo != null)
                    {
                        if (bundlename.ContainsKey(bundleinfo[1]))
                        {
                            if (long.Parse(bundleinfo[0]) > bundlename[bundleinfo[1]])
                            {
                                // The scan keeps the last matching position, so when a name
                                // appears more than once only the last entry is replaced.
                                int index = -1;
                                for (int j = 0; j < bundleDataInfos.Count; j++)
                                {
                                    if (bundleDataInfos[j].bundleName == bundleinfo[1])
                                    {
                                        index = j;
                                    }
                                }
                                if (index != -1)
                                {
                                    MiracleDownManager.BundleDataInfo data = new MiracleDownManager.BundleDataInfo();
                                    data.bundleName = bundleinfo[1];
                                    data.bundleVersion = long.Parse(bundleinfo[0]);
                                    data.bundleSize = long.Parse(bundleinfo[2]);
                                    bundleDataInfos[index] = data;
                                }
                                else
                                {
                                    MiracleDownManager.BundleDataInfo data = new MiracleDownManager.BundleDataInfo();
                                    data.bundleName = bundleinfo[1];
                                    data.bundleVersion = long.Parse(bundleinfo[0]);
                                    data.bundleSize = long.Parse(bundleinfo[2]);
                                    bundleDataInfos.Add(data);
                                }
                                zipfiles.Add(bundleinfo[1]);
                            }
                        }
                        else
                        {
                            zipfiles.Add(bundleinfo[1]);
                            MiracleDownManager.BundleDataInfo data = new MiracleDownManager.BundleDataInfo();
                            data.bundleName = bundleinfo[1];
                            data.bundleVersion = long.Parse(bundleinfo[0]);
                            data.bundleSize = long.Parse(bundleinfo[2]);
                            bundleDataInfos.Add(data);
                        }
                    }
                }
            }
        }

        //把external的zipBundleData.txt文件内容写入内存
        if (File.Exists(zipDataPath))
        {
            // The map is not updated from splitbundledata.txt, so lines here are compared only
            // against versions from the first two files.
            string stringFromfile = File.ReadAllText(zipDataPath);
            string[] stringperline = stringFromfile.Split(this.splitletters);
            for (int i = 0; i < stringperline.Length; i++)
            {
                if (!string.IsNullOrEmpty(stringperline[i]))
                {
                    string[] bundleinfo = stringperline[i].Split('&');
                    if (bundleinfo != null)
                    {
                        if (bundlename.ContainsKey(bundleinfo[1]))
                        {
                            if (long.Parse(bundleinfo[0]) > bundlename[bundleinfo[1]])
                            {
                                int index = -1;
                                for (int j = 0; j < bundleDataInfos.Count; j++)
                                {
                                    if (bundleDataInfos[j].bundleName == bundleinfo[1])
                                    {
                                        index = j;
                                    }
                                }
                                if (index != -1)
                                {
                                    MiracleDownManager.BundleDataInfo data = new MiracleDownManager.BundleDataInfo();
                                    data.bundleName = bundleinfo[1];
                                    data.bundleVersion = long.Parse(bundleinfo[0]);
                                    data.bundleSize = long.Parse(bundleinfo[2]);
                                    bundleDataInfos[index] = data;
                                    Debug.Log(string.Format("<color=yellow>bundleDataInfos contain:{0}</color>", data.bundleName));
                                }
                                else
                                {
                                    MiracleDownManager.BundleDataInfo data = new MiracleDownManager.BundleDataInfo();
                                    data.bundleName = bundleinfo[1];
                                    data.bundleVersion = long.Parse(bundleinfo[0]);
                                    data.bundleSize = long.Parse(bundleinfo[2]);
                                    bundleDataInfos.Add(data);
                                }
                                zipfiles.Add(bundleinfo[1]);
                                Debug.Log(string.Format("<color=yellow>zipfile add:{0}</color>", bundleinfo[1]));
                            }
                            else
                            {
                                Debug.Log(string.Format("<color=yellow>zipfile：{0} version lower then or equal bundleDataInfos，need't download</color>", bundleinfo[1]));

                            }
                        }
                        else
                        {
                            zipfiles.Add(bundleinfo[1]);
                            Debug.Log(string.Format("<color=yellow>zipfile add:{0}</color>", bundleinfo[1]));

                            MiracleDownManager.BundleDataInfo data = new MiracleDownManager.BundleDataInfo();
                            data.bundleName = bundleinfo[1];
                            data.bundleVersion = long.Parse(bundleinfo[0]);
                            data.bundleSize = long.Parse(bundleinfo[2]);
                            bundleDataInfos.Add(data);
                        }
                    }
                }
            }

        }
        else
        {
            Debug.LogError("can't find zipFilePath.txt , path  = " + zipDataPath);
        }
    }

    public void Close()
    {
        UnityEngine.Debug.Log("Close");
        isStop = true;
    }

    /// <summary>
    /// Returns a percentage from 0 to 100 for a single ".assetbundle" file: 100 if the final file
    /// exists, otherwise the staged ".tmp" length over the remote size, e.g. 2500 of 10000 bytes
    /// gives 25. When GetLength returns 0, the float division yields NaN or infinity instead of
    /// throwing.
    /// </summary>
    public float GetCurrentProgress(string _url, string _fileDirectory,string _fileName)
    {
        string filePath = _fileDirectory + "/" + _fileName + ".tmp";
        string filetotalPath = _fileDirectory + "/" + _fileName + ".assetbundle";
        string fileurl = _url + _fileName + ".assetbundle";

        float proess = 0;
        if (File.Exists(filetotalPath))
        {
            UnityEngine.Debug.Log("cunzai");
            proess = 100;
        }
        else
        {
            FileStream fileStream = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Read);
            long startPos = fileStream.Length;
            fileStream.Close();
            long curlength = GetLength(fileurl);
            UnityEngine.Debug.Log(startPos.ToString() + " " + curlength.ToString());
            proess = (float)startPos / (float)curlength * 100;
            UnityEngine.Debug.Log(proess);
        }
        return proess;
    }

    //获取文件全长
    public long allFileLength = 0;

    //获取文件全长
    public long allTotalLength = 0;
 
	public float process;

	public float progress{get;private set;}

    //获取下载剩余长度
    public long GetRemainLength()
    {
        // Bytes still expected across all files, from the two counters Download maintains; before
        // any probe both are 0.
        return allTotalLength - this.allFileLength;
    }

    //获取下载剩余长度
    private long GetLength(string _fileUrl)
    {

        // Sends a HEAD request with a 5-second timeout and returns the Content-Length of a 200
        // response. Any exception, such as an unreachable host, a 4xx or 5xx status or a timeout,
        // is logged and yields 0, which Download treats as an unreachable mirror or an empty file.
        // A 200 response without a length header yields -1 from ContentLength.
        long length = 0;
        HttpWebRequest _req = (HttpWebRequest)WebRequest.Create(_fileUrl);
        UnityEngine.Debug.LogError("_fileUrl:"+_fileUrl);
        try
        {
            _req.KeepAlive = false;
            _req.Timeout = 5000;
            _req.Method = "HEAD";
            HttpWebResponse _res = (HttpWebResponse)_req.GetResponse();
            if (_res.StatusCode ==  HttpStatusCode.OK )
            {
                length = _res.ContentLength;
            }
            UnityEngine.Debug.LogError("length:" + length);
            if (_res != null)
            {
                _res.Close();
                _res = null;
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.LogError("Exception：" + ex.Message);
        }
        finally
        {
            if (_req != null)
            {
                _req.Abort();
                _req = null;
            }
        }
        return length;
    }
    /// <summary>
    /// Accepts the certificate when there are no policy errors. Otherwise, for each chain status
    /// other than RevocationStatusUnknown, it rebuilds the chain with online revocation checks over
    /// the whole chain and a one-minute retrieval timeout, returning false at the first rebuild
    /// that fails. Errors whose statuses are all RevocationStatusUnknown, or a chain with no
    /// statuses, are accepted.
    /// </summary>
    public bool MyRemoteCertificateValidationCallback(System.Object sender,
                                                             X509Certificate certificate,
                                                             X509Chain chain,
                                                             System.Net.Security.SslPolicyErrors sslPolicyErrors)
    {
        bool isOk = true;
        // If there are errors in the certificate chain, look at each error to determine the cause.    
        if (sslPolicyErrors != System.Net.Security.SslPolicyErrors.None)
        {
            for (int i = 0; i < chain.ChainStatus.Length; i++)
            {
                if (chain.ChainStatus[i].Status != X509ChainStatusFlags.RevocationStatusUnknown)
                {
                    chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EntireChain;
                    chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
                    chain.ChainPolicy.UrlRetrievalTimeout = new TimeSpan(0, 1, 0);
                    chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;

                    bool chainIsValid = chain.Build((X509Certificate2)certificate);
                    if (!chainIsValid)
                    {
                        isOk = false;
                        break;
                    }
                }
            }
        }

        return isOk;
    }

    /// <summary>
    /// Reports whether the "zippedfile.a" marker under persistentDataPath exists;
    /// CreateZippedAllFile writes it.
    /// </summary>
    public bool HasZippedAllFile()
    {
        string path = Application.persistentDataPath  +"/" + "zippedfile.a";
        if (File.Exists(path))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Creates the empty marker; the early return matters because FileMode.CreateNew throws when
    /// the file already exists.
    /// </summary>
    public void CreateZippedAllFile()
    {
        string path = Application.persistentDataPath  +"/" + "zippedfile.a";
        if (File.Exists(path))
        {
            return;
        }
        FileStream fileStream = new FileStream(path, FileMode.CreateNew, FileAccess.Write);
        fileStream.Close();
        fileStream.Dispose();
    }
}
