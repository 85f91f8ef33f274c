/*
 * Static helpers that write, read and delete a text file named by a directory and a file name
 * joined with "//". WriteFile appends to an existing file, so a caller must delete it first to
 * replace its content.
 */
using UnityEngine;
using System;
using System.IO;

public class FileControl{
	//写文件
	public static void WriteFile(string path,string name,string info)
	{
		StreamWriter sw;
		FileInfo t=new FileInfo(path+"//"+name);
		
		if(!t.Exists)
		{
			sw=t.CreateText();
		}
		else
		{
			sw=t.AppendText();
		}
		sw.Write(info);
		sw.Close();
		sw.Dispose();
	}
	
	//读文件
	public static string ReadFile(string path, string name)
	{
		StreamReader sr = null;
		try{
		sr = File.OpenText(path+"//"+name);
		}catch(Exception e){
		//path doesn't exist
			Debug.Log(e.Data);
			// Returns null when the file cannot be opened.
			return null;
		}
		string newStr = sr.ReadToEnd();
		Debug.Log("data"+newStr);
		        sr.Close();
		       sr.Dispose();

		        return newStr;
	}
	
	//删除文件
	public static void DeleteFile(string path,string name)
	{
		File.Delete(path+"//"+name);
	}
}
