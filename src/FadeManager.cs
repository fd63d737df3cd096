using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class FadeManager : SingletonMonoBehaviour<FadeManager> {

	// 暗転の濃さ（0:透明 1:真っ黒）
	public float fade_alpha = 0f;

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
		float time = 0f;
		while( time < interval ){
			fade_alpha = Mathf.Lerp( 0f, 1f, time / interval );
			time += Time.deltaTime;
			yield return null;
		}
		fade_alpha = 1f;

		SceneManager.LoadScene( scene );

		time = 0f;
		while( time < interval ){
			fade_alpha = Mathf.Lerp( 1f, 0f, time / interval );
			time += Time.deltaTime;
			yield return null;
		}
		fade_alpha = 0f;
		is_fading = false;
	}
}
