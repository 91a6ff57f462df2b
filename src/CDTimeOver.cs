using UnityEngine;
using UnityEngine.UI;

public class CDTimeOver : MonoBehaviour {

	public BeltControl BeltControlComponent;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ReadyStartAudio(){
		SoundManager.instance.PlayGo (22);
		
	}
	public void ReadyStartoneSecondAudio(){
		// Frees assets nothing references; the call returns an AsyncOperation without waiting for
		// it.
		Resources.UnloadUnusedAssets ();
		SoundManager.instance.PlayGo (9);
	}
	//倒计时结束
	public void CDOver(){
		BeltControlComponent.CDOverAndStartGame();

	}
}
