/*
 * Runs the main counting scene of an idle game. It keeps a long onigiri total and seven timed
 * items that each add a fixed amount per second while they have time left. Awake reads the saved
 * state from PlayerPrefs, shows the active items, and credits the time since the last save through
 * ItemEffectUpdateFunc. After that, Update moves through a small state machine, credits production
 * once per elapsed second through ItemAddOnigiri, and redraws the total. Static fields carry the
 * state across scene loads and are exposed to other scripts. The state is written back to
 * PlayerPrefs when changing scene, pausing or quitting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Before it runs, counter, pictureBookBtn (with a child named NewMark holding an Image) and seven
/// itemInfoText entries must be assigned, and its GameObject must carry at least two AudioSources.
/// </summary>
public class GameMainController : MonoBehaviour {

    public Text counter;

    public GameObject tapArea;
    public Button pictureBookBtn;

    /// <summary>
    /// The last formatted total built by OnigiriTextSetting, with thousands separators.
    /// </summary>
    private string onigiriText;
    /// <summary>
    /// Read once in Awake from the TutorialNum key; any value below 31 is treated as the tutorial
    /// still running.
    /// </summary>
    private int tutorialFlg;

    /// <summary>
    /// One UI object per item, each carrying an ItemInfoTextScr; SetItemText(0) is called on the
    /// matching entry when that item's time runs out.
    /// </summary>
    public GameObject[] itemInfoText = new GameObject[7];
    /// <summary>
    /// Per-item duration in seconds, set in the inspector. Awake copies it into the static
    /// _effectTime so the static SetItemLevel can read it.
    /// </summary>
    public int[] effectTime = new int[7];

    private int[] beforeTime = new int[7];
    private int[] pastTime = new int[7];

    /// <summary>
    /// Per-item fractional carry. Only whole onigiri move into the total and the fraction stays
    /// here. For example, at 0.3 per second it reads 0.3, 0.6, 0.9, then 1.2, at which point 1 is
    /// added and about 0.2 remains.
    /// </summary>
    private float[] onigiriAddCounter = new float[7];

    /// <summary>
    /// Values of _sceneFlgValue; 0 is the unnamed starting state that Update resolves to one of
    /// these.
    /// </summary>
    public const int ONIGIRI_TUTORIAL = 1;
    public const int ONIGIRI_INIT = 2;
    public const int ONIGIRI_MAIN = 3;

    /// <summary>
    /// Static, so the state survives scene loads. State 0 runs once per app session and again
    /// after a tutorial reset, and returning from the picture book resumes in the state it left.
    /// </summary>
    public static int _sceneFlgValue = 0;

    /// <summary>
    /// Stored in PlayerPrefs as a string under OnigiriCount, because PlayerPrefs has no long type.
    /// </summary>
    public static long _onigiriCount;
    /// <summary>
    /// 0 means the item is inactive; 1 to 5 picks the column of effectAdd, so the level minus one
    /// is the index.
    /// </summary>
    public static int[] _itemLevels = new int[7];
    /// <summary>
    /// Per-item time of the last credit, in whole seconds taken from DateTime.Now.Ticks and cast to
    /// int. Only the difference between two such values is used.
    /// </summary>
    public static int[] _baseTimes = new int[7];
    /// <summary>
    /// Onigiri per second, with rows indexed by item (0 to 6) and columns by level minus one. For
    /// example, item 2 at level 3 reads row 2, column 2, giving 2 onigiri per second.
    /// </summary>
    public static float[,] effectAdd = {
        {   0.1f,   0.2f,   0.3f,   0.4f,   0.5f    },
        {   0.2f,   0.4f,   0.6f,   0.8f,   1f      },
        {   1f,     1.5f,   2f,     2.5f,   4f      },
        {   2f,     4f,     6f,     8f,     10f     },
        {   5f,     10f,    15f,    20f,    40f     },
        {   10f,    20f,    30f,    40f,    100f    },
        {   100f,   200f,   300f,   400f,   500f    }
    };
    /// <summary>
    /// Seconds of effect left for each item. It reaches 0 on expiry and is raised by SetItemLevel.
    /// </summary>
    public static int[] _saveEffectTime = new int[7];
    /// <summary>
    /// Static copy of the inspector effectTime values, filled in Awake.
    /// </summary>
    public static int[] _effectTime = new int[7];

    /// <summary>
    /// Holds one shuffled draw of the numbers 1 to 500 for FirstOnigiriLottery and is cleared at
    /// the start of each draw.
    /// </summary>
    private List<int> onigiriBox = new List<int>();

	/// <summary>
	/// The order matters. Levels, base times, carries and remaining times must all be loaded before
	/// ItemEffectUpdateFunc credits offline time from them at the end.
	/// </summary>
	void Awake () {
         // ボタンにonClickイベントを設定
        pictureBookBtn.onClick.AddListener(() => { ChangePictureBookScene(); });
        // The badge is hidden first, then shown if any of the keys OnigiriPic0 to OnigiriPic15
        // holds exactly 1, which is the value the lottery writes when a picture is first obtained.
        Image newmark = pictureBookBtn.transform.Find("NewMark").gameObject.GetComponent<Image>();
        newmark.enabled = false;

        string picKeyName = "OnigiriPic";
        for (int i = 0; i <= 15; i++) {
            string _picKeyNum = picKeyName + i.ToString();
            int picKeyValue = PlayerPrefs.GetInt(_picKeyNum, 0);
            if (picKeyValue == 1) {
                newmark.enabled = true;
                break;
            }
        }

        tutorialFlg = PlayerPrefs.GetInt("TutorialNum", 0);
        // A load before the tutorial's end (a tutorial reset) starts from state 0, as a new start does.
        if(tutorialFlg < 31){
            _sceneFlgValue = 0;
        }
        // The default "0" covers a first launch. A stored value that is not a whole number would
        // make long.Parse throw.
        string val = PlayerPrefs.GetString("OnigiriCount", "0");
        _onigiriCount = long.Parse(val);
        // Draws the loaded total at once, before any item credit is applied.
        OnigiriTextSetting();  

        // Level keys are 1-based (Item1Level to Item7Level) while the array is 0-based. Only items
        // 1, 2, 3 and 5 spawn a prefab. Items 4 and 6 switch sprites on the existing Windows and
        // TV objects instead, and item 0 has no visual here.
        for (int j = 0; j < _itemLevels.Length; j++) {
            string itemLvKeyName = "Item";
            int itemLvKeyNum = j +1;
            string itemLvKeyName2 = "Level";
            string _itemLvKeyName = itemLvKeyName + itemLvKeyNum.ToString() + itemLvKeyName2;
            _itemLevels[j] = PlayerPrefs.GetInt(_itemLvKeyName, 0);

            GameObject _itemObj;

            if(j == 1 && _itemLevels[j] > 0){
              _itemObj = (GameObject) Resources.Load("2char1");
              GameObject _item = Instantiate(_itemObj, _itemObj.transform.position, Quaternion.identity) as GameObject;
              // Renaming removes the "(Clone)" suffix, so the expiry code can find and destroy the
              // object with GameObject.Find using the prefab's name.
              _item.name = _itemObj.name;
            }else if(j == 2 && _itemLevels[j] > 0){
              _itemObj = (GameObject) Resources.Load("RiceCooker");
              GameObject _item = Instantiate(_itemObj, _itemObj.transform.position, Quaternion.identity) as GameObject;
              _item.name = _itemObj.name;
            }else if(j == 3 && _itemLevels[j] > 0){
              _itemObj = (GameObject) Resources.Load("RiceMachine");
              GameObject _item = Instantiate(_itemObj, _itemObj.transform.position, Quaternion.identity) as GameObject;
              _item.name = _itemObj.name;
            }else if(j == 5 && _itemLevels[j] > 0){
              _itemObj = (GameObject) Resources.Load("Experiment");
              GameObject _item = Instantiate(_itemObj, _itemObj.transform.position, Quaternion.identity) as GameObject;
              _item.name = _itemObj.name;
            }
        }
        // Reads BaseTime1 to BaseTime7. A missing key gives 0.
        for(int k = 0;k < _baseTimes.Length;k++){
            string baseTimeKeyName = "BaseTime";
            int baseTimeKeyNum = k + 1;
            string _baseTimeKeyName = baseTimeKeyName + baseTimeKeyNum.ToString();
            _baseTimes[k] = PlayerPrefs.GetInt(_baseTimeKeyName, 0);
        }

        // Loads the fractional carry and remaining time of each item under 1-based keys, and
        // copies the inspector durations into the static array.
        for (int n = 0; n < beforeTime.Length; n++) {
            
            beforeTime[n] = 0;
            
            string counterKeyName = "OnigiriAddCounter";
            int counterKeyNum = n + 1;
            string _counterKeyName = counterKeyName + counterKeyNum.ToString();
            onigiriAddCounter[n] = PlayerPrefs.GetFloat(_counterKeyName, 0);

            string keyName = "SaveEffectTime";
            int keyNum = n + 1;
            string _keyName = keyName + keyNum.ToString();
            _saveEffectTime[n] = PlayerPrefs.GetInt(_keyName, 0);
            _effectTime[n] = effectTime[n];
        }

        // Credits production for the time since the last save, expiring items whose remaining time
        // was used up while the game was closed or in another scene.
        ItemEffectUpdateFunc();
    }

    /// <summary>
    /// After this, ItemAddOnigiri credits nothing on the next whole second, because the minimum of
    /// elapsed time and 0 is 0. It then subtracts the elapsed time, which drives the remaining time
    /// negative and expires each active item.
    /// </summary>
    public void DebugResetTime(){
        for (int n = 0; n < _saveEffectTime.Length; n++) {
            _saveEffectTime[n] = 0;
        }
    }

    /// <summary>
    /// Production is credited in every state except 0 and any unknown value. The total is redrawn
    /// every frame whatever the state.
    /// </summary>
    void Update () {
        switch (_sceneFlgValue) {
        case 0:
            // Waits until the counter Text reference is set. The picture book button stays locked
            // during the tutorial.
            if (counter) {
                if(tutorialFlg < 31){
                    pictureBookBtn.interactable = false;
                    _sceneFlgValue = ONIGIRI_TUTORIAL;
                }else{
                    pictureBookBtn.interactable = true;
                    _sceneFlgValue = ONIGIRI_INIT;
                }
            }

            break;

        // Leaves the tutorial state only when tutorialFlg, read in Awake, is 31 or more. This
        // covers returning to this scene after the tutorial ended while the static flag still held
        // ONIGIRI_TUTORIAL.
        case ONIGIRI_TUTORIAL:
            if(tutorialFlg >= 31){
                pictureBookBtn.interactable = true;
                _sceneFlgValue = ONIGIRI_MAIN;
            }else{
                ItemAddOnigiri ();
            }
            break;

        // A one-frame step: it unlocks the button, switches to ONIGIRI_MAIN and credits production
        // as the main state does.
        case ONIGIRI_INIT:
            pictureBookBtn.interactable = true;
            _sceneFlgValue = ONIGIRI_MAIN;
            ItemAddOnigiri ();
            break;

        case ONIGIRI_MAIN:
            ItemAddOnigiri ();
            break;

        default:

            break;
        }

        OnigiriTextSetting();
    }

    /// <summary>
    /// Settles each active item for the seconds since its base time in one step. An item whose
    /// elapsed time is at least its remaining time is credited for the full remaining time and
    /// expired. Any other item is credited for the elapsed seconds and keeps running. The whole
    /// onigiri credited in this call are summed to decide whether a picture lottery runs.
    /// </summary>
    private void ItemEffectUpdateFunc() {
        
        int totalOnigiri = 0;

        for (int i = 0; i < _saveEffectTime.Length; i++) {

            if (_itemLevels[i] > 0) {

                // Same whole-second clock as ItemAddOnigiri and the save methods, so the
                // subtraction gives elapsed seconds.
                int nowTime = (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond);
                int _past = nowTime - _baseTimes[i];

                 string itemLvKeyName = "BaseTime";
                int itemLvKeyNum = i + 1;
                string _itemLvKeyName = itemLvKeyName + itemLvKeyNum.ToString();
                // The stored base time is moved to now before either branch, so a restart does not
                // credit the same span twice.
                PlayerPrefs.SetInt(_itemLvKeyName, nowTime);


                // Example: a level 2 item 0 at 0.4 per second with 600 seconds left, after 1000
                // seconds away, gets 0.4 × 600 = 240 and expires. After 100 seconds away it would
                // get 40 instead and keep 500 seconds.
                if (_past >= _saveEffectTime[i]) {
                    
                    float add = effectAdd[i, _itemLevels[i] - 1];
                    onigiriAddCounter[i] += add * _saveEffectTime[i];
                    _onigiriCount += (int)onigiriAddCounter[i];
                    totalOnigiri += (int)onigiriAddCounter[i];
                    // Keeps only the fraction; in the expiry branch the carry is then cleared to 0
                    // a few lines below.
                    onigiriAddCounter[i] -= (int)onigiriAddCounter[i];

                    _saveEffectTime[i] = 0;

                    _baseTimes[i] = 0;
                    
                    onigiriAddCounter[i] = 0.0f;

                    _itemLevels[i] = 0;
                    
                    string itemLvKeyName2 = "Item";
                    int itemLvKeyNum2 = i + 1;
                    string itemLvKeyName3 = "Level";
                    string _itemLvKeyName2 = itemLvKeyName2 + itemLvKeyNum2.ToString() + itemLvKeyName3;
                    // The level is written as 0 at once, so a restart does not respawn the expired
                    // item.
                    PlayerPrefs.SetInt(_itemLvKeyName2, 0);
                    pastTime[i] = 0;

                    // Undoes the visuals Awake or the running branch set up. Item 3 also removes a
                    // belt_rice object if one exists. Items 4 and 6 show the closed curtain and
                    // the switched-off TV, and hide their open or on sprites.
                    GameObject _item;
                    if(i == 1){
                      _item = GameObject.Find("2char1");
                      Destroy (_item);
                    }else if(i == 2){
                      _item = GameObject.Find("RiceCooker");
                      Destroy (_item);
                    }else if(i == 3){
                      _item = GameObject.Find("RiceMachine");
                      Destroy (_item);
                      GameObject _rice = GameObject.Find("belt_rice");
                      if (_rice != null) {
                        Destroy (_rice);
                      }
                    }else if(i == 4){
                      GameObject _window = GameObject.Find("Windows");
                      GameObject _curtainClose = _window.transform.Find("Curtain_close").gameObject;
                      _curtainClose.transform.GetComponent<SpriteRenderer> ().enabled = true;
                      GameObject _curtainOpen = _window.transform.Find("Curtain_open").gameObject;
                      _curtainOpen.transform.GetComponent<SpriteRenderer> ().enabled = false;
                    }else if(i == 5){
                      _item = GameObject.Find("Experiment");
                      Destroy (_item);
                    }else if(i == 6){
                      GameObject _tv = GameObject.Find("TV");
                      GameObject _tvOff = _tv.transform.Find("TV_off").gameObject;
                      _tvOff.transform.GetComponent<SpriteRenderer> ().enabled = true;
                      GameObject _tvOn = _tv.transform.Find("TV_on").gameObject;
                      _tvOn.transform.GetComponent<SpriteRenderer> ().enabled = false;
                    }
                    
                    itemInfoText[i].GetComponent<ItemInfoTextScr>().SetItemText(0);
                }else{
                    // Credits the full elapsed time, because it is below the remaining time in
                    // this branch.
                    float add = effectAdd[i, _itemLevels[i] - 1];
                    onigiriAddCounter[i] += add * _past;

                    _onigiriCount += (int)onigiriAddCounter[i];
                    totalOnigiri += (int)onigiriAddCounter[i];
                    onigiriAddCounter[i] -= (int)onigiriAddCounter[i];

                    // Lowers the remaining time by the seconds just credited and restarts the
                    // in-memory base time from now, matching the value already written to
                    // PlayerPrefs above.
                    _saveEffectTime[i] -= _past;
                    _baseTimes[i] = (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond);

                    string counterKeyName = "OnigiriAddCounter";
                    int counterKeyNum = i + 1;
                    string _counterKeyName = counterKeyName + counterKeyNum.ToString();
                    // The carry is saved so its fraction survives a restart.
                    PlayerPrefs.SetFloat (_counterKeyName, onigiriAddCounter [i]);
                    // The rice cooker is told the remaining seconds; the closed curtain and the
                    // switched-off TV sprites are hidden while their items run.
                    if(i == 2){
                      GameObject _riceCooker = GameObject.Find("RiceCooker");
                      _riceCooker.GetComponent<RiceCookerScr>().ChangeRiceCooker(_saveEffectTime[i]);
                    }else if(i == 4){
                      GameObject _window = GameObject.Find("Windows");
                      GameObject _curtainClose = _window.transform.Find("Curtain_close").gameObject;
                      _curtainClose.transform.GetComponent<SpriteRenderer> ().enabled = false;
                    }else if(i == 6){
                      GameObject _tv = GameObject.Find("TV");
                      GameObject _tvOff = _tv.transform.Find("TV_off").gameObject;
                      _tvOff.transform.GetComponent<SpriteRenderer> ().enabled = false;
                    }
                }
            }
            // Runs for every item, whether it just expired or was already inactive. When item 4 or
            // 6 is not active, its open or on sprite is hidden.
            if(i == 4 && _itemLevels[i] <= 0){
                GameObject _window = GameObject.Find("Windows");
                GameObject _curtainOpen = _window.transform.Find("Curtain_open").gameObject;
                _curtainOpen.transform.GetComponent<SpriteRenderer> ().enabled = false;
            }else if(i == 6 && _itemLevels[i] <= 0){
                GameObject _tv = GameObject.Find("TV");
                GameObject _tvOn = _tv.transform.Find("TV_on").gameObject;
                _tvOn.transform.GetComponent<SpriteRenderer> ().enabled = false;
            }
        }

        // 500 to 999,999 onigiri earned while away draws from the first table, and a million or
        // more draws from the second. Less than 500 draws nothing.
        if(totalOnigiri >= 500 && totalOnigiri < 1000000){
            FirstOnigiriLottery(false);
        }else if(totalOnigiri >= 1000000){
            FirstOnigiriLottery(true);
        }

        // Flushes the base times, carries and level changes written above. The total itself is
        // written to PlayerPrefs in this class only by the scene change, pause and quit handlers.
        PlayerPrefs.Save();

    }

    /// <summary>
    /// Called every frame from Update. Because timestamps are whole seconds, an item does nothing
    /// until its second changes. It is then credited, its base time is reset to now, and the next
    /// credit waits for the following second.
    /// </summary>
    private void ItemAddOnigiri() {

        for (int i = 0; i < _saveEffectTime.Length; i++) {

            if (_itemLevels[i] > 0) {
                int nowTime = (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond);
                int _past = nowTime - _baseTimes[i];

                //1秒たったら加算
                if(_past >= 1){
                    // Example: a level 5 item 4 (40 per second) with 10 seconds left, after a
                    // 3-second gap, is credited 120 and left with 7 seconds.
                    float add = effectAdd[i, _itemLevels[i] - 1];
                    // A long pause is credited only up to the time left.
                    onigiriAddCounter[i] += add * Math.Min(_past, _saveEffectTime[i]);

                    _onigiriCount += (int)onigiriAddCounter[i];

                    // Only whole onigiri reach the total, and the fraction waits for later ticks.
                    onigiriAddCounter[i] -= (int)onigiriAddCounter[i];

                    // Reaches zero or below on the tick that uses up the time; that is how expiry
                    // is detected below.
                    _saveEffectTime[i] -= _past;

                    // The time went to zero or below, so the item ends now. Unlike
                    // ItemEffectUpdateFunc, this path does not write ItemNLevel. The zero level
                    // reaches PlayerPrefs at the next save in ChangePictureBookScene,
                    // OnApplicationPause or OnApplicationQuit.
                    if (_saveEffectTime[i] <= 0) {

                        _saveEffectTime[i] = 0;

                        _baseTimes[i] = 0;

                        onigiriAddCounter[i] = 0.0f;

                        _itemLevels[i] = 0;

                        pastTime[i] = 0;
                        GameObject _item;
                        GameObject _window;
                        GameObject _tv;
                        if(i == 1){
                          _item = GameObject.Find("2char1");
                          Destroy (_item);
                        }else if(i == 2){
                          _item = GameObject.Find("RiceCooker");
                          Destroy (_item);
                        }else if(i == 3){
                          _item = GameObject.Find("RiceMachine");
                          Destroy (_item);
                          GameObject _rice = GameObject.Find("belt_rice");
                          if (_rice != null) {
                            Destroy (_rice);
                          }
                        }else if(i == 4){
                          _window = GameObject.Find("Windows");
                          GameObject _curtainClose = _window.transform.Find("Curtain_close").gameObject;
                          _curtainClose.transform.GetComponent<SpriteRenderer> ().enabled = true;
                          GameObject _curtainOpen = _window.transform.Find("Curtain_open").gameObject;
                          _curtainOpen.transform.GetComponent<SpriteRenderer> ().enabled = false;
                        }else if(i == 5){
                          _item = GameObject.Find("Experiment");
                          Destroy (_item);
                        }else if(i == 6){
                          _tv = GameObject.Find("TV");
                          GameObject _tvOff = _tv.transform.Find("TV_off").gameObject;
                          _tvOff.transform.GetComponent<SpriteRenderer> ().enabled = true;
                          GameObject _tvOn = _tv.transform.Find("TV_on").gameObject;
                          _tvOn.transform.GetComponent<SpriteRenderer> ().enabled = false;
                        }

                        Debug.Log("アイテム終了！！！");
                        // Resets this item's info text.
                        itemInfoText[i].GetComponent<ItemInfoTextScr>().SetItemText(0);
                    }else{
                        // The next credit measures from this second.
                        _baseTimes[i] = (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond);

                        if(i == 2){
                          GameObject _riceCooker = GameObject.Find("RiceCooker");
                          _riceCooker.GetComponent<RiceCookerScr>().ChangeRiceCooker(_saveEffectTime[i]);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Inserts thousands separators by string position. For 4 to 6 digits, "12345" gets a comma at
    /// index 2 and becomes "12,345".
    /// </summary>
    private void OnigiriTextSetting() {
        string str2 = _onigiriCount.ToString ();
        int keta = str2.Length;
        if (keta >= 4 && keta <= 6) {
            onigiriText = str2.Insert (keta - 3, ",");
        } else if (keta >= 7 && keta <= 9) {
            // The second position is shifted by one for the comma already inserted. For example,
            // "1234567" becomes "1,234567" and then "1,234,567".
            onigiriText = str2.Insert (keta - 6, ",");
            onigiriText = onigiriText.Insert (keta - 2, ",");
        } else if (keta >= 10) {
            // Each later insertion position is shifted for the commas already placed. For example,
            // "1234567890" becomes "1,234567890", then "1,234,567890", then "1,234,567,890".
            onigiriText = str2.Insert (keta - 9, ",");
            onigiriText = onigiriText.Insert (keta - 5, ",");
            onigiriText = onigiriText.Insert (keta - 1, ",");
        } else {
            onigiriText = str2;
        }
        counter.text = onigiriText;
    }

    /// <summary>
    /// Static access to the shared total for other scripts and scenes. The setter replaces the
    /// value but does not write it to PlayerPrefs.
    /// </summary>
    public static long GetOnigiri() {
        return _onigiriCount;
    }

    public static void SetOnigiri(long num) {
        _onigiriCount = num;
    }

    public static int ItemUseAddOnigiri() {
        return 0;
    }

    /// <summary>
    /// Lets other scripts read the current state of the Update state machine.
    /// </summary>
    public static int GetSceneFlg(){
        return _sceneFlgValue;
    }

    /// <summary>
    /// num is the 1-based item number. The duration is added rather than assigned, so buying an
    /// item that is still active extends it. For example, 100 seconds left plus an effectTime of
    /// 300 gives 400. It depends on _effectTime, which Awake fills.
    /// </summary>
    public static void SetItemLevel(int num, int itemLevl) {
        _itemLevels[num - 1] = itemLevl;
        _saveEffectTime[num - 1] += _effectTime[num - 1];
    }

    /// <summary>
    /// Draws a number from 1 to 500 and picks a picture tier by the band the number falls in. One
    /// picture in that tier is then chosen at random and marked as obtained when its key holds 0.
    /// flg selects the band table used for a total of one million or more.
    /// </summary>
    public void FirstOnigiriLottery(bool flg){
        List<int> lotteryBox = new List<int>();
        int boxNum = 0;
        int randomNum = 0;

        int[] setPrize;
        if(!flg){
            setPrize = new int[]{25,50,75,125,225};
        }else{
            setPrize = new int[]{50,50,100,100,200};
        }

        // The weights are used only for their sum, which is 500 for both tables. The band limits
        // below are written out as literals.
        for(int i=0; i<setPrize.Length; i++){
            boxNum += setPrize[i];
        }
        for(int i=1; i<=boxNum; i++){
            lotteryBox.Add(i);
        }

        onigiriBox.Clear();
        // Each pick removes a number from lotteryBox, so onigiriBox ends up as a shuffle of 1 to
        // boxNum with each number once. Element 0 is then a uniform draw.
        for(int i=0; i<boxNum; i++){
            int _count = lotteryBox.Count;
            int _rnd = UnityEngine.Random.Range(0, _count);
            onigiriBox.Add(lotteryBox[_rnd]);
            lotteryBox.RemoveAt(_rnd);
        }
        // Reads element 0 of this draw's shuffle; the list is cleared above for each call.
        randomNum = onigiriBox [0];

        // First table: 1–225 (45%) goes to pictures 0–6, 226–350 (25%) to 7–9, 351–425 (15%) to
        // 10–12, 426–475 (10%) to 13, and 476–500 (5%) to 14–15. Random.Range with int bounds
        // excludes the upper bound.
        if(!flg){
            if(randomNum >= 1 && randomNum <= 225){
                int rndNum = UnityEngine.Random.Range(0, 7);
                string picKeyName = "OnigiriPic" + rndNum.ToString();
                int picKeyValue = PlayerPrefs.GetInt(picKeyName, 0);
                // Traced for stored values 0, 1 and 2, only 0 changes. It becomes 1, the NewMark
                // badge is shown, and the key is saved. A value of 1 is skipped. A value of 2
                // becomes a local 3, is clamped to 2, and nothing is written.
                if (picKeyValue != 1) {
                    picKeyValue++;
                    if (picKeyValue == 1) {
                        Image newMark = pictureBookBtn.transform.Find("NewMark").gameObject.GetComponent<Image>();
                        newMark.enabled = true;
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    }else if (picKeyValue > 2){
                        picKeyValue = 2;
                    }else {
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    } 
                }                
            }else if(randomNum > 225 && randomNum <= 350){
                int rndNum = UnityEngine.Random.Range(7, 10);
                string picKeyName = "OnigiriPic" + rndNum.ToString();
                int picKeyValue = PlayerPrefs.GetInt(picKeyName, 0);
                if (picKeyValue != 1) {
                    picKeyValue++;
                    if (picKeyValue == 1) {
                        Image newMark = pictureBookBtn.transform.Find("NewMark").gameObject.GetComponent<Image>();
                        newMark.enabled = true;
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    }else if (picKeyValue > 2){
                        picKeyValue = 2;
                    }else {
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    } 
                }  
            }else if(randomNum > 350 && randomNum <= 425){
                int rndNum = UnityEngine.Random.Range(10, 13);
                string picKeyName = "OnigiriPic" + rndNum.ToString();
                int picKeyValue = PlayerPrefs.GetInt(picKeyName, 0);
                if (picKeyValue != 1) {
                    picKeyValue++;
                    if (picKeyValue == 1) {
                        Image newMark = pictureBookBtn.transform.Find("NewMark").gameObject.GetComponent<Image>();
                        newMark.enabled = true;
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    }else if (picKeyValue > 2){
                        picKeyValue = 2;
                    }else {
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    } 
                }  
            }else if(randomNum > 425 && randomNum <= 475){
                // This band always targets picture 13.
                int rndNum = 13;
                string picKeyName = "OnigiriPic" + rndNum.ToString();
                int picKeyValue = PlayerPrefs.GetInt(picKeyName, 0);
                if (picKeyValue != 1) {
                    picKeyValue++;
                    if (picKeyValue == 1) {
                        Image newMark = pictureBookBtn.transform.Find("NewMark").gameObject.GetComponent<Image>();
                        newMark.enabled = true;
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    }else if (picKeyValue > 2){
                        picKeyValue = 2;
                    }else {
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    } 
                }
            }else if(randomNum > 475 && randomNum <= 500){
                int rndNum = UnityEngine.Random.Range(14, 16);
                string picKeyName = "OnigiriPic" + rndNum.ToString();
                int picKeyValue = PlayerPrefs.GetInt(picKeyName, 0);
                if (picKeyValue != 1) {
                    picKeyValue++;
                    if (picKeyValue == 1) {
                        Image newMark = pictureBookBtn.transform.Find("NewMark").gameObject.GetComponent<Image>();
                        newMark.enabled = true;
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    }else if (picKeyValue > 2){
                        picKeyValue = 2;
                    }else {
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    } 
                }  
            }
        }else if(flg){
            // Second table: 1–200 (40%) goes to pictures 0–6, 201–300 (20%) to 7–9, 301–400 (20%)
            // to 10–12, 401–450 (10%) to 13, and 451–500 (10%) to 14–15.
            if(randomNum >= 1 && randomNum <= 200){
                int rndNum = UnityEngine.Random.Range(0, 7);
                string picKeyName = "OnigiriPic" + rndNum.ToString();
                int picKeyValue = PlayerPrefs.GetInt(picKeyName, 0);
                if (picKeyValue != 1) {
                    picKeyValue++;
                    if (picKeyValue == 1) {
                        Image newMark = pictureBookBtn.transform.Find("NewMark").gameObject.GetComponent<Image>();
                        newMark.enabled = true;
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    }else if (picKeyValue > 2){
                        picKeyValue = 2;
                    }else {
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    } 
                }  
            }else if(randomNum > 200 && randomNum <= 300){
                int rndNum = UnityEngine.Random.Range(7, 10);
                string picKeyName = "OnigiriPic" + rndNum.ToString();
                int picKeyValue = PlayerPrefs.GetInt(picKeyName, 0);
                if (picKeyValue != 1) {
                    picKeyValue++;
                    if (picKeyValue == 1) {
                        Image newMark = pictureBookBtn.transform.Find("NewMark").gameObject.GetComponent<Image>();
                        newMark.enabled = true;
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    }else if (picKeyValue > 2){
                        picKeyValue = 2;
                    }else {
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    } 
                } 
            }else if(randomNum > 300 && randomNum <= 400){
                int rndNum = UnityEngine.Random.Range(10, 13);
                string picKeyName = "OnigiriPic" + rndNum.ToString();
                int picKeyValue = PlayerPrefs.GetInt(picKeyName, 0);
                if (picKeyValue != 1) {
                    picKeyValue++;
                    if (picKeyValue == 1) {
                        Image newMark = pictureBookBtn.transform.Find("NewMark").gameObject.GetComponent<Image>();
                        newMark.enabled = true;
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    }else if (picKeyValue > 2){
                        picKeyValue = 2;
                    }else {
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    } 
                } 
            }else if(randomNum > 400 && randomNum <= 450){
                int rndNum = 13;
                string picKeyName = "OnigiriPic" + rndNum.ToString();
                int picKeyValue = PlayerPrefs.GetInt(picKeyName, 0);
                if (picKeyValue != 1) {
                    picKeyValue++;
                    if (picKeyValue == 1) {
                        Image newMark = pictureBookBtn.transform.Find("NewMark").gameObject.GetComponent<Image>();
                        newMark.enabled = true;
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    }else if (picKeyValue > 2){
                        picKeyValue = 2;
                    }else {
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    } 
                } 
            }else if(randomNum > 450 && randomNum <= 500){
                int rndNum = UnityEngine.Random.Range(14, 16);
                string picKeyName = "OnigiriPic" + rndNum.ToString();
                int picKeyValue = PlayerPrefs.GetInt(picKeyName, 0);
                if (picKeyValue != 1) {
                    picKeyValue++;
                    if (picKeyValue == 1) {
                        Image newMark = pictureBookBtn.transform.Find("NewMark").gameObject.GetComponent<Image>();
                        newMark.enabled = true;
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    }else if (picKeyValue > 2){
                        picKeyValue = 2;
                    }else {
                        PlayerPrefs.SetInt(picKeyName, picKeyValue);
                        PlayerPrefs.Save();
                    } 
                } 
            }
        }

    }

    /// <summary>
    /// Saves the total, and for every item its remaining time, carry and level, before loading the
    /// picture book. The static fields keep the same values in memory across the load.
    /// </summary>
    public void ChangePictureBookScene() {
        AudioSource[] cameraAudios = this.gameObject.GetComponents<AudioSource>();
        // Uses the second AudioSource on this object, so at least two must be attached or the
        // index fails.
        cameraAudios[1].PlayOneShot(cameraAudios[1].clip);
        string onigiriText = _onigiriCount.ToString();
        PlayerPrefs.SetString("OnigiriCount", onigiriText);

        for (int i = 0; i < _saveEffectTime.Length; i++) {

            string keyName = "SaveEffectTime";
            int keyNum = i + 1;
            string _keyName = keyName + keyNum.ToString();
            PlayerPrefs.SetInt(_keyName, _saveEffectTime[i]);

            string counterKeyName = "OnigiriAddCounter";
            int counterKeyNum = i + 1;
            string _counterKeyName = counterKeyName + counterKeyNum.ToString();
            PlayerPrefs.SetFloat (_counterKeyName, onigiriAddCounter [i]);
            
            // Only active items get a fresh base time. Time spent in the other scene is then
            // credited by ItemEffectUpdateFunc when this scene's Awake runs again.
            if (_itemLevels[i] > 0) {

                string itemLvKeyName = "BaseTime";
                int itemLvKeyNum = keyNum;
                string _itemLvKeyName = itemLvKeyName + itemLvKeyNum.ToString();
                
                _baseTimes[i] = (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond);
                PlayerPrefs.SetInt(_itemLvKeyName, _baseTimes[i]);
            }
            string itemLvKeyName2 = "Item";
            int itemLvKeyNum2 = keyNum;
            string itemLvKeyName3 = "Level";
            string _itemLvKeyName2 = itemLvKeyName2 + itemLvKeyNum2.ToString() + itemLvKeyName3;
            
            PlayerPrefs.SetInt(_itemLvKeyName2, _itemLevels[i]);
        }

        PlayerPrefs.Save();

        SceneManager.LoadScene ("PictureBookScene");
    }

    /// <summary>
    /// Runs the same save as the scene change when the app goes to the background (pauseStatus
    /// true). Resuming writes nothing.
    /// </summary>
    void OnApplicationPause(bool pauseStatus){
        if(pauseStatus){
            string onigiriText = _onigiriCount.ToString();
            PlayerPrefs.SetString("OnigiriCount", onigiriText);
            
            for (int i = 0; i < _saveEffectTime.Length; i++) {

                string keyName = "SaveEffectTime";
                int keyNum = i + 1;
                string _keyName = keyName + keyNum.ToString();
                PlayerPrefs.SetInt(_keyName, _saveEffectTime[i]);

                string counterKeyName = "OnigiriAddCounter";
                int counterKeyNum = i + 1;
                string _counterKeyName = counterKeyName + counterKeyNum.ToString();
                PlayerPrefs.SetFloat (_counterKeyName, onigiriAddCounter [i]);
                
                if (_itemLevels[i] > 0) {

                    string itemLvKeyName = "BaseTime";
                    int itemLvKeyNum = keyNum;
                    string _itemLvKeyName = itemLvKeyName + itemLvKeyNum.ToString();
                    
                    _baseTimes[i] = (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond);
                    PlayerPrefs.SetInt(_itemLvKeyName, _baseTimes[i]);
                }
                string itemLvKeyName2 = "Item";
                int itemLvKeyNum2 = keyNum;
                string itemLvKeyName3 = "Level";
                string _itemLvKeyName2 = itemLvKeyName2 + itemLvKeyNum2.ToString() + itemLvKeyName3;
                
                PlayerPrefs.SetInt(_itemLvKeyName2, _itemLevels[i]);
            }

            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Same save as on pause, so the active items' base times mark when the app closed, and the
    /// next Awake credits the time from there.
    /// </summary>
    void OnApplicationQuit () {
        
        string onigiriText = _onigiriCount.ToString();
        PlayerPrefs.SetString("OnigiriCount", onigiriText);

        for (int i = 0; i < _saveEffectTime.Length; i++) {

            string keyName = "SaveEffectTime";
            int keyNum = i + 1;
            string _keyName = keyName + keyNum.ToString();
            PlayerPrefs.SetInt(_keyName, _saveEffectTime[i]);

            string counterKeyName = "OnigiriAddCounter";
            int counterKeyNum = i + 1;
            string _counterKeyName = counterKeyName + counterKeyNum.ToString();
            PlayerPrefs.SetFloat (_counterKeyName, onigiriAddCounter [i]);
            
            if (_itemLevels[i] > 0) {

                string itemLvKeyName = "BaseTime";
                int itemLvKeyNum = keyNum;
                string _itemLvKeyName = itemLvKeyName + itemLvKeyNum.ToString();
                
                _baseTimes[i] = (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond);
                PlayerPrefs.SetInt(_itemLvKeyName, _baseTimes[i]);
            }
            string itemLvKeyName2 = "Item";
            int itemLvKeyNum2 = keyNum;
            string itemLvKeyName3 = "Level";
            string _itemLvKeyName2 = itemLvKeyName2 + itemLvKeyNum2.ToString() + itemLvKeyName3;
            
            PlayerPrefs.SetInt(_itemLvKeyName2, _itemLevels[i]);
        }
        
        PlayerPrefs.Save();
    }
}
