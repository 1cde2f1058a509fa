/*
 * Captures the arguments of one full extraction so UnZip can run it later and report its success
 * or failure through action, when action is set.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode;
using UnityEngine;

public class ThreadUnzip
{
	public string zipName;
	public string targetPath;
	public string pass;
	public bool overwrite;
	public Action<bool> action;
	public ThreadUnzip(string name,string path,string p,bool write ,Action<bool> a)
	{
		this.zipName = name;
		this.targetPath = path;
		this.pass = p;
		this.overwrite = write;
		this.action = a;
	}
	public void UnZip()
	{
		bool b = ZipHelper_UnZip.UnZip(this.zipName , this.targetPath , this.pass, this.overwrite);
		if(action!=null)
			this.action(b);
	}
}
