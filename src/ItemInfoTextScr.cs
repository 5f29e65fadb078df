/*
 * Fills this object's Text with an automatic-production rate sentence and levelText with a level
 * label, both picked by item number (0–6) and level (0–5). Start does this for the level saved in
 * PlayerPrefs under keyName, and SetItemText does the same for a level passed in after a purchase.
 * The two methods hold identical lookup tables, so a change to one table must be mirrored in the
 * other. An item number outside 0–6 matches no branch, and the string fields keep their previous
 * values (null on the first call, which string concatenation treats as empty).
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemInfoTextScr : MonoBehaviour {
    public string keyName;
    /// <summary>
    /// 0-based here, unlike the 1-based number used by ItemButtonScr's switch.
    /// </summary>
    public int itemNumber;
    public Text levelText;
    int itemLevel;
    /// <summary>
    /// autoValue is the per-second rate shown in the sentence; levelStr is the label written to
    /// levelText.
    /// </summary>
    string autoValue, levelStr;

    void Start() {
        //購入数が0かどうか。0ならInteger型のnullだから0に設定。
        itemLevel = PlayerPrefs.GetInt(keyName, 0);

        //itemLevelによって表示される文章を変える。（表示する文章は直接打つ。）
        //0=初期値
        //1=購入１回
        //2=購入二回
        //3=購入三回
        //4=購入四回
        //5=購入五回
        if (itemNumber == 0) {
            // Item 0: the rate rises by 0.1 per level from 0.1 to 0.5 at level 4, and level 5
            // repeats 0.5; any level outside 0–5 falls back to the level 0 text.
            switch (itemLevel) {
            case 0:
                autoValue = "0.1";
                levelStr = "0人力";
                break;
            case 1:
                autoValue = "0.2";
                levelStr = "1人力";
                break;
            case 2:
                autoValue = "0.3";
                levelStr = "2人力";
                break;
            case 3:
                autoValue = "0.4";
                levelStr = "3人力";
                break;
            case 4:
                autoValue = "0.5";
                levelStr = "4人力";
                break;
            case 5:
                autoValue = "0.5";
                levelStr = "5人力";
                break;
            default:
                autoValue = "0.1";
                levelStr = "0人力";
                break;
            }
        } else if (itemNumber == 1) {
            // Item 1: the rate rises by 0.2 per level from 0.2 to 1 at level 4, and level 5
            // repeats it.
            switch (itemLevel) {
            case 0:
                autoValue = "0.2";
                levelStr = "0人目";
                break;
            case 1:
                autoValue = "0.4";
                levelStr = "1人目";
                break;
            case 2:
                autoValue = "0.6";
                levelStr = "2人目";
                break;
            case 3:
                autoValue = "0.8";
                levelStr = "3人目";
                break;
            case 4:
                autoValue = "1";
                levelStr = "4人目";
                break;
            case 5:
                autoValue = "1";
                levelStr = "5人目";
                break;
            default:
                autoValue = "0.2";
                levelStr = "0人目";
                break;
            }
        } else if (itemNumber == 2)
        {
            // Item 2: the rate rises by 0.5 per level up to 2.5 at level 3, then jumps to 4 at
            // level 4; level 5 repeats 4.
            switch (itemLevel)
            {
                case 0:
                    autoValue = "1";
                    levelStr = "0台目";
                    break;
                case 1:
                    autoValue = "1.5";
                    levelStr = "1台目";
                    break;
                case 2:
                    autoValue = "2";
                    levelStr = "2台目";
                    break;
                case 3:
                    autoValue = "2.5";
                    levelStr = "3台目";
                    break;
                case 4:
                    autoValue = "4";
                    levelStr = "4台目";
                    break;
                case 5:
                    autoValue = "4";
                    levelStr = "5台目";
                    break;
                default:
                    autoValue = "1";
                    levelStr = "0台目";
                    break;
            }
        } else if (itemNumber == 3)
        {
            // Item 3: the rate rises by 2 per level from 2 to 10, and level 5 repeats 10.
            switch (itemLevel)
            {
                case 0:
                    autoValue = "2";
                    levelStr = "0号機";
                    break;
                case 1:
                    autoValue = "4";
                    levelStr = "1号機";
                    break;
                case 2:
                    autoValue = "6";
                    levelStr = "2号機";
                    break;
                case 3:
                    autoValue = "8";
                    levelStr = "3号機";
                    break;
                case 4:
                    autoValue = "10";
                    levelStr = "4号機";
                    break;
                case 5:
                    autoValue = "10";
                    levelStr = "5号機";
                    break;
                default:
                    autoValue = "2";
                    levelStr = "0号機";
                    break;
            }
        } else if (itemNumber == 4)
        {
            // Item 4: the rate rises by 5 per level up to 20 at level 3, then doubles to 40 at
            // level 4; level 5 repeats 40.
            switch (itemLevel)
            {
                case 0:
                    autoValue = "5";
                    levelStr = "0ha";
                    break;
                case 1:
                    autoValue = "10";
                    levelStr = "1ha";
                    break;
                case 2:
                    autoValue = "15";
                    levelStr = "2ha";
                    break;
                case 3:
                    autoValue = "20";
                    levelStr = "3ha";
                    break;
                case 4:
                    autoValue = "40";
                    levelStr = "4ha";
                    break;
                case 5:
                    autoValue = "40";
                    levelStr = "5ha";
                    break;
                default:
                    autoValue = "5";
                    levelStr = "0ha";
                    break;
            }
        } else if (itemNumber == 5)
        {
            // Item 5: the rate rises by 10 per level up to 40, then jumps to 100 at level 4; level
            // 5 repeats 100.
            switch (itemLevel)
            {
                case 0:
                    autoValue = "10";
                    levelStr = "0回目";
                    break;
                case 1:
                    autoValue = "20";
                    levelStr = "1回目";
                    break;
                case 2:
                    autoValue = "30";
                    levelStr = "2回目";
                    break;
                case 3:
                    autoValue = "40";
                    levelStr = "3回目";
                    break;
                case 4:
                    autoValue = "100";
                    levelStr = "4回目";
                    break;
                case 5:
                    autoValue = "100";
                    levelStr = "5回目";
                    break;
                default:
                    autoValue = "10";
                    levelStr = "0回目";
                    break;
            }
        } else if (itemNumber == 6)
        {
            // Item 6: the rate rises by 100 per level from 100 to 500, and level 5 repeats 500.
            switch (itemLevel)
            {
                case 0:
                    autoValue = "100";
                    levelStr = "0光年";
                    break;
                case 1:
                    autoValue = "200";
                    levelStr = "1光年";
                    break;
                case 2:
                    autoValue = "300";
                    levelStr = "2光年";
                    break;
                case 3:
                    autoValue = "400";
                    levelStr = "3光年";
                    break;
                case 4:
                    autoValue = "500";
                    levelStr = "4光年";
                    break;
                case 5:
                    autoValue = "500";
                    levelStr = "5光年";
                    break;
                default:
                    autoValue = "100";
                    levelStr = "0光年";
                    break;
            }
        }

        // Level 5 and above use the ongoing form of the sentence ("握ってる"); lower levels use the
        // plain form ("握る"), e.g. item 3 at level 2 shows a rate of 6.
        if (itemLevel >= 5)
        {
            this.gameObject.GetComponent<Text>().text = "毎秒自動で" + autoValue + "個のおにぎりを握ってる！";
        } else {
            this.gameObject.GetComponent<Text>().text = "毎秒自動で" + autoValue + "個のおにぎりを握る！";
        }

        // The label carries the level number with an item-specific unit, e.g. level 3 of item 4
        // gives "3ha".
        levelText.text = levelStr;
    }

    //ボタンを押して購入した時に呼び出される関数
    public void SetItemText(int level) {
        //itemLevelによって表示される文章を変える。（表示する文章は直接打つ。）
        //0=初期値
        //1=購入１回
        //2=購入二回
        //3=購入三回
        //4=購入四回
        //5=購入五回
        if (itemNumber == 0) {
            // The same item 0 values as Start, keyed on the passed level, e.g. SetItemText(2)
            // gives "0.3" and "2人力".
            switch (level) {
            case 0:
                autoValue = "0.1";
                levelStr = "0人力";
                break;
            case 1:
                autoValue = "0.2";
                levelStr = "1人力";
                break;
            case 2:
                autoValue = "0.3";
                levelStr = "2人力";
                break;
            case 3:
                autoValue = "0.4";
                levelStr = "3人力";
                break;
            case 4:
                autoValue = "0.5";
                levelStr = "4人力";
                break;
            case 5:
                autoValue = "0.5";
                levelStr = "5人力";
                break;
            default:
                autoValue = "0.1";
                levelStr = "0人力";
                break;
            }
        } else if (itemNumber == 1) {
            // Item 1, matching Start: SetItemText(4) gives "1" and "4人目".
            switch (level) {
            case 0:
                autoValue = "0.2";
                levelStr = "0人目";
                break;
            case 1:
                autoValue = "0.4";
                levelStr = "1人目";
                break;
            case 2:
                autoValue = "0.6";
                levelStr = "2人目";
                break;
            case 3:
                autoValue = "0.8";
                levelStr = "3人目";
                break;
            case 4:
                autoValue = "1";
                levelStr = "4人目";
                break;
            case 5:
                autoValue = "1";
                levelStr = "5人目";
                break;
            default:
                autoValue = "0.2";
                levelStr = "0人目";
                break;
            }
        } else if (itemNumber == 2)
        {
            // Item 2, matching Start: SetItemText(3) gives "2.5" and "3台目".
            switch (level)
            {
                case 0:
                    autoValue = "1";
                    levelStr = "0台目";
                    break;
                case 1:
                    autoValue = "1.5";
                    levelStr = "1台目";
                    break;
                case 2:
                    autoValue = "2";
                    levelStr = "2台目";
                    break;
                case 3:
                    autoValue = "2.5";
                    levelStr = "3台目";
                    break;
                case 4:
                    autoValue = "4";
                    levelStr = "4台目";
                    break;
                case 5:
                    autoValue = "4";
                    levelStr = "5台目";
                    break;
                default:
                    autoValue = "1";
                    levelStr = "0台目";
                    break;
            }
        } else if (itemNumber == 3)
        {
            // Item 3, matching Start: SetItemText(1) gives "4" and "1号機".
            switch (level)
            {
                case 0:
                    autoValue = "2";
                    levelStr = "0号機";
                    break;
                case 1:
                    autoValue = "4";
                    levelStr = "1号機";
                    break;
                case 2:
                    autoValue = "6";
                    levelStr = "2号機";
                    break;
                case 3:
                    autoValue = "8";
                    levelStr = "3号機";
                    break;
                case 4:
                    autoValue = "10";
                    levelStr = "4号機";
                    break;
                case 5:
                    autoValue = "10";
                    levelStr = "5号機";
                    break;
                default:
                    autoValue = "2";
                    levelStr = "0号機";
                    break;
            }
        } else if (itemNumber == 4)
        {
            // Item 4, matching Start: SetItemText(4) gives "40" and "4ha".
            switch (level)
            {
                case 0:
                    autoValue = "5";
                    levelStr = "0ha";
                    break;
                case 1:
                    autoValue = "10";
                    levelStr = "1ha";
                    break;
                case 2:
                    autoValue = "15";
                    levelStr = "2ha";
                    break;
                case 3:
                    autoValue = "20";
                    levelStr = "3ha";
                    break;
                case 4:
                    autoValue = "40";
                    levelStr = "4ha";
                    break;
                case 5:
                    autoValue = "40";
                    levelStr = "5ha";
                    break;
                default:
                    autoValue = "5";
                    levelStr = "0ha";
                    break;
            }
        } else if (itemNumber == 5)
        {
            // Item 5, matching Start: SetItemText(2) gives "30" and "2回目".
            switch (level)
            {
                case 0:
                    autoValue = "10";
                    levelStr = "0回目";
                    break;
                case 1:
                    autoValue = "20";
                    levelStr = "1回目";
                    break;
                case 2:
                    autoValue = "30";
                    levelStr = "2回目";
                    break;
                case 3:
                    autoValue = "40";
                    levelStr = "3回目";
                    break;
                case 4:
                    autoValue = "100";
                    levelStr = "4回目";
                    break;
                case 5:
                    autoValue = "100";
                    levelStr = "5回目";
                    break;
                default:
                    autoValue = "10";
                    levelStr = "0回目";
                    break;
            }
        } else if (itemNumber == 6)
        {
            // Item 6, matching Start: SetItemText(5) gives "500" and "5光年", and the ongoing
            // sentence form follows.
            switch (level)
            {
                case 0:
                    autoValue = "100";
                    levelStr = "0光年";
                    break;
                case 1:
                    autoValue = "200";
                    levelStr = "1光年";
                    break;
                case 2:
                    autoValue = "300";
                    levelStr = "2光年";
                    break;
                case 3:
                    autoValue = "400";
                    levelStr = "3光年";
                    break;
                case 4:
                    autoValue = "500";
                    levelStr = "4光年";
                    break;
                case 5:
                    autoValue = "500";
                    levelStr = "5光年";
                    break;
                default:
                    autoValue = "100";
                    levelStr = "0光年";
                    break;
            }
        }
        // The sentence form switches on the passed level, not on the saved one, so it reflects the
        // purchase just made.
        if (level >= 5)
        {
            this.gameObject.GetComponent<Text>().text = "毎秒自動で" + autoValue + "個のおにぎりを握ってる！";
        } else {
            this.gameObject.GetComponent<Text>().text = "毎秒自動で" + autoValue + "個のおにぎりを握る！";
        }

        levelText.text = levelStr;
    }
}
