/*
 * Base for screen pages. Awake binds to the AudioManager singleton and copies its bgm and sfx
 * flags into two toggles whenever it raises its volume events. The toggle callbacks write those
 * flags back, and Float shows or hides the page, playing its clip when it is shown.
 */
using UnityEngine;
using UnityEngine.UI;
public abstract class Page : MonoBehaviour {
	public AudioClip bgm;
	public Toggle bgmSoundToggle;
	public Toggle sfxSoundToggle;
	AudioManager audioManager;
	protected virtual void Awake() {
		audioManager = AudioManager.GetInstance();
		audioManager.OnUpdateBgmVolume += UpdateVolume;
		audioManager.OnUpdateSfxVolume += UpdateVolume;
		// This is the initial sync, since the handlers above only run when the events are raised
		// later.
		UpdateVolume();
	}

	protected virtual void UpdateVolume() {
		bgmSoundToggle.isOn = audioManager.bgmVolume;
		sfxSoundToggle.isOn = audioManager.sfxVolume;
	}


	public virtual void Float(bool flag) {
		this.gameObject.SetActive(flag);
		if(flag) audioManager.PlayBGM(bgm);
	}

	public void OnUpdateBGMVolume(bool flag) {
		audioManager.bgmVolume = flag;
	}

	public void OnUpdateSFXVolume(bool flag) {
		audioManager.sfxVolume = flag;
	}
}
