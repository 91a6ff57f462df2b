using UnityEngine;

public class CloseUnlockAnim : MonoBehaviour {
	public LevelSetting LevelSettingComponent;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	//在解锁完成后调用
	public void CloseUnlockObj(){
		// Object is already inactive when LevelSetting is notified below.
		gameObject.SetActive (false);
		LevelSettingComponent.PlayUnlockAnimationOver();
	}
}
