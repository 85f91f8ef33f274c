/*
 * Loads named asset bundles one at a time on a shared host object. Each bundle's listed
 * dependencies load first, then the bundle's main asset goes to a callback. load appends a request
 * to items and starts the action coroutine only when the list was empty, and the coroutine keeps
 * taking items[0] until the list drains. Dependency names come from ResourceConfig entries. Every
 * bundle is fetched through ResourceHelper.LoadObj, so a bundle ResourceLoader already holds under
 * the same name is reused. Call prepare to get the shared instance before calling load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssetBundleLoaderItem
{
	public string name;
	public string url;
	public onLoaded cb;
	public bool auto_clean;
}

public class AssetBundleLoader : MonoBehaviour {

	/// <summary>
	/// Pending requests in arrival order; the one being worked on stays at index 0 until its
	/// callback has run.
	/// </summary>
	public List<AssetBundleLoaderItem> items = new List<AssetBundleLoaderItem>();
	
	static AssetBundleLoader Instance = null;

	void Start () {
	
	}

    /// <summary>
    /// True when Shader.Find already locates a shader of that name; such names are never loaded as
    /// bundles here or in ResourceGroup.
    /// </summary>
    public static bool IsShader(string name)
    {
        return Shader.Find(name) != null;
    }
	
	IEnumerator action() { 
		
		while (items.Count > 0) {
		
			AssetBundleLoaderItem item = items[0];
			string name = item.name;
			string url = item.url;
			onLoaded cb = item.cb;
			
            // A shader name is dropped from the queue without loading anything, and its callback
            // is never called.
            if (IsShader(name))
            {
                items.RemoveAt(0);
                continue;
            }

			ObjResource ui_www = null;
            // url must have an entry in one of the lists findResource searches, because its
            // require field is read at once. require holds dependency names separated by ';'.
            var main_res = ResourceConfig.findResource(url);
            string relativeAssetBundles = main_res.require;

            string[] relative_paths = null;

            if (!string.IsNullOrEmpty(relativeAssetBundles))
            {
                relative_paths = relativeAssetBundles.Split(new char[] { ';' });
                for (var i = 0; i < relative_paths.Length; ++i)
                {
                    var required_res = ResourceConfig.findResource(relative_paths[i]);
                    if (IsShader(relative_paths[i]))
                    {
                        continue;
                    }

                    bool isMat = false;
                    Material mat = null;
                    string shaderName = string.Empty;

                    if (!string.IsNullOrEmpty(required_res.require))
                    {
                        // A dependency whose url contains "_mat" is treated as a material. Its own
                        // require entries are not loaded; they name the shader. The loop
                        // overwrites shaderName, so the last entry wins, e.g. "a;b" gives b.
                        if (required_res.url.Contains("_mat"))
                        {
                            isMat = true;
                        }
                        string[] relative_sub_paths = required_res.require.Split(new char[] { ';' });
                        for (var j = 0; j < relative_sub_paths.Length; ++j)
                        {
                            if (isMat)
                            {
                                shaderName = relative_sub_paths[j];
                            }
                            else
                            {
                                // Second-level dependencies of a non-material are each loaded and
                                // unpacked before the dependency that needs them.
                                ObjResource relative_sub_www = ResourceHelper.LoadObj(relative_sub_paths[j], relative_sub_paths[j]);
                                yield return relative_sub_www.www;
                                relative_sub_www.www.assetBundle.LoadAll();
                            }
                        }
                    }

                    // Yielding the WWW suspends the coroutine until the download ends, and LoadAll
                    // then brings every asset of the bundle into memory.
                    ObjResource relative_www = ResourceHelper.LoadObj(relative_paths[i], relative_paths[i]);
                    yield return relative_www.www;
                    relative_www.www.assetBundle.LoadAll();


                    // The material's shader is replaced by the one Shader.Find returns for the
                    // recorded name. If obj is not a Material, this step is skipped.
                    if (isMat)
                    {
                        mat = relative_www.obj as Material;
                        if (mat != null)
                        {
                            mat.shader = UnityEngine.Shader.Find(shaderName);
                        }
                    }
                }
            }



			// The main bundle is loaded last, after all its dependencies, and its main asset is
			// what the callback receives.
			ui_www = ResourceHelper.LoadObj(name,url);
			yield return ui_www.www;
			ui_www.www.assetBundle.LoadAll();

			if (cb != null)
			{
				cb(name, ui_www.obj);
			}

            if (!string.IsNullOrEmpty(relativeAssetBundles))
            {
                for (var i = 0; i < relative_paths.Length; ++i)
                {
                    var required_res = ResourceConfig.findResource(relative_paths[i]);
                    if (!string.IsNullOrEmpty(required_res.require))
                    {
                        string[] relative_sub_paths = required_res.require.Split(new char[] { ';' });
                        for (int j = 0; j < relative_sub_paths.Length; ++j)
                        {
                        }
                    }
                }
            }

			// The item is removed only now, so a load made while it was processed saw a non-empty
			// list and started no second coroutine; this while loop picks that request up.
			items.RemoveAt(0);

		}
		
	}

	public void load(string name, string url, onLoaded cb, bool auto_clean = false)
	{
		AssetBundleLoaderItem item = new AssetBundleLoaderItem ();
		item.name = name;
		item.url = url;
		item.cb = cb;
		item.auto_clean = auto_clean;

		items.Add (item);

		// Count is 1 only when the list was empty before this add, meaning no coroutine is
		// running; otherwise the running one will reach the new item.
		if (items.Count == 1) {
			
			StartCoroutine(action());
			
		}				
	}
	
	/// <summary>
	/// Returns the shared loader, creating its host object on first use. If an object named
	/// "AssetBundleLoader" already exists, its loader is used.
	/// </summary>
	public static AssetBundleLoader prepare()
	{
		if (AssetBundleLoader.Instance == null) {
			
			GameObject gameObj = GameObject.Find("AssetBundleLoader");
			
			if (gameObj == null) {
				
				gameObj = new GameObject("AssetBundleLoader");
				AssetBundleLoader.Instance = gameObj.AddComponent<AssetBundleLoader>();						
				
			} else {
				AssetBundleLoader.Instance = gameObj.GetComponent<AssetBundleLoader>();
			}			
			
		}
		
		return AssetBundleLoader.Instance;
	}
}
