/*
 * Runs the title screen. Start calls Init, which caches scene objects by name with
 * GameObject.Find, sets the player and enemy portraits, dims the sound toggles to match stored
 * settings, decides whether to show the daily gacha bonus button, and then plays the entrance
 * animation in TitleMove. Most handlers follow one pattern: return early when
 * CommonManager.IsButton reports true or a gacha is running, play a sound, animate the buttons,
 * and for scene changes start LoadScene with a type code. The option and back handlers slide the
 * title group and fade the overlay through UpdateAlpha, recording the mode in is_option. Update
 * reads is_option to decide what Escape does, and also handles taps on characters tagged Player.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class TitleGUI : MonoBehaviour {

	/// <summary>
	/// All of these scene objects are filled in by Init through GameObject.Find, so Init must run
	/// before TitleMove or any handler touches them.
	/// </summary>
	GameObject button_stage;
	GameObject button_start;
    GameObject button_chara;
    GameObject button_option;
    GameObject button_gacha;
    /// <summary>
    /// Init looks this up separately, just before the bonus check. Its activeSelf after Init tells
    /// TitleMove whether the daily bonus is on offer.
    /// </summary>
    GameObject button_gacha_bonus;
    GameObject button_tutorial;
    GameObject image_line;
    GameObject image_shiro;
    GameObject image_kuro;
    GameObject image_title;
    /// <summary>
    /// This full-screen image is tinted black, and UpdateAlpha sets its alpha during option
    /// transitions.
    /// </summary>
    GameObject image_alpha;

    /// <summary>
    /// Each on/off pair shows the selected state opaque and the other at half alpha.
    /// </summary>
    GameObject button_se_on;
    GameObject button_se_off;
    GameObject button_bgm_on;
    GameObject button_bgm_off;
    GameObject button_title;

    /// <summary>
    /// OnOption slides this group to x 1200 to reveal the options, and OnTitle slides it back to 0.
    /// </summary>
    GameObject group_title;

    /// <summary>
    /// When this is true, Escape returns from options instead of leaving the screen.
    /// </summary>
    bool is_option;

    public void Start()
    {
        Debug.Log("titlegui_awake");
        Init();
    }

    // Use this for initialization
    public void Init() {

        SingletonMonoBehaviour<ImobileManager>.Instance.ShowBannerAd();
        SingletonMonoBehaviour<AdmobManager>.Instance.ShowBannerAd();
        SingletonMonoBehaviour<TextManager>.Instance.Init();

        button_stage = GameObject.Find("ButtonStage");
        button_start = GameObject.Find("ButtonStart");
        button_chara = GameObject.Find("ButtonChara");
        button_option = GameObject.Find("ButtonOption");
        button_gacha = GameObject.Find("ButtonGacha");
        button_tutorial = GameObject.Find("ButtonTutorial");
        image_line = GameObject.Find("ImageLine");
        image_shiro = GameObject.Find("ImageShiro");
        image_kuro = GameObject.Find("ImageKuro");

        //キャラチェンジ
        SingletonMonoBehaviour<CommonManager>.Instance.setNo(SingletonMonoBehaviour<DataBaseManager>.Instance.getDB("NO", "Etc"));
        // The stored NO value becomes the current character before CharaReset runs. The player
        // portrait reads getNo afterwards, so it shows whatever number is current after the reset.
        SingletonMonoBehaviour<CommonManager>.Instance.CharaReset();
        GameObject.Find("ImagePlayer").GetComponent<UnityEngine.UI.Image>().sprite = SingletonMonoBehaviour<CommonManager>.Instance.GetSprite(SingletonMonoBehaviour<CommonManager>.Instance.getNo());
        // This keeps drawing random characters until the key differs from the player's number, so
        // the enemy portrait never matches the player.
        while (true){
            int random = SingletonMonoBehaviour<CommonManager>.Instance.getCharaRandom().Key;
            if (SingletonMonoBehaviour<CommonManager>.Instance.getNo() != random){
                GameObject.Find("ImageEnemy").GetComponent<UnityEngine.UI.Image>().sprite = SingletonMonoBehaviour<CommonManager>.Instance.GetSprite(random);
                break;
            }
        }

        image_title = GameObject.Find("ImageTitle");
        image_alpha = GameObject.Find("ImageAlpha");

        group_title = GameObject.Find("GroupTitle");

        button_se_on = GameObject.Find("ButtonSeOn");
        button_se_off = GameObject.Find("ButtonSeOff");
        button_bgm_on = GameObject.Find("ButtonBgmOn");
        button_bgm_off = GameObject.Find("ButtonBgmOff");
        button_title = GameObject.Find("ButtonTitle");

        //ミュート
        if (SingletonMonoBehaviour<DataBaseManager>.Instance.getDB("SE", "Etc") == 0){
            // A stored SE of 0 means off, matching OnSe, which stores 1 for the on button. When SE
            // is off the on button is dimmed, otherwise the off button is. Only one button is
            // changed here, so the other keeps its scene color.
            button_se_on.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0.5f);
        }
        else{
            button_se_off.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0.5f);
        }

        // BGM uses the same 0-is-off rule and dimming as SE above.
        if (SingletonMonoBehaviour<DataBaseManager>.Instance.getDB("BGM", "Etc") == 0){
            button_bgm_on.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0.5f);
        }
        else{
            button_bgm_off.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0.5f);
        }

        button_gacha_bonus = GameObject.Find("ButtonGachaBonus");
        // Today becomes an eight-digit number, year times 10000 plus month times 100 plus day.
        // Numeric order therefore matches calendar order, and a value stored on an earlier day
        // compares smaller.
        int playdate = int.Parse(System.DateTime.Now.ToString("yyyyMMdd"));
        //ガチャボーナス
        if (SingletonMonoBehaviour<DataBaseManager>.Instance.getDB("PLAYDATE", "Etc") < playdate){
            // The bonus is on offer because the stored play date is older than today. The button
            // drops in from local y 1200 after 0.5 s with an elastic ease, then pulses at 1.1x.
            // OnGacha(1) stores today's value, so the next Init hides the button.
            iTween.MoveFrom(button_gacha_bonus, iTween.Hash("y", 1200, "islocal", true, "time", 1f, "delay", 0.5f, "EaseType", iTween.EaseType.easeOutElastic));
            SingletonMonoBehaviour<CommonManager>.Instance.ScaleLoop(button_gacha_bonus, 1.1f);
        }
        else{
            // With no bonus to draw attention, the pulse moves to the start button instead (started
            // by TitleMove once the button has scaled in), and the bonus button is hidden.
            button_gacha_bonus.SetActive(false);
        }

        SingletonMonoBehaviour<SoundManager>.Instance.PlayBGM(SoundManager.TYPE_BGM_TITLE);

        // This is reset here because Init is public and can run again on a live screen.
        is_option = false;
        // TitleMove must come after the bonus check, because it reads
        // button_gacha_bonus.activeSelf to decide whether the start button pulses.
        TitleMove();
    }

    IEnumerator StartLoop(){
        // The 0.8 s wait equals the two 0.4 values that TitleMove passes to ScaleFromTo for the
        // start button, so the 1.05x pulse begins after its scale-in.
        yield return new WaitForSeconds(0.8f);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleLoop(button_start, 1.05f);
    }

    private void TitleMove(){
        
        // The return value is ignored; the call is made for its effect with a 0.8 s duration,
        // which matches the length of the entrance animation.
        SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.8f);
        SingletonMonoBehaviour<CommonManager>.Instance.MoveFromY(image_title, 1500, 0.5f, 0.3f);
        SingletonMonoBehaviour<CommonManager>.Instance.MoveFromX(button_stage, 850, 0.5f, 0.3f);
        SingletonMonoBehaviour<CommonManager>.Instance.MoveFromX(button_chara, -850, 0.5f, 0.3f);

		// The scaled buttons use delays that step by 0.1 s from 0.4 to 0.7. They pop in in this
		// order: start, tutorial, gacha, option.
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleFromTo (button_start, 0, 1f, 0.4f, 0.4f);
        if (!button_gacha_bonus.activeSelf){
            StartCoroutine(StartLoop());
        }
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleFromTo(button_tutorial, 0, 1f, 0.4f, 0.5f);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleFromTo(button_gacha, 0, 1f, 0.4f, 0.6f);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleFromTo(button_option, 0, 1f, 0.4f, 0.7f);
        SingletonMonoBehaviour<CommonManager>.Instance.MoveFromToX (image_line, 1080, 0, 0.3f);
		SingletonMonoBehaviour<CommonManager>.Instance.MoveFromX (image_shiro, -850, 0.5f, 0.6f);
		SingletonMonoBehaviour<CommonManager>.Instance.MoveFromX (image_kuro, 850, 0.5f, 0.6f);

        // Passing false and true makes the two images rotate as opposite variants of the loop.
        SingletonMonoBehaviour<CommonManager>.Instance.RotateLoop(image_shiro, false);
		SingletonMonoBehaviour<CommonManager>.Instance.RotateLoop(image_kuro, true);
    }

	public void OnStartStage(){
		if(SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.5f)){
			return;
		}

        if (SingletonMonoBehaviour<CommonManager>.Instance.IsGacha()){
            return;
        }

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_START);

		// The chosen button grows to 1.1x while every other button shrinks away. OnStartStart,
		// OnStartChara and OnTutorial follow the same pattern for their own buttons.
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo (button_stage, 1.1f, 0.4f,0);
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown (button_chara, 0.4f, 0);
		// iTween.Stop removes every iTween running on the start button before it is scaled down.
		iTween.Stop(button_start);
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown (button_start, 0.4f, 0);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown(button_option, 0.4f, 0);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown(button_gacha, 0.4f, 0);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown(button_tutorial, 0.4f, 0);

        // Type 1 loads the stage scene.
        StartCoroutine(LoadScene(1));
	}

	public void OnStartStart(){
		if(SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.5f)){
			return;
		}

        if (SingletonMonoBehaviour<CommonManager>.Instance.IsGacha()){
            return;
        }
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_START);

		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown (button_stage, 0.4f, 0);
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown (button_chara, 0.4f, 0);
		iTween.Stop(button_start);
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo (button_start, 1.1f, 0.4f, 0);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown(button_option, 0.4f, 0);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown(button_gacha, 0.4f, 0);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown(button_tutorial, 0.4f, 0);

        // Type 0 sends the player to the tutorial or the play scene, depending on the stored
        // Tutorial flag.
        StartCoroutine (LoadScene(0));
	}

	public void OnStartChara(){
		if(SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.5f)){
			return;
		}

        if (SingletonMonoBehaviour<CommonManager>.Instance.IsGacha()){
            return;
        }
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_START);

		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown (button_stage, 0.4f, 0);
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo (button_chara, 1.1f, 0.4f, 0);
		iTween.Stop(button_start);
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown (button_start, 0.4f, 0);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown(button_option, 0.4f, 0);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown(button_gacha, 0.4f, 0);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown(button_tutorial, 0.4f, 0);

        // Type 3 loads the collect scene.
        StartCoroutine(LoadScene(3));
    }

    IEnumerator LoadScene(int type)
    {
        // The first 0.3 s lets the selection animation from the calling handler run before
        // everything sweeps out.
        yield return new WaitForSeconds(0.3f);
        // These moves reverse the entrance: the side images leave at x ±850, the title rises to y
        // 1500, and the line leaves to x 1080.
        SingletonMonoBehaviour<CommonManager>.Instance.MoveToX(image_shiro, -850, 0.5f, 0);
        SingletonMonoBehaviour<CommonManager>.Instance.MoveToX(image_kuro, 850, 0.5f, 0);
        SingletonMonoBehaviour<CommonManager>.Instance.MoveToY(image_title, 1500, 0.3f, 0);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown(button_stage, 0.4f, 0);
        iTween.Stop(button_start);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown(button_start, 0.4f, 0);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown(button_tutorial, 0.4f, 0);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown(button_chara, 0.4f, 0);
        SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown(button_gacha_bonus, 0.4f, 0);
        SingletonMonoBehaviour<CommonManager>.Instance.MoveToX(image_line, 1080, 0.3f, 0);
        // A second 0.3 s pause lets the exit start before the 0.2 s fade begins.
        yield return new WaitForSeconds(0.3f);

        // The mapping is 0 start, 1 stage, 2 tutorial, 3 collect. Any other value plays the exit
        // but loads nothing.
        switch (type)
        {
            case 0:
                // A Tutorial value of 0 routes the first start to the tutorial scene instead of
                // play.
                if (SingletonMonoBehaviour<DataBaseManager>.Instance.getDB("Tutorial", "Etc") == 0){
                    SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("tutorial", 0.2f);
                }
                else
                {
                    SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("play", 0.2f);
                }
                break;
            case 1:
                SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("stage", 0.2f);
                break;
            case 2:
                SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("tutorial", 0.2f);
                break;
            case 3:
                SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("collect", 0.2f);
                break;
        }
    }

    public void OnDeveloper(){
        // The developer, follow and game handlers check only IsButton, with a short 0.2 s value,
        // and not IsGacha.
        if (SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.2f)){
            return;
        }
        SingletonMonoBehaviour<CommonManager>.Instance.Developer();
    }

    public void OnFollow()
    {
        if (SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.2f)){
            return;
        }
        SingletonMonoBehaviour<CommonManager>.Instance.Follow();
    }

    public void OnGame()
    {
        if (SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.2f)){
            return;
        }
        // This clears stored data through DataBaseManager.reset. The title screen already on
        // display is not refreshed here.
        SingletonMonoBehaviour<DataBaseManager>.Instance.reset();
    }

    public void OnGacha(int skip){

		if(SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.5f)){
			return;
		}

        if (SingletonMonoBehaviour<CommonManager>.Instance.IsGacha()){
            return;
        }

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_BUTTON);
        // Passing 1 means the draw came from the bonus button. Any other value comes from the
        // normal gacha button.
        if (skip == 1)
        {
            // The bonus button grows to 1.2x over 0.2 s. The next tween is delayed 0.2 s, so the
            // shrink to 0 follows the growth.
            SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo(button_gacha_bonus, 1.2f, 0.2f, 0);
            SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo(button_gacha_bonus, 0f, 0.2f, 0.2f);
            int playdate = int.Parse(System.DateTime.Now.ToString("yyyyMMdd"));
            // Storing today's number makes Init's comparison with today fail, so the bonus stays
            // hidden until the next day.
            SingletonMonoBehaviour<DataBaseManager>.Instance.setDB("PLAYDATE", playdate, "Etc");
        }
        else
        {
            SingletonMonoBehaviour<CommonManager>.Instance.ScaleButton(button_gacha);
        }
		// Gacha receives the same flag, so it can tell a bonus draw from a normal one.
		SingletonMonoBehaviour<CommonManager>.Instance.Gacha(skip); 
	}

    /// <summary>
    /// iTween.ValueTo calls this by name through its onUpdate hook, passing the value for each
    /// frame, so renaming it breaks the fade. The color is black, and val runs between 0 and 0.5
    /// here.
    /// </summary>
    public void UpdateAlpha(float val)
    {
        image_alpha.GetComponent<UnityEngine.UI.Image>().color = new Color(0, 0, 0, val);
    }

	public void OnOption(){
		if(SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.2f)){
			return;
		}

        if (SingletonMonoBehaviour<CommonManager>.Instance.IsGacha()){
            return;
        }

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_BUTTON);

        SingletonMonoBehaviour<CommonManager>.Instance.ScaleButton(button_option);
        SingletonMonoBehaviour<CommonManager>.Instance.MoveToX(group_title, 1200, 0.5f, 0);
        // The overlay darkens from alpha 0 to 0.5 over the same 0.5 s as the slide.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 0.5f, "time", 0.5f, "onUpdate", "UpdateAlpha"));
        is_option = true;
    }

    /// <summary>
    /// This handler has no IsGacha check, so Escape and the back button can leave the options even
    /// during a gacha.
    /// </summary>
    public void OnTitle()
    {
        if (SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.2f)){
            return;
        }

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_BACK);

        SingletonMonoBehaviour<CommonManager>.Instance.ScaleButton(button_title);
        SingletonMonoBehaviour<CommonManager>.Instance.MoveToX(group_title, 0, 0.5f, 0);
        // This reverses OnOption's fade, from 0.5 back to 0.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.5f, "to", 0f, "time", 0.5f, "onUpdate", "UpdateAlpha"));
        is_option = false;
    }

    public void OnSe(int val)
    {
        // A val of 0 is the on button and stores SE 1. The button sound plays only when turning SE
        // on; turning it off plays nothing.
        if (val == 0){
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_BUTTON);
            SingletonMonoBehaviour<CommonManager>.Instance.ScaleButton(button_se_on);
            button_se_on.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 1);
            button_se_off.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0.5f);
            SingletonMonoBehaviour<DataBaseManager>.Instance.setDB("SE", 1, "Etc");
        }else{
            SingletonMonoBehaviour<CommonManager>.Instance.ScaleButton(button_se_off);
            button_se_off.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 1);
            button_se_on.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0.5f);
            SingletonMonoBehaviour<DataBaseManager>.Instance.setDB("SE", 0, "Etc");
        }
        // SoundManager.Init runs after the new setting is stored, in both branches.
        SingletonMonoBehaviour<SoundManager>.Instance.Init(false);
    }

    public void OnBgm(int val)
    {
        if (val == 0){
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_BUTTON);
            SingletonMonoBehaviour<CommonManager>.Instance.ScaleButton(button_bgm_on);
            button_bgm_on.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 1);
            button_bgm_off.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0.5f);
            SingletonMonoBehaviour<DataBaseManager>.Instance.setDB("BGM", 1, "Etc");
        }
        else{
            // Turning BGM off plays the back sound where the on branch plays the button sound.
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_BACK);
            SingletonMonoBehaviour<CommonManager>.Instance.ScaleButton(button_bgm_off);
            button_bgm_off.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 1);
            button_bgm_on.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0.5f);
            SingletonMonoBehaviour<DataBaseManager>.Instance.setDB("BGM", 0, "Etc");
        }
        SingletonMonoBehaviour<SoundManager>.Instance.Init(false);
    }
    public void OnReview(){
        if (SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.2f)){
            return;
        }

        SingletonMonoBehaviour<CommonManager>.Instance.Review();
    }

    public void OnTwitter()
    {
        if (SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.2f)){
            return;
        }

        SingletonMonoBehaviour<CommonManager>.Instance.Twitter(CommonManager.eTwitterType.TYPE_TWITTER, 0);
    }

    public void OnTutorial(){
		if(SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.5f)){
			return;
		}

        if (SingletonMonoBehaviour<CommonManager>.Instance.IsGacha()){
            return;
        }

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_START);

        iTween.Stop(button_start);
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown (button_start, 0.4f, 0);
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown (button_stage, 0.4f, 0);
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown (button_chara, 0.4f, 0);
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown (button_option, 0.4f, 0);
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown (button_gacha, 0.4f, 0);
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo (button_tutorial, 1.1f, 0.4f, 0);

		// Type 2 always loads the tutorial, whatever the stored Tutorial flag says.
		StartCoroutine (LoadScene(2));
	}

	// Update is called once per frame
	void Update () {
		// While IsButton(0) reports true, Escape and taps are both ignored for the frame.
		if(SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0)){
			return;
		}

        // The order of checks matters: Escape first closes the options, then during a gacha it
        // reloads the title scene, and otherwise it quits the application.
        if (Input.GetKeyUp(KeyCode.Escape)){
            if (is_option){
                OnTitle();
            }
            else
            {
                if (SingletonMonoBehaviour<CommonManager>.Instance.IsGacha())
                {
                    SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("title", 0.2f);
                }
                else
                {
                    Application.Quit();
                }
            }
        }

        // Taps on characters are ignored while a gacha runs, although Escape above is still
        // handled.
        if (SingletonMonoBehaviour<CommonManager>.Instance.IsGacha()){
            return;
        }

        for (int i = 0; i < Input.touchCount; i++){
			// Only touches that began this frame count, so a held finger triggers a single jump.
			if (Input.touches[i].phase == TouchPhase.Began){
				var posx = Input.touches[i].position.x;
				var posy = Input.touches[i].position.y;

                var col = SingletonMonoBehaviour<CommonManager>.Instance.getTouchCollider2D(posx, posy);
                if (col == null){
                    Debug.Log("null");
                }else if(col.tag == "Player")
                {
                    // This return exits Update entirely, so any remaining touches this frame are
                    // skipped too.
                    if(SingletonMonoBehaviour<CommonManager>.Instance.IsButton(0.8f)){
                        return;
                    }

                    SingletonMonoBehaviour<CommonManager>.Instance.Jump(col.gameObject, 0);
                    SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab("Prefab/effect_select", col.transform.position, 2);
                    SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_CLEAR);
                }
			}
		}
	}
}
