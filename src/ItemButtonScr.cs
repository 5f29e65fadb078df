/*
 * Runs the shop button for one item, whose price at each level comes from itemValue. Start loads
 * the saved level from PlayerPrefs under keyName. Update then enables the button only while the
 * level is below the number of prices and the shared onigiri count covers the next price, and it
 * takes on any level written into GameMainController._itemLevels. StartItemEffect makes a
 * purchase: it deducts the price, raises and saves the level and a base time, and refreshes the
 * price text. It also applies a first-purchase scene change for items 2–7 and passes the new level
 * to the linked ItemInfoTextScr, while item 1 also drives the tutorial panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemButtonScr : MonoBehaviour {
    /// <summary>
    /// 1-based: it indexes the shared arrays as itemNumber - 1, is passed unchanged to
    /// SetItemLevel, and selects the switch case in StartItemEffect.
    /// </summary>
    public int itemNumber; // 何個目のアイテムか
    /// <summary>
    /// The array length is the maximum level, e.g. 5 prices make levels 0–4 purchasable and level 5
    /// the maximum.
    /// </summary>
    public int[] itemValue; // 配列にレベルごとのお値段を記述。
    public string keyName;
    public Text itemValueText;
    public Text debugText;
    public Text itemInfoText;
    long onigiriValue;
    int itemLevel;
    int maxLevel;
    int tutorialNum;
    GameObject pOb;
    GameObject childObject;

    void Start() {
        onigiriValue = GameMainController.GetOnigiri ();
        //購入数が0かどうか。0ならInteger型のnullだから0に設定。
        this.itemLevel = PlayerPrefs.GetInt (keyName, 0);
        int set = itemLevel;
        //インスペクター画面で指定したお値段と配列の長さが同じだから代用。
        maxLevel = itemValue.Length; 
		
		// Three outcomes: at max level the button is disabled and the price cleared; if the count
		// is short it is disabled but shows the price; otherwise it is enabled with the price
		// shown.
		if (itemLevel >= maxLevel) {
			//もし購入済みの商品のレベルが最大なら、ボタンを押せなくする。
			GetComponent<Button> ().interactable = false;
			//配列の最後に来てしまった場合は、一つ減らして参照する。
			set = itemLevel - 1;
			itemValueText.text = string.Empty;
		} else if (onigiriValue < this.itemValue[this.itemLevel] && itemLevel < maxLevel) {
			//もしおにぎりの数が、購入したい商品の値段以下なら、ボタンを押せなくする。
			GetComponent<Button> ().interactable = false;
			this.itemValueText.text = itemValue[this.itemLevel].ToString ();
		} else {
			//上記の条件以外であれば、ボタンを押せるようにし、テキストを表示する。
			GetComponent<Button> ().interactable = true;
			this.itemValueText.text = itemValue [itemLevel].ToString ();
		}

        if(itemNumber == 1)
        {
            // Read once here, so the tutorial check in StartItemEffect uses this snapshot, not the
            // live saved value.
            tutorialNum = PlayerPrefs.GetInt("TutorialNum", 0);
            pOb = GameObject.Find("Canvas");
            // childObject is only looked up for item 1; StartItemEffect null-checks it before use.
            childObject = pOb.transform.Find("TutorialFrame").gameObject;
        }
    }


    /// <summary>
    /// Re-evaluated every frame because the onigiri count keeps changing after Start.
    /// </summary>
    void Update() {
        if (itemLevel >= maxLevel) {
			//もし購入済みの商品のレベルが最大なら、ボタンを押せなくする。
			GetComponent<Button> ().interactable = false;
		} else if (GameMainController.GetOnigiri () >= this.itemValue [itemLevel]) {
			//秒速が上がって、購入可能な範囲に入ったらボタンを押せるようにする。
			GetComponent<Button> ().interactable = true;
		} else {
			GetComponent<Button> ().interactable = false;
		}

        // Keeps this button in step when the shared level array changes, then redraws the price
        // for the adopted level.
        if (this.itemLevel != GameMainController._itemLevels [itemNumber - 1]) {
            this.itemLevel = GameMainController._itemLevels [itemNumber - 1];
            this.SetOnigiriText ();
        }     
    }

    public void StartItemEffect() {
        // For item 1, a purchase while the tutorial index is below 15 returns before any sound,
        // cost or level change.
        if (itemNumber == 1 && childObject != null)
        {
            int tutoIndex = childObject.transform.GetComponent<TutorialScr>().CheckTutorialIndex();

            if (tutoIndex < 15)
            {
                return;
            }
        }

        //購入音のセット
        AudioSource audio = this.gameObject.GetComponent<AudioSource> ();
		audio.PlayOneShot (audio.clip);
		// Whole seconds derived from DateTime ticks: Ticks is in 100 ns units, so dividing by
		// TicksPerSecond (10,000,000) truncates to seconds.
		GameMainController._baseTimes [itemNumber - 1] = (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond);

		// The price is taken at the old level before incrementing, e.g. buying at level 2 costs
		// itemValue[2].
		GameMainController._onigiriCount -= this.itemValue[itemLevel];
        itemLevel++;
		// もし、レベルが最大を超えたら戻す。
		if (itemLevel >= maxLevel) {
			itemLevel = maxLevel;
		}

        // The shared array is updated first, then the level and the key "BaseTime" + itemNumber
        // (e.g. "BaseTime3") are stored, and Save flushes both.
        GameMainController.SetItemLevel(itemNumber, itemLevel);
        PlayerPrefs.SetInt(keyName, itemLevel);
        string baseTimeKey = "BaseTime" + itemNumber.ToString();
        PlayerPrefs.SetInt(baseTimeKey, GameMainController._baseTimes[itemNumber - 1]);

        PlayerPrefs.Save();

		if (itemLevel >= maxLevel) {
			itemValueText.text = string.Empty;
		} else {
			itemValueText.text = this.itemValue [itemLevel].ToString ();
		}

        // Items 2–7 act only when the new level is 1, i.e. on the first purchase, either spawning
        // a Resources prefab under its own name or swapping which of two sprites is visible.
        switch (itemNumber) {
		case 1:
            // Item 1 advances the tutorial text only if the snapshot taken in Start was below 15.
            if (childObject != null && tutorialNum < 15) {
                childObject.transform.GetComponent<TutorialScr> ().DeletePointer ();
                childObject.transform.GetComponent<TutorialScr> ().NextText ();
			}
			break;
		case 2:
			if (itemLevel == 1) {
				GameObject char1 = (GameObject)Resources.Load ("2char1");
				GameObject child = GameObject.Instantiate (char1, char1.transform.position, Quaternion.identity) as GameObject;
				child.name = char1.name;
			}
			break;
		case 3:
			if (itemLevel == 1) {
				GameObject riceCooker = (GameObject)Resources.Load ("RiceCooker");
				GameObject child = GameObject.Instantiate (riceCooker, riceCooker.transform.position, Quaternion.identity) as GameObject;
				child.name = riceCooker.name;
			}
			break;
		case 4:
			if (itemLevel == 1) {
				GameObject riceMachine = (GameObject)Resources.Load ("RiceMachine");
				GameObject child = GameObject.Instantiate (riceMachine, riceMachine.transform.position, Quaternion.identity) as GameObject;
				child.name = riceMachine.name;
			}
			break;
		case 5:
			if (itemLevel == 1) {
				GameObject window = GameObject.Find ("Windows");
				GameObject object1 = window.transform.Find ("Curtain_open").gameObject;
				object1.transform.GetComponent<SpriteRenderer> ().enabled = true;
				GameObject object2 = window.transform.Find ("Curtain_close").gameObject;
				object2.transform.GetComponent<SpriteRenderer> ().enabled = false;
			}
			break;
		case 6:
			if (itemLevel == 1) {
				GameObject exBoat = (GameObject)Resources.Load ("Experiment");
				GameObject child = GameObject.Instantiate (exBoat, exBoat.transform.position, Quaternion.identity) as GameObject;
				child.name = exBoat.name;
			}
			break;
		case 7:
			if (itemLevel == 1) {
				GameObject tv = GameObject.Find ("TV");
				GameObject object1 = tv.transform.Find ("TV_on").gameObject;
				object1.transform.GetComponent<SpriteRenderer> ().enabled = true;
				GameObject object2 = tv.transform.Find ("TV_off").gameObject;
				object2.transform.GetComponent<SpriteRenderer> ().enabled = false;
			}
			break;
		}
        itemInfoText.GetComponent<ItemInfoTextScr>().SetItemText(itemLevel);
    }

    /// <summary>
    /// Shows the price of the current level; callers must ensure itemLevel is a valid index into
    /// itemValue.
    /// </summary>
    void SetOnigiriText() {
        itemValueText.text = this.itemValue [itemLevel].ToString();
    }
}
