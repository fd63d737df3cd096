/*
 * Spawns short-lived floating UI text at a world position and animates it by type. One persistent
 * instance loads the prefab in Awake. setText finds the canvas lazily, places the text at the
 * projected screen point, starts the animation for its type and schedules destruction.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextManager : SingletonMonoBehaviour<TextManager> {

	/*=====================================================================================================================
		グローバル変数
	=======================================================================================================================*/
	GameObject canvas;
	GameObject text_prefab;

	// テキスト表示タイプ
	public enum eTextType
	{
		TYPE_NONE = 0,
		TYPE_UP,
		TYPE_UP2,
		TYPE_DOWN,
		TYPE_RIGHT_TO_LEFT,
		TYPE_SCALEUP,
		TYPE_SCALEDOWN,

		TYPE_MAX
	};

	void Awake () {
		// An extra copy removes only this component, so the first instance stays as the one kept
		// across scene loads.
		if (this != SingletonMonoBehaviour<TextManager>.Instance) {
			Destroy (this);
			return;
		}
		DontDestroyOnLoad (gameObject);

		text_prefab = Resources.Load ("Prefab/Text") as GameObject;
	}

	// 初期化
	public void Init() {
		canvas = GameObject.Find ("TextCanvas");
	}

	//テキスト表示
	public void setText(Vector3 pos, string jap_text, int font_size, Color color, float time, bool out_line,eTextType type){
		// The canvas is looked up on first use, and again after a scene change has destroyed it.
		if (canvas == null) {
			Init();
		}
		// テキスト生成
		GameObject text = Instantiate(text_prefab, pos, Quaternion.identity);
		text.transform.SetParent(canvas.transform, false);
		text.transform.position = Camera.main.WorldToScreenPoint (pos);
		Text str_text = text.GetComponent<Text>();
		str_text.text = jap_text;
		str_text.fontSize = font_size;
		str_text.color = color;
		if(out_line == false){
			text.GetComponent<Outline>().effectColor = new Color(0.3f,0.3f,0.3f);
		}


		switch(type) {
		case eTextType.TYPE_UP:
			iTween.MoveTo(text, iTween.Hash("position", new Vector3(text.transform.localPosition.x, text.transform.localPosition.y + Screen.height / 30, 0), "isLocal", true, "time", time - 0.2f));
			SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo(text, 0f, 0.2f, time - 0.2f);
			break;
		case eTextType.TYPE_UP2:
			SingletonMonoBehaviour<CommonManager>.Instance.ScaleFromTo(text, 0.5f, 1.0f, time - 0.2f, 0f);
			break;
		case eTextType.TYPE_RIGHT_TO_LEFT:
			// The text slides in from the right during the first third of time and leaves leftward
			// in the last third; with time 3, it moves over 0–1 s and 2–3 s.
			iTween.MoveFrom(text, iTween.Hash("x", SingletonMonoBehaviour<CommonManager>.Instance.SCREEN_WIDTH, "isLocal", true, "time", time/3f));
			iTween.MoveTo(text, iTween.Hash("x", -SingletonMonoBehaviour<CommonManager>.Instance.SCREEN_WIDTH, "isLocal", true, "delay", time*2f/3f,"time", time/3f));
			break;
		case eTextType.TYPE_SCALEUP:
			SingletonMonoBehaviour<CommonManager>.Instance.ScaleFromTo(text, 0.0f, 1f, 0.2f, 0f);
			SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo(text, 0f, 0.2f, 0.5f);
			break;
		default:
			break;
		}
		// 少し早めに消去
		Destroy (text, time - 0.01f);
	}
}
