/*
 * Runs a three-step countdown. Start plays the first sound and tween, and each tween finish
 * advances timer, switching to daojishi_2 and then daojishi_1 and replaying. The third finish
 * closes TimerPanel, shows MainScenePanel and restores Time.timeScale to 1.
 */
using UnityEngine;

[AddComponentMenu("Zalrinor/UI/Panel/TimerPanelAction")]
public class TimerPanelAction : MonoBehaviour {

	private UISprite countDown;
	private UIPlayTween play;
	private int timer=0;
	// Use this for initialization
	void Start () {
	countDown = this.GetComponent<UISprite>();
	Sound.getInstance ().Play ("voice_daojishi3",1,false,true);
	play = this.GetComponent<UIPlayTween> ();
		EventDelegate.Add (play.onFinished, OnFinish); 
		play.Play (true);
	}
	
	void OnFinish()
	{
		
			
		// timer reaches 2 only after two replays, so this branch runs on the third finish.
		if (timer >=2) {
			UIManager.getInstance().activePanel("TimerPanel",false,false,true);
			UIManager.getInstance().activePanel("MainScenePanel",true,false,true);
			Time.timeScale=1;
			return;
		}
			timer += 1;
			Debug.Log ("timer    :" + timer);
			if (timer == 1) {
				Sound.getInstance().Play("voice_daojishi2",1,false,true);
				countDown.spriteName ="daojishi_2";
			}
			if (timer == 2) {
				Sound.getInstance().Play("voice_daojishi1",1,false,true);
				countDown.spriteName ="daojishi_1";
			}

			play.Play (true);
		
	
	}
}
