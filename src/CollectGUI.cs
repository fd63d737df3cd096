/*
 * Builds a scrollable collection screen with one card per character slot, showing owned characters
 * by name and unowned ones as darkened "????" entries, and highlights the currently selected
 * number. Update turns a touch that moves less than 10 pixels on a "Player"-tagged card into a
 * selection change: it saves the number, moves the highlight from the old card to the new one, and
 * plays a jump and an effect. Cards are looked up by name, so each card's name must be its 1-based
 * number.
 */
using UnityEngine;
using UnityEngine.UI;
using GUIAnimator;

public class CollectGUI : MonoBehaviour {
	private GameObject charactor_prefab;
	private GameObject content;
	private GameObject image_chara;
	private Vector2 tap_point;
	private Vector2 cur_tap_point;
	private Text text_comp;


	void Start () {
		Init();
	}
	
	void Init () {
		// charactorの数だけprefab読み込み
		// imageとtextとbool 読み込み

		// BGM
		SingletonMonoBehaviour<SoundManager>.Instance.PlayBGM(SoundManager.TYPE_BGM_STAGE);

		//キャラ数
		text_comp = GameObject.Find("TextComp").GetComponent<Text>();
		// Shows owned count over the fixed total, e.g. "37/110".
		text_comp.text = SingletonMonoBehaviour<DataBaseManager>.Instance.getCharaCount().ToString() + "/" + CommonManager.CHARA_MAX.ToString ();

		content    = GameObject.Find ("Content");
		charactor_prefab = Resources.Load<GameObject>("Prefab/Charactor");
		for(int i=0; i<CommonManager.CHARA_MAX; i++){
			GameObject card = Instantiate(charactor_prefab);
			// Update parses this name back with int.Parse and finds the old card with
			// GameObject.Find, so names must stay numeric and unique.
			card.name = (i+1).ToString();
			card.GetComponent<RectTransform> ().SetParent (content.transform, false);

			card.transform.FindChild ("ImageChara").GetComponent<Image> ().sprite = SingletonMonoBehaviour<CommonManager>.Instance.GetSprite (i + 1);

			if (SingletonMonoBehaviour<CommonManager>.Instance.IsChara (i + 1)) {
				// An owned character at level 1 has its frame hidden, while higher levels keep it.
				if (SingletonMonoBehaviour<CommonManager>.Instance.getCharaLevel (i + 1) == 1) {
					card.transform.FindChild ("flame").gameObject.SetActive (false);
				}
				card.transform.FindChild ("TextName").GetComponent <Text>().text = SingletonMonoBehaviour<CommonManager>.Instance.GetName(i+1);
			} else {
				card.transform.FindChild ("flame").gameObject.SetActive (false);
				// Unowned slots keep their sprite but get a half-transparent black tint.
				card.transform.FindChild ("ImageChara").GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0.5f);
				card.transform.FindChild ("TextName").GetComponent <Text>().text = "????";
			}

			card.transform.FindChild ("TextNo").GetComponent <Text>().text = "No." + (i+1).ToString ();

			// Only the card matching the current number keeps ImageSelect visible.
			if (SingletonMonoBehaviour<CommonManager>.Instance.getNo () != i + 1){
				card.transform.FindChild ("ImageSelect").gameObject.SetActive (false);
			}
		}

		//一番上にスクロールさせる
		var scrollRect = GameObject.Find ("ScrollView").GetComponent<ScrollRect> ();
		// A value of 1 is the top of a ScrollRect.
		scrollRect.verticalNormalizedPosition = 1f;
	}

	public void OnTitle(){
		// When IsButton(0.2f) returns true, the press is ignored.
		if(SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.2f)) return;

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_BACK);
		SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel ("title", 0.2f);
	}

	public void OnTwitter(){
		SingletonMonoBehaviour<CommonManager>.Instance.Twitter(CommonManager.eTwitterType.TYPE_COLLECT, 0);
	}

	// Update is called once per frame
	void Update () {
		if (Input.touchCount == 0) return;

		if (Input.GetTouch (0).phase == TouchPhase.Began) {
			tap_point = Input.GetTouch(0).position;
		}
		if(Input.GetTouch(0).phase == TouchPhase.Ended) {
			Vector2 cur_tap_point = Input.GetTouch (0).position;
			//10ピクセル以上はじいたらタップとみなさない
			if (Mathf.Abs (tap_point.x - cur_tap_point.x) >= 10f ||
				Mathf.Abs (tap_point.y - cur_tap_point.y) >= 10f) {
				return;
			}
			//広告の上位置はタッチ処理外す
			if(cur_tap_point.y >= Screen.height * 3.2/4f)return;

			// TapしたColliderを取得
			Collider2D collider2D = SingletonMonoBehaviour<CommonManager>.Instance.getTouchCollider2D(cur_tap_point.x, cur_tap_point.y);
			if (collider2D == null) {
				Debug.Log ("null");
				return;
			} 
			if(collider2D.tag == "Player"){
				//何もしない時間
				if(SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.4f)) return;
				int no = int.Parse (collider2D.name);
				// Tapping the card that is already selected does nothing.
				if(SingletonMonoBehaviour<CommonManager>.Instance.getNo()==no)return;

				//キャラを取得してない場合は即抜ける
				if(!SingletonMonoBehaviour<CommonManager>.Instance.IsChara(no))return;

				// セレクトSE
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_OK);

				// キャラ更新
				SingletonMonoBehaviour<DataBaseManager>.Instance.setDB ("No", no, "Etc");	
				// This must run before setNo, while getNo still returns the old number that names
				// the card to unhighlight.
				GameObject.Find (SingletonMonoBehaviour<CommonManager>.Instance.getNo ().ToString ()).transform.FindChild ("ImageSelect").gameObject.SetActive (false);
				SingletonMonoBehaviour<CommonManager>.Instance.setNo(no);
				SingletonMonoBehaviour<CommonManager>.Instance.Jump(collider2D.transform.FindChild ("ImageChara").gameObject, 0f);
				// エフェクト
				SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab("Prefab/effect_select", collider2D.transform.FindChild ("ImageChara").transform.position, 2f);
				collider2D.transform.FindChild ("ImageSelect").gameObject.SetActive (true);
			} else {
				Debug.Log("other");
			}
		}
	}
}
