/*
 * Builds the stage-select screen and turns taps on its icons into a chosen stage. Start reads the
 * current stage and clear count from DataBaseManager, creates one numbered icon per stage, marks
 * the current one, locks those out of reach and scrolls to it. Update filters the first touch into
 * taps and passes hits on "Stage" colliders to SelectStage, which saves the stage number and fades
 * to play.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StageGUI : MonoBehaviour
{
	/// <summary>
	/// Total stage count: it bounds the icon loop and is the denominator of the cleared-stages
	/// label.
	/// </summary>
	const int MAX_STAGE = 100;

	GameObject image_stage_prefab;
	GameObject content;
	Vector2 tap_point;
	Vector2 cur_tap_point;
	Text text_comp;

	void Start () {

		// バナーCM表示
		SingletonMonoBehaviour<ImobileManager>.Instance.ShowBannerAd();
		SingletonMonoBehaviour<AdmobManager>.Instance.ShowBannerAd();

		// サウンドの再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlayBGM(SoundManager.TYPE_BGM_STAGE);

		text_comp = GameObject.Find("TextComp").GetComponent<Text>();
		text_comp.text = SingletonMonoBehaviour<DataBaseManager>.Instance.getStageClearCount().ToString() + "/" + MAX_STAGE.ToString();
		// ステージ数表示
		content = GameObject.Find("Content");

		// ステージアイコンPREFAB取得
		image_stage_prefab = Resources.Load<GameObject>( "Prefab/ImageStage" );

		Debug.Log("SageGUI_Start");
		int stage = SingletonMonoBehaviour<DataBaseManager>.Instance.getDB("Stage", "Etc");	// プレイするステージ番号を取得
		int clear_stage = SingletonMonoBehaviour<DataBaseManager>.Instance.getStageClearCount();

		// ステージ数アイコンを表示
		for (int i = 0; i < MAX_STAGE; i++) {

			// アイコン生成
			GameObject img = Instantiate(image_stage_prefab);
			// SelectStage finds the previously selected icon by this exact name, so the number
			// here must match the stored stage number.
			img.name = "ImageStage" + (i+1).ToString();
			img.GetComponent<RectTransform>().SetParent(content.transform, false);
			// 選択しているステージ以外は、マーカーを非表示
			if(i+1 == stage) {
			} else {
				img.transform.FindChild("ImageSelect").gameObject.SetActive(false);
			}

			// ステージ名変更
			Text text = img.transform.FindChild ("Text").GetComponent<Text> ();
			text.text = (i + 1).ToString ();

			// 10クリア先まで進める、クリアしたら画像を変える
			if (i + 1 > clear_stage + 10) {
				// Stages more than 10 past the clear count are locked. With 3 cleared, stages 14
				// and up lose their tag, so the tap handler, which accepts only the "Stage" tag,
				// ignores them.
				img.tag = "Untagged";
				text.color = new Color(1f,1f,1f,0.5f);
				img.GetComponent<Image> ().color = new Color (0f, 0f, 0f,0.2f);
			} else if (SingletonMonoBehaviour<DataBaseManager>.Instance.getStageClear (i + 1)) {
				img.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Image/takakukei01_33");
			}
		}
		// Scroll position comes from the current stage: stage 1 gives 1 (top), stage 11 gives 1 -
		// (10/5)/20 = 0.9, and stage 100 gives 0.01.
		float ratio = 1f - ((stage - 1f) / 5f)/20f;
		GameObject.Find("ScrollView").GetComponent<ScrollRect> ().verticalNormalizedPosition = ratio;
	}

	// タイトルボタンが押された時
	public void OnTitle() {
		// ボタンチェック
		if (SingletonMonoBehaviour<CommonManager>.Instance.IsButton (0.2f) == true) {
			return;
		}

		// SE再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_BACK);

		// タイトルにフェードする
		SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("title", 0.2f);
	}

	void Update () {

		if (Input.touchCount == 0) {
			return;
		}

		// indexが0のTouch情報を取得する

		if (Input.GetTouch(0).phase == TouchPhase.Began) {
			tap_point = Input.GetTouch(0).position;
		}
		if (Input.GetTouch(0).phase == TouchPhase.Ended) {
			if(!SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.5f)){
				Vector2 tap_point2 = Input.GetTouch(0).position;
				// A tap counts only if the finger moved under 10 pixels on both axes and lifted
				// below 80% of screen height. Touch y grows upward, so the top band of the screen
				// is excluded.
				if(Mathf.Abs(tap_point.x - tap_point2.x)<10 && Mathf.Abs(tap_point.y - tap_point2.y)<10 && tap_point2.y < Screen.height * 3.2 / 4) {
					Collider2D col = SingletonMonoBehaviour<CommonManager>.Instance.getTouchCollider2D();
					if (col != null) {
						if (col.tag == "Stage") {
							StartCoroutine (SelectStage (col.gameObject));
						} else {
							Debug.Log ("other");
						}
					} else {
						Debug.Log ("null");
					}
				}
			}
		}
	}

	//コルーチン
	IEnumerator SelectStage(GameObject obj)
	{
		int cur_stage = SingletonMonoBehaviour<DataBaseManager>.Instance.getDB("Stage", "Etc");
		GameObject.Find ("ImageStage" + cur_stage.ToString ()).transform.FindChild ("ImageSelect").gameObject.SetActive (false);
		// The stage number is parsed back from the label text written in Start.
		int stage = int.Parse(obj.transform.FindChild("Text").GetComponent<Text>().text);
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleButton(obj);
		obj.transform.FindChild ("ImageSelect").gameObject.SetActive (true);

		// SE再生
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_STAGE);


		// The pause lets the marker, scale effect and sound show before the stage is saved and the
		// scene changes.
		yield return new WaitForSeconds (0.3f);

		// ステージ番号をセット
		SingletonMonoBehaviour<DataBaseManager>.Instance.setDB("Stage", stage, "Etc");

		// プレイシーンにフェードする
		SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("play", 0.2f);
	}

	// twitterボタン
	public void OnTwitter() {
		// ツイートする
		SingletonMonoBehaviour<CommonManager>.Instance.Twitter(CommonManager.eTwitterType.TYPE_STAGE, 0);
	}
}
