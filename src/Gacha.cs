/*
 * Runs the gacha (random character draw) screen. Start looks up the scene objects by name, reads
 * the stored gold and the tutorial stage "GACHA", and hides the result window. OnGacha takes 300
 * gold and starts OnGachaCoroutine. That coroutine draws a character number, inserts or upgrades
 * its database record, and opens the result window, which differs for a new, evolved or duplicate
 * character and can run a tap-through tutorial. OnOK and OnSale then either return to the draw
 * panel or, when is_skip is 1, go to CloseEvent. CloseEvent plays the mask transition and destroys
 * this object.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class Gacha : MonoBehaviour {

  // 画像
	private GameObject image_gacha;
	private GameObject image_gacha_window;
	private GameObject image_chara;
  private GameObject image_chara2;
  private GameObject image_chara3;
  
	// キャンバス
	private GameObject canvas_gacha;
	private GameObject canvas_bg;
  
  // エフェクト
	private GameObject effect_aura;

  // テキスト
	private Text text_no;
	private Text text_name;
	private Text text_new;
	private Text text_gacha_coin;
  private Text text_chara_ok;
  
  // プレハブ
	private GameObject effect_gacha;
	private GameObject effect_gacha_pre;
	
  // ボタン
  private GameObject button_gacha_ok;
  private GameObject button_gacha_cancel;
  private GameObject button_chara_ok;
  private GameObject button_chara_sale;

  // コイン売却用テキスト
  private GameObject text_sale_gold;
  
  // 背景
  private GameObject image_back;
  private Text text_gacha;
  private Text text_tap;

  // シーン切り替え用
  private EMTransition easy_masking;
	
  /// <summary>
  /// Number of the character drawn last; OnTwitter reads it too.
  /// </summary>
  private int no;
  private int gold;
  
  private const int GACHA_COIN = 300;
	private const int GACHA_SALE = 50;

  /// <summary>
  /// Tutorial stage read from the "GACHA" key: 0 before the first-draw tutorial, 1 after it, and 2
  /// after the evolution tutorial.
  /// </summary>
  private int gacha;
	/// <summary>
	/// Set by Skip; when it is 1, OnOK and OnSale close the whole screen instead of sliding the
	/// draw panel back.
	/// </summary>
	private int is_skip;

	// ゴールド変動
	private void GoldUpdate(int to, int from = 0, bool animate = false) {
		// iTween calls UpdateGold by name on every frame of the 0.3s tween. For example, gold
		// going from 1000 to 700 counts the label down across that time.
		if(animate) {
			iTween.ValueTo(gameObject, iTween.Hash("from", from, "to", to, "time", 0.3f, "onUpdate", "UpdateGold"));
		}
		else {
			// Writes the field gold and ignores to, so callers must update gold before calling
			// this.
			text_gacha_coin.text = "コイン：" + gold + "G";
		}
	}
	// ゴールド変動用関数
	private void UpdateGold(int value) {
		text_gacha_coin.text = "コイン：" + value + "G";

	}

	// ガチャ再度引くのOKボタン
	private void OkUpdate() {
    // With 250 gold the OK button is hidden and Cancel is centred at x=0. With 300 or more, OK is
    // shown and Cancel moves to x=-200 beside it.
    if(gold < GACHA_COIN) {
      CommonManager.Instance.SetX(button_gacha_cancel, 0f);
      button_gacha_ok.SetActive(false);
    }
    else {
      CommonManager.Instance.SetX(button_gacha_cancel, -200f);
      button_gacha_ok.SetActive(true);
    }
	}

	// gacha初期処理
	void Start () {
		// バナー非表示
		AdmobManager.Instance.HideBannerAd();
		ImobileManager.Instance.HideBannerAd();

    // 画像・テキスト
		// image_gacha
		image_gacha = GameObject.Find("ImageGacha");
		image_chara = GameObject.Find("ImageChara");
		image_chara2 = GameObject.Find("ImageChara2");
		
		// GameObject.Find does not return inactive objects, so each object is found first and only
		// then hidden.
		image_chara2.SetActive(false);
		image_chara3 = GameObject.Find("ImageChara3");
		
		image_chara3.SetActive(false);
		text_no = GameObject.Find("TextNo").GetComponent<Text>();
		text_name = GameObject.Find("TextName").GetComponent<Text>();
		text_new = GameObject.Find("TextNew").GetComponent<Text>();
		text_gacha_coin = GameObject.Find("TextGachaCoin").GetComponent<Text>();
		text_sale_gold = GameObject.Find("TextSaleGold");
		text_sale_gold.SetActive(false);

    // ガチャダイヤログ
		button_gacha_ok = GameObject.Find("ButtonGachaOK");
		button_gacha_cancel = GameObject.Find("ButtonGachaCancel");

    // ゴールド変動
		gold = DataBaseManager.Instance.getDB("Gold");
		GoldUpdate(gold);
		// Sets the OK and Cancel layout for the loaded gold before the panel is first shown.
		OkUpdate();
    
    // ガチャ初登場な
		gacha = DataBaseManager.Instance.getDB("GACHA");

    // キャラクターダイヤログ
		button_chara_ok = GameObject.Find("ButtonCharaOK");
    button_chara_sale = GameObject.Find("ButtonCharaSale");
		
		// ウィンドウ
		image_gacha_window = GameObject.Find("ImageGachaWindow");
		
		image_gacha_window.SetActive(false);
		image_gacha.SetActive(false);

    // プレハブ等
		effect_gacha = Resources.Load<GameObject>("Prefab/effect_gacha");
		effect_gacha_pre = Resources.Load<GameObject>("Prefab/effect_gacha_pre");

    // シーン切り替え
		easy_masking = GameObject.Find("EasyMaskingTransition").GetComponent<EMTransition>();
		
    // ガチャ用
		canvas_gacha = GameObject.Find("GachaCanvas");
		canvas_gacha.GetComponent<Canvas>().worldCamera = Camera.main;
		
    // 背景用
		canvas_bg = GameObject.Find("GachaBGCanvas");
		canvas_bg.GetComponent<Canvas>().worldCamera = Camera.main;
		
    // エフェクト（レア度別）
		effect_aura = GameObject.Find("effect_aura_loop");
		
    // ガチャテキスト
    text_gacha = GameObject.Find("TextGacha").GetComponent<Text>();
    
    text_tap = GameObject.Find("TextTap").GetComponent<Text>();
    // The bobbing loop starts while the prompt is still active, and the prompt is then hidden
    // until WaitTap shows it.
    CommonManager.Instance.UpDownLoop(text_tap.gameObject, 0.3f);
    text_tap.gameObject.SetActive(false);
		
		image_back = GameObject.Find("ImageBack");
		image_back.SetActive(false);
	}

	// シーン切り替えのトランジションが終わったとき
	public void OnTransitionComplete () {
		easy_masking.gameObject.SetActive(false);
	}

	// ガチャ引くときのトリガー
	public void OnGacha() {
    // ボタン連打防止
    if (CommonManager.Instance.IsButton(1f)) return;
		
    // ゴールド計算処理
    gold -= GACHA_COIN;
    // Saved at once, so the stored total already has the cost taken off. The tween then counts the
    // label from gold+300 down to gold.
    DataBaseManager.Instance.setDB("Gold", gold);

		SoundManager.Instance.PlaySE(SoundManager.TYPE_SE_OK);
		GoldUpdate(gold, gold + GACHA_COIN, true);

    // 開始
		StartCoroutine(OnGachaCoroutine());
	}

	// ガチャ結果などすべて終わったときの処理
	private void CloseEvent(float del_time=0f) {
    StartCoroutine(CloseEventCoroutine(del_time));
	}

	/// <summary>
	/// Delayed by del_time so that effects already running, such as the sale text, can finish
	/// first.
	/// </summary>
	private IEnumerator CloseEventCoroutine(float del_time) {
    yield return new WaitForSeconds(del_time);
  
    // エフェクトとダイヤログ非表示
    effect_aura.SetActive(false);
    canvas_gacha.SetActive(false);
    canvas_bg.SetActive(false);
		
		// シーン切り替え
    easy_masking.gameObject.SetActive(true);
    easy_masking.Play();

    // ガチャ画面を消す処理
    Destroy(gameObject, 0.5f);

    // アドモブの表示切り替え
    if(Application.loadedLevelName == "play") {
      // スコア画面右上にゴールド表示
      GameObject.Find("TextGold").GetComponent<Text>().text = DataBaseManager.Instance.getDB("Gold") + "G";
      
      // アドモブ表示　アイモバイル非表示
      AdmobManager.Instance.ShowBannerAd();
      ImobileManager.Instance.HideBannerAd();
    }
    else {
      
      // アドモブ・アイモバイル表示
      AdmobManager.Instance.ShowBannerAd();
      ImobileManager.Instance.ShowBannerAd();
    }
	}

	// ✖ボタン
	public void OnClose() {
    // ガチャ回してる間消えないように
    if (CommonManager.Instance.IsButton(0.5f)) return;
    CommonManager.Instance.ScaleDown(image_gacha, 0.4f);
		SoundManager.Instance.PlaySE(SoundManager.TYPE_SE_BACK);
		CloseEvent();
	}
	
  // ガチャのスキップ
	public void Skip(int skip) {
		is_skip = skip;
		
    if(is_skip == 1) {
      image_gacha.SetActive(true);
      CommonManager.Instance.SetY(image_gacha, 1920f);
      
      StartCoroutine(OnGachaCoroutine());
    }
    else {
      SoundManager.Instance.PlaySE(SoundManager.TYPE_SE_WINDOW, 0.2f);
      image_gacha.SetActive(true);
      CommonManager.Instance.ScaleFromTo(image_gacha, 0f, 1f, 0.2f, 0.3f);
    }
	}

  // 各ウィンドウのツイートボタン
	public void OnTwitter () {
		CommonManager.Instance.Twitter(CommonManager.eTwitterType.TYPE_CHARA, no);
	}

  // ガチャ処理
	private IEnumerator OnGachaCoroutine() {
		yield return new WaitForSeconds(0.5f);
    // Slides the draw panel up off-screen before the effects play.
    CommonManager.Instance.MoveToY(image_gacha, 1920f, 0.3f, 0f);
		yield return new WaitForSeconds(0.2f);

		SoundManager.Instance.PlaySE(SoundManager.TYPE_SE_GACHA_PRE);
		// Both effect instances are destroyed after 2 seconds.
		Destroy(Object.Instantiate(effect_gacha_pre), 2f);
		Destroy(Object.Instantiate(effect_gacha), 2f);

    // ランダム
    no = Random.Range(1, 111);
    
    // ガチャ初期
    if (gacha == 0) no = Random.Range(3, 111);
    
    // Level 0 means the character is not owned, 1 means owned at base level, and anything else
    // counts as a duplicate.
    int chara_level = DataBaseManager.Instance.getCharaLevel(no);

    yield return new WaitForSeconds(0.6f);
    // The record is written before the result window appears, so it is saved even if the screen
    // closes during the animation.
    if(chara_level == 0) {
      // 初期データログ
      DataBaseManager.Instance.insertChara(no);
    }
    else if(chara_level == 1) {
      // 進化
      DataBaseManager.Instance.updateChara(no);
    }

		yield return new WaitForSeconds(0.6f);
		image_gacha_window.SetActive(true); // ガチャポップアップ出現
		CommonManager.Instance.ScaleFromTo(image_gacha_window, 0f, 1f, 0.2f, 0f);
		
    // 画像を引いたキャラに変更
		text_no.text = "No." + no;
		image_chara.GetComponent<Image>().sprite = CommonManager.Instance.GetSprite(no);
		
    // 当たったキャラをくるくさせる
		CommonManager.Instance.RotateLoop(image_chara);

    //キャラ名をセット
		text_name.text = CommonManager.Instance.GetName(no);
		
    SoundManager.Instance.PlaySE(SoundManager.TYPE_SE_GET);
		CommonManager.Instance.GetPrefab("Prefab/effect_song", Vector2.zero, 3.5f);
    
    // キャラレべルごとに処理
    if(chara_level == 0) {
      // new
      text_new.gameObject.SetActive(true);
			text_new.color = new Color(0f, 0.7f, 1f);
      text_new.text = "NEW！";
			
			CommonManager.Instance.Jump(image_chara, 0f);
			
      button_chara_sale.SetActive(false);
      // While stage is 0, the OK button stays hidden until the first-draw tutorial below shows it.
      if(gacha > 0) button_chara_ok.SetActive(true);
      else button_chara_ok.SetActive(false);

			CommonManager.Instance.ScaleLoop(text_new.gameObject, 1.1f);
			SoundManager.Instance.PlaySE(SoundManager.TYPE_SE_GET_NEW);
    }
    else if(chara_level == 1) {
      // 進化

      // ジャンプ
      CommonManager.Instance.Jump(image_chara, 0.7f);

      // もともとあったキャラを左から流す
      image_chara2.SetActive(true);
      // Both side images copy the drawn sprite and slide in from x=-1200 and x=1200 to the centre.
      // They are hidden after 0.7s, when the evolution effect starts.
      image_chara2.GetComponent<Image>().sprite = image_chara.GetComponent<Image>().sprite;
      CommonManager.Instance.MoveFromToX(image_chara2, -1200f, 0f, 0.5f, 0.2f);
      CommonManager.Instance.SetActive(image_chara2, false, 0.7f);

      // 新キャラを右から流す
      image_chara3.SetActive(true);
      image_chara3.GetComponent<Image>().sprite = image_chara.GetComponent<Image>().sprite;
      CommonManager.Instance.MoveFromToX(image_chara3, 1200f, 0f, 0.5f, 0.2f);
      CommonManager.Instance.SetActive(image_chara3, false, 0.7f);
      SoundManager.Instance.PlaySE(SoundManager.TYPE_SE_FON, 0.2f);

      text_new.gameObject.SetActive(true);
			text_new.color = new Color(0.5f, 0.5f, 1f);
      text_new.text = "進化！";
      button_chara_sale.SetActive(false);
      // At stage 1 the evolution tutorial below shows the button. At stage 0 it stays hidden.
      if(gacha > 1) button_chara_ok.SetActive(true);
      else button_chara_ok.SetActive(false);

			CommonManager.Instance.ScaleLoop(text_new.gameObject, 1.1f);
			SoundManager.Instance.PlaySE(SoundManager.TYPE_SE_GET_LEVELUP, 0.7f);

      StartCoroutine(EffectRare());
    }
    else {
      // かぶり
      CommonManager.Instance.Jump(image_chara, 0f);

      text_new.gameObject.SetActive(false);
      button_chara_ok.SetActive(false);
      button_chara_sale.SetActive(true);
    }

		
    // Only the insert and update paths changed a record, so only they need CharaReset.
    if(chara_level == 0 || chara_level == 1) CommonManager.Instance.CharaReset();

		// ガチャ初回演出
		if(chara_level == 0 && gacha == 0) {
			image_back.SetActive(true);
			CommonManager.Instance.ScaleFromTo(image_back, 0f, 1f, 0.5f);

			StartCoroutine(ShowText("新キャラゲット\nおめでとう！"));
			// ShowText is started without waiting for it, while WaitTap is awaited, so each
			// message holds until the player taps.
			yield return StartCoroutine(WaitTap());

			yield return new WaitForSeconds(0.2f);
			StartCoroutine(ShowText("タイトル画面の「キャラ選択」\nからキャラを変更できるよ。"));
			yield return StartCoroutine(WaitTap());

			yield return new WaitForSeconds(0.2f);
			// CHARA_MAX matches the upper draw bound of Random.Range(1, 111).
			StartCoroutine(ShowText("キャラは全部で" + CommonManager.CHARA_MAX + "種類。\n目指せコンプリート！"));
			yield return StartCoroutine(WaitTap());
			
			button_chara_ok.SetActive(true);
			SoundManager.Instance.PlaySE(SoundManager.TYPE_SE_OK);
			CommonManager.Instance.ScaleButton(button_chara_ok);
			CommonManager.Instance.ScaleDown(image_back, 0.2f, 0f);
			// Stored as stage 1 so that this tutorial runs only once and the evolution tutorial
			// can run next.
			DataBaseManager.Instance.setDB("GACHA", 1);
			gacha = 1;
		}
    // 続いて進化演出
		else if(chara_level == 1 && gacha == 1) {
			image_back.SetActive(true);
			CommonManager.Instance.ScaleFromTo(image_back, 0f, 1f, 0.5f);

			StartCoroutine(ShowText("進化おめでとう！"));
			yield return StartCoroutine(WaitTap());

			yield return new WaitForSeconds(0.2f);
			StartCoroutine(ShowText("キャラが被ると\n合成して進化するよ。"));
			yield return StartCoroutine(WaitTap());

			yield return new WaitForSeconds(0.2f);
			StartCoroutine(ShowText("進化したキャラは\n落とすコインが5倍にアップ！"));
			yield return StartCoroutine(WaitTap());

			yield return new WaitForSeconds(0.2f);
			StartCoroutine(ShowText("どんどん進化させて\nコインを稼いじゃおう！"));
			yield return StartCoroutine(WaitTap());
			
			button_chara_ok.SetActive(true);
			SoundManager.Instance.PlaySE(SoundManager.TYPE_SE_OK);
			CommonManager.Instance.ScaleButton(button_chara_ok);
			CommonManager.Instance.ScaleDown(image_back, 0.2f, 0f);
			// Stage 2 ends both tutorials; from then on OK shows straight away for new and evolved
			// characters.
			DataBaseManager.Instance.setDB("GACHA", 2);
			gacha = 2;
		}

		// バナー表示
		yield return new WaitForSeconds(0.1f);
    AdmobManager.Instance.ShowBannerAd();
    ImobileManager.Instance.ShowBannerAd();
	}

  // ガチャ完成ウィンドウの出現テキスト
	private IEnumerator ShowText(string str) {
		text_gacha.text = string.Empty;
		yield return new WaitForSeconds(0.2f);
		// Screen.height / 30 is integer division; a 1920-pixel screen gives 64. The text rises
		// from that offset below its place over 2 seconds.
		CommonManager.Instance.MoveFromY(text_gacha.gameObject, text_gacha.transform.localPosition.y - Screen.height / 30, 2f, 0f);
		text_gacha.text = str;
	}
  
  // ガチャ完成ウィンドウのテキストタップ待ち
	private IEnumerator WaitTap () {
		yield return new WaitForSeconds(0.2f);
		text_tap.gameObject.SetActive(true);
		// Waits on the shared tap coroutine, then hides the prompt again.
		yield return StartCoroutine(CommonManager.Instance.WaitTap());
		text_tap.gameObject.SetActive(false);
	}

  // 進化用エフェクト
	private IEnumerator EffectRare () {
		// The 0.7s wait matches the moment the sliding side images are hidden.
		yield return new WaitForSeconds(0.7f);
		CommonManager.Instance.GetPrefab("Prefab/effect_rare", Vector2.zero, 3f);
	}

  // ガチャ完成ウィンドウで再度引くときの処理
	public void OnOK() {
		CommonManager.Instance.ScaleDown(image_gacha_window, 0.3f, 0f);
		SoundManager.Instance.PlaySE(SoundManager.TYPE_SE_BACK);
		// Refreshes the OK and Cancel layout, since gold dropped during the draw just finished.
		OkUpdate();

		if(is_skip == 1) {
			CloseEvent();
		}
		else {
			// Slides the draw panel back down for another draw and hides the banners shown at the
			// end of the coroutine.
			CommonManager.Instance.MoveToY(image_gacha, 0f, 0.4f, 0f);
			// バナー消す
			AdmobManager.Instance.HideBannerAd();
			ImobileManager.Instance.HideBannerAd();
		}
	}
	
  // ガチャ完成ウィンドウでキャラ売却するときの処理
	public void OnSale() {
    if(CommonManager.Instance.IsButton(0.2f)) return;
		
		CommonManager.Instance.ScaleDown(image_gacha_window, 0.3f, 0f);
		SoundManager.Instance.PlaySE(SoundManager.TYPE_SE_GOLD, 0.1f);
		SoundManager.Instance.PlaySE(SoundManager.TYPE_SE_GOLD, 0.2f);
		CommonManager.Instance.GetPrefab("Prefab/effect_gold", Vector2.zero, 3f);
    
		StartCoroutine(TextSalesCoroutine());
		
    // ゴールド計算
    gold += GACHA_SALE;
    DataBaseManager.Instance.setDB("Gold", gold);
		GoldUpdate(gold);
		OkUpdate();

		if(is_skip == 1) {
			// The 1.6s delay outlasts the 1-second sale text before the screen closes. In the
			// other branch the panel returns after 1.2s.
			CloseEvent(1.6f);
		}
		else {
			CommonManager.Instance.MoveToY(image_gacha, 0f, 0.3f, 1.2f);
			// バナー消す
			AdmobManager.Instance.HideBannerAd();
			ImobileManager.Instance.HideBannerAd();
		}
	}

  // 入手ゴールド表示
	private IEnumerator TextSalesCoroutine () {
		text_sale_gold.SetActive(true);
		// The text starts 50 units low, rises to y=0 over 0.8s, and is hidden after 1 second.
		CommonManager.Instance.SetY(text_sale_gold, -50f);
		CommonManager.Instance.MoveToY(text_sale_gold, 0f, 0.8f, 0f);
		yield return new WaitForSeconds(1f);
		text_sale_gold.SetActive(false);
	}
}
