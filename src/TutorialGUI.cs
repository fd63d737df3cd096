/*
 * Runs a scripted tutorial scene: Start builds a player and one enemy, caches UI objects found by
 * name and launches the Tutorial coroutine, which alternates captions from ShowText with tap waits
 * from WaitTap while moving the tap icon and copying its position into the player. Update watches
 * the enemy on its own and removes it once CommonManager.IsOut reports it out. At the end the
 * result panel and play button appear, and OnPlay, OnRetry and OnTitle leave through FadeManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 
using UnityEngine.UI;

public class TutorialGUI : MonoBehaviour {

	/// <summary>
	/// Start fills these references, and the coroutines and Update read them afterwards.
	/// </summary>
	GameObject	image_tap;
	GameObject	button_play;
	Image		sprite_tap;
	Text		text_tutorial;
	Text		text_tap;
	Player		player;
	GameObject	enemy_object;
	GameObject	image_result;

	// Use this for initialization
	void Start () {

		SingletonMonoBehaviour<ImobileManager>.Instance.HideBannerAd();
		SingletonMonoBehaviour<AdmobManager>.Instance.HideBannerAd();

		// プレイヤー作成
		GameObject player_object = Instantiate(Resources.Load<GameObject>("Prefab/Player"));
		player_object.GetComponent<SpriteRenderer>().sprite = SingletonMonoBehaviour<CommonManager>.Instance.GetSprite(SingletonMonoBehaviour<CommonManager>.Instance.getNo());
		player = player_object.GetComponent<Player>();
		SingletonMonoBehaviour<CommonManager>.Instance.SetXY(player_object, 0, -2); 
		player.Init();
		enemy_object = SingletonMonoBehaviour<CommonManager>.Instance.CreateObject(CommonManager.ENEMY_NORMAL, 0, 2);
		
		// UI設定
		image_tap = GameObject.Find("ImageTap");
		// GameObject.Find only returns active objects, so each lookup must run while its object is
		// still active; text_tap, button_play and image_result are deactivated only after they are
		// found and cached.
		sprite_tap = image_tap.GetComponent<Image>();
		text_tutorial = GameObject.Find("TextTutorial").GetComponent<Text>();
		text_tap = GameObject.Find("TextTap").GetComponent<Text>();
		// UpDownLoop is started before the prompt is hidden, and WaitTap later only toggles its
		// active state.
		SingletonMonoBehaviour<CommonManager>.Instance.UpDownLoop(text_tap.gameObject, 0.3f);
		text_tap.gameObject.SetActive(false);
		button_play = GameObject.Find("ButtonPlay");
		button_play.SetActive(false);
		image_result = GameObject.Find("ImageResult");
		image_result.SetActive(false);
		
		SingletonMonoBehaviour<SoundManager>.Instance.PlayBGM(SoundManager.TYPE_BGM_PLAY);

		StartCoroutine(Tutorial());
	}

	/// <summary>
	/// Clears the caption, waits 0.2 seconds, calls MoveFromY from a y one thirtieth of the screen
	/// height lower and then shows str; with Screen.height 1920 the int division gives 64. Tutorial
	/// starts it without yielding, so it overlaps the WaitTap that follows.
	/// </summary>
	IEnumerator ShowText(string str) {
		text_tutorial.text = string.Empty;
		yield return new WaitForSeconds(0.2f);
		SingletonMonoBehaviour<CommonManager>.Instance.MoveFromY(text_tutorial.gameObject, text_tutorial.transform.localPosition.y - Screen.height / 30, 2);
		text_tutorial.text = str;
	}

	/// <summary>
	/// Shows the tap prompt after 0.2 seconds, then yields on CommonManager's WaitTap coroutine, so
	/// the caller resumes only after that finishes, and hides the prompt again.
	/// </summary>
	IEnumerator WaitTap() {
		yield return new WaitForSeconds(0.2f);
		text_tap.gameObject.SetActive(true);
		yield return StartCoroutine(SingletonMonoBehaviour<CommonManager>.Instance.WaitTap());
		text_tap.gameObject.SetActive(false);
	}

	IEnumerator Tutorial() {
		text_tutorial.text = string.Empty;
		SingletonMonoBehaviour<DataBaseManager>.Instance.setDB("Tutorial", 1, "Etc");
		StartCoroutine(ShowText("来说明一下「东方打弹珠」\n的游戏方法！"));
		yield return StartCoroutine(WaitTap());
		
		StartCoroutine(ShowText("指引玩家"));
        SingletonMonoBehaviour<CommonManager>.Instance.MoveToX(sprite_tap.gameObject, 300, 0.5f);
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_SLIDE);
		sprite_tap.sprite = Resources.Load<Sprite>("Image/button_icon80");
		yield return new WaitForSeconds(0.5f);
		// Each target is relative to the icon's position when the call runs; the loop below copies
		// the icon's local position into the player ten times, 0.05 seconds apart, so the player
		// tracks the icon for about half a second.
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToY(image_tap, 
                                     image_tap.transform.localPosition.y - Screen.height / 5, 1);
		for (int i = 0; i < 10; i++){
			yield return new WaitForSeconds(0.05f);
			player.SetPosition(image_tap.transform.localPosition);
		}
		
		yield return StartCoroutine(WaitTap());
		StartCoroutine(ShowText("决定威力・・・"));
		
		// 上下移動 
        SingletonMonoBehaviour<CommonManager>.Instance.MoveToY(image_tap, 
                                     image_tap.transform.localPosition.y + Screen.height / 10, 1);
		for (int i = 0; i < 10; i++){
			yield return new WaitForSeconds(0.05f);
			player.SetPosition(image_tap.transform.localPosition);
		}
        // This target is read after only the sampled part of the upward move; with Screen.height
        // 1920 each step is 192 units, and this return loop samples eight times instead of ten.
        SingletonMonoBehaviour<CommonManager>.Instance.MoveToY(image_tap, 
                                     image_tap.transform.localPosition.y - Screen.height / 10, 1);
		for (int i = 0; i < 8; i++){
			yield return new WaitForSeconds(0.05f);
			player.SetPosition(image_tap.transform.localPosition);
		}
		
		yield return StartCoroutine(WaitTap());
		StartCoroutine(ShowText("决定方向・・・"));
		
		// 左右移動 
        SingletonMonoBehaviour<CommonManager>.Instance.MoveToX(image_tap, 
                                     image_tap.transform.localPosition.x - Screen.width / 8, 1);
		for (int i = 0; i < 10; i++){
			yield return new WaitForSeconds(0.05f);
			player.SetPosition(image_tap.transform.localPosition);
		}
        // The horizontal demo goes left an eighth of the width, right a quarter, then left an
        // eighth; with Screen.width 1080 that is 135, 270 and 135.
        SingletonMonoBehaviour<CommonManager>.Instance.MoveToX(image_tap, 
                                     image_tap.transform.localPosition.x + Screen.width / 4, 1);
		for (int i = 0; i < 10; i++){
			yield return new WaitForSeconds(0.05f);
			player.SetPosition(image_tap.transform.localPosition);
		}
        SingletonMonoBehaviour<CommonManager>.Instance.MoveToX(image_tap, 
                                     image_tap.transform.localPosition.x - Screen.width / 8, 1);
		for (int i = 0; i < 8; i++){
			yield return new WaitForSeconds(0.05f);
			player.SetPosition(image_tap.transform.localPosition);
		}

		yield return StartCoroutine(WaitTap());
		// This caption is set directly, so it skips ShowText's 0.2 second delay.
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleFromTo(text_tutorial.gameObject, 0.9f, 1, 0.2f);
		text_tutorial.text = "打出去！";
		sprite_tap.sprite = Resources.Load<Sprite>("Image/button_icon79");
		player.Shot();
		
		yield return new WaitForSeconds(1.5f);
		yield return StartCoroutine(WaitTap());
		StartCoroutine(ShowText("只用一击就把全部的敌人\n都弹出去的话就能过关！"));
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_OK);
		
		// 移動中にタップ 
		yield return StartCoroutine(WaitTap());
		player.Init();
		StartCoroutine(ShowText("在移动中点击的话"));
		yield return StartCoroutine(WaitTap());
		// Two cycles of icon80 with player.Scale for 0.2 seconds, then icon79 for 0.6 seconds,
		// take 1.6 seconds in all.
		for (int i = 0; i < 2; i++){
			sprite_tap.sprite = Resources.Load<Sprite>("Image/button_icon80");
			player.Scale();
			yield return new WaitForSeconds(0.2f);
			sprite_tap.sprite = Resources.Load<Sprite>("Image/button_icon79");
			yield return new WaitForSeconds(0.6f);
		}
		StartCoroutine(ShowText("玩家\n还需要好好努力呢！"));
		yield return StartCoroutine(WaitTap());
		
		// 大きくなる  
        SingletonMonoBehaviour<CommonManager>.Instance.MoveToXY(player.gameObject, 0, 1, 0.5f);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo(player.gameObject, 2, 0.5f);
		StartCoroutine(ShowText("以全" + CommonManager.STAGE_MAX.ToString() + "个关卡\n通关为目标努力吧！！"));
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_STAR);
		// The coroutine ends once button_play is activated, and leaving the scene is left to the
		// button handlers.
		image_result.SetActive(true);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleLoop(GameObject.Find("TextPlay").gameObject, 1.1f);
        SingletonMonoBehaviour<CommonManager>.Instance.MoveFromX(image_result, 1920, 0.5f);
		button_play.SetActive(true);
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleButton(button_play);
	}

	public void OnPlay(){
		// When IsButton(0.2f) returns true the handler returns before the sound and the scene
		// load; OnRetry and OnTitle use the same guard.
		if (SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.2f)) {
			return;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_BUTTON);
		StartCoroutine(Play());
	}

	IEnumerator Play(){
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleButton(button_play);
		// Play waits 0.4 seconds after ScaleButton before FadeManager loads the play scene.
		yield return new WaitForSeconds(0.4f);
        SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("play", 0.2f);
	}

	public void OnRetry(){
		if (SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.2f)) {
			return;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_BUTTON);
        SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("tutorial", 0.2f);
	}

	public void OnTitle(){
		if (SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.2f)) {
			return;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_SLIDE);
        SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("title", 0.2f);
	}	
	
	// Update is called once per frame
	void Update () {
		// Unity's overloaded equality makes a destroyed enemy_object compare equal to null, so the
		// sound, effect and Destroy run only once.
		if (enemy_object != null && SingletonMonoBehaviour<CommonManager>.Instance.IsOut(enemy_object)) {
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_OUT);
			SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab("Prefab/effect_out", enemy_object.transform.position, 1.5f);
			Destroy(enemy_object);
		}
	}
}
