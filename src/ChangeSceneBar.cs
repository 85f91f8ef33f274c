/*
 * Slides a map banner between two positions: Start plays its tween forward to x 300. goIn loads
 * the map's font and icon textures, plays the tween back toward zero, then schedules goOut to play
 * it forward again two seconds later.
 */
using UnityEngine;

public class ChangeSceneBar : MonoBehaviour 
{
    private static ChangeSceneBar _instance;

	UITexture mapFont;

    UITexture mapIco;

    TweenPosition tweenPos;


    void Awake()
    {
		mapFont = transform.Find("MapSprite/MapFont").GetComponent<UITexture>();

        mapIco = transform.Find("MapSprite/MapIco").GetComponent<UITexture>();

        tweenPos = transform.Find("MapSprite").GetComponent<TweenPosition>();
        
        _instance = this;
        
    }

    void Start()
    {
		tweenPos.to = new Vector3(300,0,0);
		tweenPos.from = Vector3.zero;
		tweenPos.PlayForward();
    }

    public static ChangeSceneBar getInstance
    {
        get { return _instance; }
    }

	void updateMapMsg(int mapID){
		string addr = "ui/map/mapFont"+mapID.ToString();
		Texture2D texture;
		// Each path is loaded twice, once to test and once to assign; a missing font texture
		// returns before the icon is tried, so both old textures stay.
		if(Resources.Load(addr)!=null){
			texture = Resources.Load(addr) as Texture2D;
			mapFont.mainTexture = texture;
		}else{
			return;
		}
		addr = "ui/map/mapIco"+mapID.ToString();
		if(Resources.Load(addr)!=null){
			texture = Resources.Load(addr) as Texture2D;
			mapIco.mainTexture = texture;
		}else{
			return;
		}
	}

	/// <summary>
	/// Goes out two seconds after the last call to come in, using Invoke.
	/// </summary>
	public void goIn(int mapID){
		updateMapMsg (mapID);
		tweenPos.PlayReverse ();
		// Cancelling first keeps repeated calls from queuing several goOut calls; only the latest
		// timer survives.
		CancelInvoke ("goOut");
		Invoke ("goOut", 2.0f);
	}

	void goOut(){
		tweenPos.PlayForward ();
	}

}
