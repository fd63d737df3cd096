using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class CommonManager : SingletonMonoBehaviour<CommonManager>
{
    public enum eTwitterType { TYPE_CLEAR, TYPE_MISS, TYPE_TWITTER ,TYPE_COLLECT,TYPE_STAGE,TYPE_CHARA};
    public const int PLAYER = 0;     //0:player
    public const int ENEMY_SMALL = 1;         //1:ENEMY_SMALL
    public const int ENEMY_NORMAL = 2;         //2:通常敵
    public const int ENEMY_LARGE = 3;         //3:ENEMY_LARGE
    public const int WARP = 4;     //4:ワープ

   

    int sel_no;

    int play_no;

    int lock_no;

    int miss_count;

    float is_button;

    public int play_count;

    Sprite[] sprites;

        public const int CHARA_MAX = 110;
    public const int STAGE_MAX = 100;

    public const int MISS_COUNT = 7;

    GameObject enemy_prefab;
    GameObject enemy_large_prefab;
    GameObject enemy_small_prefab;
    GameObject warp_prefab;

    public void Awake()
    {
        if (this != SingletonMonoBehaviour<CommonManager>.Instance)
        {
            Destroy(this);
            return;
        }

        DontDestroyOnLoad(gameObject);

        enemy_prefab = Resources.Load<GameObject>("Prefab/Enemy");
        enemy_large_prefab = Resources.Load<GameObject>("Prefab/EnemyLarge");
        enemy_small_prefab = Resources.Load<GameObject>("Prefab/EnemySmall");
        warp_prefab = Resources.Load<GameObject>("Prefab/Warp");

        is_button = 0.0f;
        play_count = 0;

        sprites = Resources.LoadAll<Sprite>("Image/tohodot");

        //表示用の名前
        string[] names = { "霊夢", "魔理沙", "ルーミア", "大妖精", "チルノ", "美鈴", "小悪魔", "パチュリー", "咲夜", "レミリア", "フラン", "レティ", "橙", "アリス", "リリー", "ルナサ", "メルラン", "リリカ", "妖夢", "幽々子", "藍", "紫", "リグル", "ミスティア", "慧音", "てゐ", "優曇華院", "永琳", "輝夜", "慧音(EX)", "妹紅", "妖忌", "萃香", "紫", "文", "メディスン", "幽香", "小町", "映姫", "リリー", "衣玖", "天子", "静葉", "穣子", "雛", "にとり", "椛", "文2", "早苗", "神奈子", "諏訪子", "キスメ", "ヤマメ", "パルスィ", "勇儀", "さとり", "燐", "空", "こいし", "ナズーリン", "小傘", "一輪", "村紗", "星", "白蓮", "ぬえ", "阿求", "蓮子", "メリー", "レイセン", "豊姫", "依姫", "霖之助", "朱鷺子", "サニー", "ルナ", "スター", "霊夢2", "魔理沙2", "魅魔", "幽香2", "サラ", "ルイズ", "アリス2", "ユキ", "マイ", "夢子", "神綺", "オレンジ", "くるみ", "エリー", "幽香3", "夢月", "幻月", "エレン", "小兎姫", "カナ", "理香子", "ちゆり", "夢美", "る～こと", "イビルアイΣ", "里香", "明羅", "魔梨沙", "ギョク", "シン", "エリス", "コンガラ", "サリエル" };
        name_list.Clear();
        for (int i = 0; i < names.Length; ++i)
        {
            name_list.Add(names[i]);
        }
    }

    public Sprite GetSprite(int no)
    {
        return Array.Find(sprites, sprite => sprite.name.Equals("tohodot_" + (no - 1).ToString()));
    }

    public void Developer()
    {
#if UNITY_IOS
        string url = URL_DEV_IOS;
#else
        string url = URL_DEV_ANDROID;
#endif
        Application.OpenURL(url);
    }

    const string URL_DEV_IOS = "https://dev-ios.example/";
    
    const string URL_DEV_ANDROID = "https://dev-android.example/";

    const bool debug = false;

    public bool IsDebug()
    {
        return debug;
    }

    int sel_level = 1;

    const string URL = "https://app.example/";
    const string URL_ANDROID = "https://play.google.com/store/apps/details?id=com.example.puzzle";
    const string URL_IOS = "https://itunes.apple.com/app/id0000000000";
    const string URL_VINE = "https://video.example/v/sample";
    const string URL_FOLLOW = "https://twitter.com/intent/follow?screen_name=example_dev";
    
    public void Twitter(eTwitterType type, int no = 0)
    {
        StartCoroutine(TwitterSS(type, no));
    }

    public void Follow()
    {
        Application.OpenURL(URL_FOLLOW);
    }

    string getKeyWord()
    {
        string[] key = { "アプリ", "スマホ", "app", "puzzle", "indiegame", "indiedev", "gamedev", "indiegamedev", "ゲーム", "game", "パズル", "パズルゲーム", "Android", "iPhone", "東方project", "東方ゲーム", "無料", "無料ゲーム", "無料アプリ", "フリーゲーム", "暇つぶし", "暇潰し", "unity", "unity2d", "madewithunity" };

        

        return "#" + key[UnityEngine.Random.Range(0, key.Length)];
    }

    IEnumerator TwitterSS(eTwitterType type, int no)
    {
        string text = string.Empty;
        string url = string.Empty;
        string texture_url = string.Empty;
        url = "\n【Android/iOS】https://app.example/\n#東方 "+getKeyWord();
        text += "【東方おはじきパズル】";
        switch (type)
        {
            case eTwitterType.TYPE_CLEAR:
                text += "\n「ステージ" + no.ToString() + "」クリア！";
                Application.CaptureScreenshot("ss.png");
                yield return new WaitForSeconds(0.5f);
                texture_url = Application.persistentDataPath + "/ss.png";
                SocialConnector.Share(text, url, texture_url);
                break;
            case eTwitterType.TYPE_MISS:
                text += "\n「ステージ" + no.ToString() + "」挑戦中！";
                url += "\n"+URL_VINE;
                SocialConnector.Share(text, url);
                break;
            case eTwitterType.TYPE_TWITTER:
                text += "\n－あなたの指で、幻想郷を攻略せよ！";
                url += "\n" + URL_VINE;
                SocialConnector.Share(text, url);
                break;
            case eTwitterType.TYPE_COLLECT:
                text += "\n「" + SingletonMonoBehaviour<DataBaseManager>.Instance.getCharaCount().ToString() + "」キャラ集まったよ！";
                Application.CaptureScreenshot("ss.png");
                yield return new WaitForSeconds(0.5f);
                texture_url = Application.persistentDataPath + "/ss.png";
                SocialConnector.Share(text, url, texture_url);
                break;
            case eTwitterType.TYPE_STAGE:
                text += "\n「" + SingletonMonoBehaviour<DataBaseManager>.Instance.getStageClearCount().ToString() + "」ステージクリアしたよ！";
                Application.CaptureScreenshot("ss.png");
                yield return new WaitForSeconds(0.5f);
                texture_url = Application.persistentDataPath + "/ss.png";
                SocialConnector.Share(text, url, texture_url);
                break;
            case eTwitterType.TYPE_CHARA:
                text += "\n「" + GetName(no) + "」ゲット！";
                Application.CaptureScreenshot("ss.png");
                yield return new WaitForSeconds(0.5f);
                texture_url = Application.persistentDataPath + "/ss.png";
                SocialConnector.Share(text, url, texture_url);
                break;
        }

    }

    public void Review()
    {
        SingletonMonoBehaviour<DataBaseManager>.Instance.setDB("Review", 1, "Etc");
        StartCoroutine(ReviewCoroutine());
    }

    IEnumerator ReviewCoroutine(){

        yield return new WaitForSeconds(0.1f);

        string url;

#if UNITY_IOS
        url = URL_IOS;
#else
        url = URL_ANDROID;
#endif
        Application.OpenURL(url);
    }

    public bool IsButton(float val = 0.0f)
    {
        if (is_button > 0)
        {
            return true;
        }
        is_button = val;
        return false;
    }

    public void NotButton()
    {
        is_button = 0.0f;
    }

    public Collider2D getTouchCollider2D()
    {
        Vector2 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        return Physics2D.OverlapPoint(wp);
    }

    public bool IsJapanese()
    {
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            return true;
        }
        return false;
    }

    //画面外に消えたか確定
    public bool IsOut(GameObject obj)
    {
        float x = obj.transform.position.x;
        float y = obj.transform.position.y;
        float r = obj.transform.localScale.x * obj.GetComponent<CircleCollider2D>().radius;

        if (x + r < -2.5 || 2.5 < x - r || y + r < -4.4 || 4.4 < y - r)
        {
            return true;
        }
        return false;
    }

    public bool IsStop(GameObject obj)
    {
        if (obj == null)
        {
            return true;
        }

        Rigidbody2D rig = obj.GetComponent<Rigidbody2D>();
        if (rig != null)
        {
            if (rig.velocity.magnitude <= 0.1f)
            {
                rig.velocity = Vector2.zero;
                return true;
            }
        }
        return false;
    }

    public void SetMove(GameObject obj, float move_x, float move_y, float time)
    {
        iTween.MoveTo(obj, iTween.Hash("x", move_x, "y", move_y, "time", time,"isLocal",true,"EaseType", iTween.EaseType.linear, "loopType", "pingPong"));
    }

    public void SetX(GameObject obj, float to_x)
    {
        Vector2 v = obj.transform.localPosition;

        obj.transform.localPosition = new Vector2(to_x, v.y);
    }

    public void SetY(GameObject obj, float to_y)
    {
        Vector2 v = obj.transform.localPosition;

        obj.transform.localPosition = new Vector2(v.x, to_y);
    }

    public void SetXY(GameObject obj, float to_x, float to_y)
    {
        obj.transform.localPosition = new Vector2(to_x, to_y);
    }

    public void SetActive(GameObject obj, bool active, float time)
    {
        StartCoroutine(SetActiveCoroutine(obj, active, time));
    }

    IEnumerator SetActiveCoroutine(GameObject obj, bool active, float time)
    {
        yield return new WaitForSeconds(time);
        iTween.Stop(obj);
        obj.SetActive(active);
    }

    //直接指定:指定秒数で到達

    public void MoveToX(GameObject obj, float to_x, float time, float delay = 0f)
    {
        Hashtable ht = new Hashtable();
        ht.Add("x", to_x);  //目的「X」座標
        ht.Add("time", time);    //移動時間
        ht.Add("isLocal", true);
        if (delay != 0)
        {
            ht.Add("delay", delay); 
        }
        iTween.MoveTo(obj, ht);
    }

    public void MoveFromToX(GameObject obj, float from_x,float to_x, float time, float delay = 0f)
    {
        SetX(obj, from_x);
        MoveToX(obj, to_x, time, delay);
    }

    public void MoveFromX(GameObject obj, float from_x, float time, float delay = 0f)
    {
        float to_x = obj.transform.localPosition.x;
        SetX(obj, from_x);
        MoveToX(obj, to_x, time, delay);
    }

    public void MoveFromToY(GameObject obj, float from_y, float to_y, float time, float delay = 0f)
    {
        SetY(obj, from_y);
        MoveToY(obj, to_y, time, delay);
    }

    public void MoveFromY(GameObject obj, float from_y, float time, float delay = 0f)
    {
        float to_y = obj.transform.localPosition.y;
        SetY(obj, from_y);
        MoveToY(obj, to_y, time, delay);
    }

    public void MoveToY(GameObject obj, float to_y, float time, float delay = 0f)
    {
        Hashtable ht = new Hashtable();
        ht.Add("y", to_y);  //目的「Y」座標
        ht.Add("time", time);    //移動時間
        ht.Add("isLocal", true);
        if (delay != 0)
        {
            ht.Add("delay", delay); 
        }
        iTween.MoveTo(obj, ht);
    }

    public void MoveToXY(GameObject obj, float to_x,float to_y, float time, float delay = 0f)
    {
        Hashtable ht = new Hashtable();
        ht.Add("x", to_x);  //目的「X」座標
        ht.Add("y", to_y);  //目的「Y」座標
        ht.Add("time", time);    //移動時間
        ht.Add("isLocal", true);
        if (delay != 0)
        {
            ht.Add("delay", delay);
        }
        iTween.MoveTo(obj, ht);
    }

    List<string> name_list = new List<string>();

    public GameObject getEnemyPrefab(int type)
    {
        switch (type)
        {
            case ENEMY_SMALL:
                return enemy_small_prefab;
            case ENEMY_NORMAL:
                return enemy_prefab;
            case ENEMY_LARGE:
                return enemy_large_prefab;
            case WARP:
                return warp_prefab;
        }
        return null;
    }

    public GameObject CreateObject(int type, float x, float y)
    {
        GameObject ins = Instantiate(getEnemyPrefab(type), new Vector2(x, y), Quaternion.identity);
        if (type == WARP)
        {
            return ins;
        }
        ins.GetComponent<Enemy>().setScore(type);
        ScaleFromZero(ins, 0.4f);

        return ins;
    }

    public GameObject CreateObjectMove(int type, float x, float y, float move_x, float move_y, float time)
    {
        GameObject ins = Instantiate(getEnemyPrefab(type), new Vector2(x, y), Quaternion.identity);
        if (type == WARP)
        {
            SetMove(ins, move_x, move_y, time);
            return ins;
        }
        ins.GetComponent<Enemy>().setScore(type);
        SetMove(ins, move_x, move_y, time);
        ScaleFromZero(ins, 0.4f);

        return ins;
    }

    public GameObject CreateObjectWH(GameObject obj, float x, float y,float w,float h,float rotate = 0.0f)
    {
        GameObject ins = Instantiate(obj, new Vector2(x, y), Quaternion.identity);
        
        ins.transform.localScale = new Vector2(w, h);
        
        ScaleFromZero(ins, 0.4f);

        if(rotate != 0.0f){
            ins.transform.localRotation = Quaternion.Euler(0, 0, rotate);
        }

        return ins;
    }

    public GameObject CreateObjectWHMove(GameObject obj, float x, float y, float w, float h, float move_x,float move_y, float time)
    {
        GameObject ins = Instantiate(obj, new Vector2(x, y), Quaternion.identity);

        ins.transform.localScale = new Vector2(w, h);
        SetMove(ins, move_x, move_y, time);
        ScaleFromZero(ins, 0.4f);

        return ins;
    }

    public GameObject CreateObjectWHRotate(GameObject obj, float x, float y, float w, float h,float time = 3.0f,bool reverse = false)
    {
        GameObject ins = Instantiate(obj, new Vector2(x, y), Quaternion.identity);

        ins.transform.localScale = new Vector2(w, h);

        int val = -180;
        if (reverse)
        {
            val = 180;
        }

        iTween.RotateTo(ins, iTween.Hash("z", val, "time", time, "isLocal", true, "EaseType", iTween.EaseType.linear, "LoopType", "loop"));

        return ins;
    }

    public void ScaleFromZero(GameObject obj, float time, float delay = 0.0f)
    {
        Vector2 target_scale = obj.transform.localScale;
        obj.transform.localScale = Vector2.zero;
        iTween.ScaleTo(obj, iTween.Hash("x", target_scale.x, "y", target_scale.y, "time", time,"delay",delay ,"isLocal", true, "EaseType", iTween.EaseType.easeOutBack));
    }

    public void ScaleTo(GameObject obj, float to_scale, float time, float delay = 0.0f, bool linear = false)
    {
        if (linear)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", to_scale, "y", to_scale, "time", time, "delay", delay, "isLocal", true, "EaseType", iTween.EaseType.linear));
        }
        else
        {
            iTween.ScaleTo(obj, iTween.Hash("x", to_scale, "y", to_scale, "time", time, "delay", delay, "isLocal", true, "EaseType", iTween.EaseType.easeOutBack));
        }
    }

    public void ScaleFromTo(GameObject obj, float from_scale, float to_scale, float time, float delay = 0.0f, bool linear = false)
    {
        obj.transform.localScale = new Vector2(from_scale, from_scale);
        ScaleTo(obj, to_scale, time, delay, linear);
    }

    public void ScaleDown(GameObject obj, float time, float delay = 0.0f)
    {
        iTween.Stop(obj);
        iTween.ScaleTo(obj, iTween.Hash("x", 0, "y", 0, "time", time, "delay", delay, "isLocal", true));

    }

    public void ScaleButton(GameObject obj)
    {
        CommonManager.Instance.ScaleTo(obj, 1.1f, 0.2f);
        CommonManager.Instance.ScaleTo(obj, 1.0f, 0.1f, 0.2f);
    }

    public void RotateLoop(GameObject obj,bool reverse = false)
    {
        if (reverse)
        {
            obj.transform.localRotation = Quaternion.Euler(0, 0, 5);
            iTween.RotateTo(obj, iTween.Hash("z", -5, "time", 2.0f, "isLocal", true, "EaseType", iTween.EaseType.linear, "LoopType", "pingPong"));
        }
        else
        {
            obj.transform.localRotation = Quaternion.Euler(0, 0, -5);
            iTween.RotateTo(obj, iTween.Hash("z", +5, "time", 2.0f, "isLocal", true, "EaseType", iTween.EaseType.linear, "LoopType", "pingPong"));
        }
        
        
    }

    public void ScaleLoop(GameObject obj,float val = 1.1f)
    {
        iTween.ScaleTo(obj, iTween.Hash("x", val, "y", val, "time", 0.6f, "isLocal", true, "LoopType", "pingPong"));
    }

    public void UpDownLoop(GameObject obj ,float val = 0.3f)
    {
        
        iTween.MoveTo(obj, iTween.Hash("y", obj.transform.localPosition.y + Screen.height / 80, "time", val, "isLocal", true, "EaseType", iTween.EaseType.linear, "loopType", "pingPong"));
    }

    public void AlphaLoop(GameObject obj)
    {

        iTween.ColorTo(obj, iTween.Hash("a", 0.0f, "time", 1.0f, "isLocal", true, "from", 0.0f, "to", 1.0f, "EaseType", iTween.EaseType.linear, "loopType", "pingPong", "onUpdate", "UpdateAlpha"));
    }

    void UpdateAlpha(float alpha)
    {
        gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(0, 0, 0, alpha);

    }

    public void TransformCopy(Transform t1, Transform t2)
    {
        t1.localPosition = new Vector3(t2.localPosition.x, t2.localPosition.y, t2.localPosition.z);

        Quaternion qu = new Quaternion();

        qu.eulerAngles = new Vector3(t2.localEulerAngles.x, t2.localEulerAngles.y, t2.localEulerAngles.z);

        t1.localRotation = qu;

        t1.localScale = new Vector3(t2.localScale.x, t2.localScale.y, t2.localScale.z);
    }

    public Collider2D getTouchCollider2D(float touch_x, float touch_y)
    {
        Vector2 wp = Camera.main.ScreenToWorldPoint(new Vector2(touch_x, touch_y));
        return Physics2D.OverlapPoint(wp);
    }

    public void Jump(GameObject obj, float time = 0.0f)
    {
        StartCoroutine(JumpCoroutine(obj,time));
    }

    IEnumerator JumpCoroutine(GameObject obj, float time)
    {
        yield return new WaitForSeconds(time);

        float wy = obj.transform.localPosition.y;

        iTween.ScaleTo(obj, iTween.Hash("y", 0.8f, "x", 1.2f, "time", 0.2, "isLocal", true, "EaseType", iTween.EaseType.easeOutBack));
        MoveToY(obj, wy + 40, 0.5f, 0.2f);
        MoveToY(obj, wy, 0.2f, 0.7f);
        iTween.ScaleTo(obj, iTween.Hash("y", 1.0f, "x", 1.0f, "time", 0.2f, "delay", 0.2f, "isLocal", true, "EaseType", iTween.EaseType.easeOutBack));
    }

    public void Shake(GameObject obj, float val, float time)
    {
        iTween.ShakePosition(obj, iTween.Hash("x", val, "y", val, "time", time));
    }

    public GameObject SetParent(GameObject obj, GameObject parent, float delay = 0.0f)
    {
        StartCoroutine(SetParentCoroutine(obj, parent, delay));
        return obj;
    }

    IEnumerator SetParentCoroutine(GameObject obj, GameObject parent, float delay = 0.0f)
    {
        yield return new WaitForSeconds(delay);
        obj.transform.SetParent(parent.transform, false);
    }

    public bool IsGacha()
    {
        if (GameObject.Find("Gacha(Clone)"))
        {
            return true;
        }
        return false;
    }

    public void Gacha(int skip = 0)
    {
        if (IsGacha()) return;

        StartCoroutine(GachaCoroutine(skip));
    }

    IEnumerator GachaCoroutine(int skip)
    {

        yield return new WaitForSeconds(0.3f);
        GameObject ins = Instantiate(Resources.Load<GameObject>("Prefab/Gacha"));

        yield return null;
        ins.GetComponent<Gacha>().Skip(skip);
    }

    public GameObject GetPrefab(string prefabPath, Vector3 position, float del_time = 0)
    {
        GameObject ins = SingletonMonoBehaviour<PrefabPoolManager>.Instance.GetPrefab(prefabPath, position,Quaternion.identity);

        if (del_time != 0)
        {
            StartCoroutine(ReleasePrefabCoroutine(ins, del_time));
        }

        return ins;
    }

    public void ReleasePrefab(GameObject ins, float del_time)
    {
        StartCoroutine(ReleasePrefabCoroutine(ins, del_time));
    }

    IEnumerator ReleasePrefabCoroutine(GameObject ins, float del_time)
    {
        yield return new WaitForSeconds(del_time);
        SingletonMonoBehaviour<PrefabPoolManager>.Instance.ReleasePrefab(ins);
    }

    public bool GetRandom(int num , int all)
    {
        if (UnityEngine.Random.Range(0, all) <= num - 1)
        {
            return true;
        }
        return false;
    }

    #region Chara

    List<KeyValuePair<int, int>> chara_list = new List<KeyValuePair<int, int>>();

    public void setNo(int no)
    {
        sel_no = no;
        sel_level = SingletonMonoBehaviour<DataBaseManager>.Instance.getCharaLevel(sel_no);
    }

    public int getNo()
    {
        return sel_no;
    }

    public int getSelLevel()
    {
        return sel_level;
    }


    public void setLockNo(int no)
    {
        lock_no = no;
    }

    public int getLockNo()
    {
        return lock_no;
    }

    public void setMiss(int no)
    {
        //すでにそのimageだったら++
        if (play_no == no)
        {
            miss_count++;
        }
        else
        {//違ったら0
            play_no = no;
            miss_count = 1;
        }
    }

    public bool getMiss()
    {
        if (miss_count >= MISS_COUNT)
        {
            miss_count = 0;
            return true;
        }
        return false;
    }

    public void CharaReset()
    {
        SingletonMonoBehaviour<DataBaseManager>.Instance.getCharaList(chara_list);
        sel_level = SingletonMonoBehaviour<DataBaseManager>.Instance.getCharaLevel(sel_no);
    }

    public KeyValuePair<int, int> getCharaRandom()
    {
        return chara_list[UnityEngine.Random.Range(0, chara_list.Count)];
    }

    public bool IsChara(int no)
    {
        if (chara_list.Find((c) => { return c.Key == no; }).Key != 0)
        {//Noは1から始まる
            return true;
        }
        return false;
    }

    public int getCharaLevel(int no)
    {
        return chara_list.Find((c) => { return c.Key == no; }).Value;
    }

    public int getCharaCount()
    {
        return chara_list.Count;
    }

    public string GetName(int no)
    {
        return name_list[no - 1];
    }

    #endregion

    bool is_input_ok = false;

    public IEnumerator WaitInputOk()
    {
        while (!is_input_ok)
        {
            yield return null;
        }

        yield return new WaitForSeconds(0.5f);
        is_input_ok = false;
    }

    public void InputOk()
    {
        is_input_ok = true;
    }

    public IEnumerator WaitTap()
    {
        while (!Input.GetMouseButtonDown(0))
        {
            yield return null;
        }
    }

    void Update()
    {
        if (is_button > 0)
        {
            is_button -= Time.deltaTime;

            if (is_button <= 0.0f)
            {
                is_button = 0;

            }
            return;
        }

        if (Input.GetKey(KeyCode.Escape))// Androidの戻る検知
        {
            if (Application.loadedLevelName != "title")
            {
                is_button = 1.00f;
                SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("title", 0.2f);
            }
        }
    }

    public int SCREEN_WIDTH = 1080;
    public int SCREEN_HEIGHT = 1920;

}
