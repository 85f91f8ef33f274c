/*
 * Static helpers that download a URL with progress reports into the temporary cache, and that
 * build an asset bundle from a local file's bytes within a frame limit.
 */
using System.Collections.Generic;
using System.Collections;
using System.IO;
using UnityEngine;

public class AssetBundleManager
{
	public delegate void LoadAssetBundleFromMemoryCallBack(AssetBundle bundle); 
	public delegate void ProgressUpdate(float progress,int downloadedSize,int totalSize);


	public static IEnumerator downloadAndUnzip(string url, ProgressUpdate listener= null)
	{
		WWW www = new WWW(url);
		while (!www.isDone){
			if (listener != null){
				// Progress is scaled by 0.99 so that 1 is sent only after the file is written,
				// e.g. WWW progress 0.5 is reported as 0.495.
				listener(www.progress*0.99f, www.bytesDownloaded, www.size);
			}
			yield return 0;
		}

		// A failed download writes nothing and never reports 1.
		if (www.error != null) {
			www.Dispose ();
			yield break;
		}

		int downloaded = www.bytesDownloaded;
		int size= www.size;
		   
		// The file name is fixed, and File.Create overwrites any earlier copy.
		string path = Application.temporaryCachePath+ "/update.zip";

		FileStream fs = File.Create (path);
		fs.Write (www.bytes,0,www.bytes.Length);
		fs.Flush ();
		fs.Close ();
		
		www.Dispose ();
		www = null;

		Debug.Log ("unzip:"+ Application.persistentDataPath);
		 
		if (listener != null){
			listener (1f, downloaded, size );		
		}
		
		
		
	}
	
	
	public static IEnumerator loadAssetBundleFromMemory(string url, LoadAssetBundleFromMemoryCallBack callback)
	{
		byte[] bs = System.IO.File.ReadAllBytes(url);
		
		
		AssetBundleCreateRequest request = AssetBundle.CreateFromMemory(bs); 		
		
		// count holds the frames waited so far; -1 marks a timeout, and then the callback is
		// skipped.
		int count = 0;
		while(!request.isDone) {
			yield return null;	
			
			// The limit is checked right after each yield, before isDone is read again, so the
			// 1000th frame ends the wait whatever the request's state.
			if(++count >= 1000) {
				count = -1;
				Debug.LogError("Load AssetBundle Fail: " + url); 
				break;
			}
			
		}	
		
		if(count != -1) { 
			callback(request.assetBundle);	
		}
	}
}
