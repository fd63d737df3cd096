using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class FadeManager : SingletonMonoBehaviour<FadeManager> {

	private bool is_fading = false;

	void Awake () {
		// A second copy destroys only this component, so one fade runs across scene loads.
		if( this != SingletonMonoBehaviour<FadeManager>.Instance ){
			Destroy(this);
			return;
		}
		DontDestroyOnLoad( this.gameObject );
	}

	// 画面を暗くしてからシーンを読み込み、明るく戻す
	public void LoadLevel( string scene, float interval ) {
		if( is_fading ){
			return;
		}
		StartCoroutine( TransScene( scene, interval ) );
	}

	IEnumerator TransScene( string scene, float interval ) {
		is_fading = true;
		yield return new WaitForSeconds( interval );	// 暗転
		SceneManager.LoadScene( scene );
		yield return new WaitForSeconds( interval );	// 明転
		is_fading = false;
	}
}
