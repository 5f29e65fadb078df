/*
 * Steps through the lines in _text one tap at a time, showing each in _tutorialText and, 0.8
 * seconds later, the end arrow plus a tap-allowed flag that other code reads through
 * CheckTutorialFlg. Progress is stored in PlayerPrefs under TutorialNum, so a restart resumes at a
 * saved checkpoint, and a stored value of 31 or more removes the tutorial in Start. When the lines
 * run out, the index is saved, GameMainController._sceneFlgValue becomes ONIGIRI_INIT and the
 * object destroys itself. The pointer image is shown or hidden at fixed indices.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialScr : MonoBehaviour {

    //　説明文のテキストと矢
    public Text _tutorialText;
    public Image _textEnd;
    public Canvas canvas;

    //　説明文の配列
    public string[] _text;
    //　配列の番号
    private int _tutorialNum;
    //　処理できるか
    private bool _tapFlg;
    //　ポインター
    private Image pointer;
    //　おにぎりの初期値
    public const int ONIGIRI_INIT = 2;

    // 最初の動作
    void Start (){
        //　テキストが表示されたどうか
        _textEnd.enabled = false;

        //　テキストを保存した状態
        _tutorialNum = PlayerPrefs.GetInt("TutorialNum",0);

        // ポインターのオブジェクトを取得
        pointer = GameObject.Find("Canvas/Pointer").GetComponent<Image>();

        //　テキスト数分を表示したかどうか
        if(_tutorialNum >= 31) {
            //　破壊
            Destroy(pointer);
            // Destroy(pointer) above removes only the Image component, not the Pointer GameObject.
            Destroy(this.gameObject);
            return;
        }

        //　ポインターを表示しないように設定
        pointer.enabled = false;
	}

    // 最初だけのテキスト
    //　テキストが表示された後の処理を書く
    void FirstText() {
        //　処理できるかどうか
        _tapFlg = false;

        //　テキスト
        _tutorialText.text = _text[_tutorialNum].ToString();

        //　コメントが出る時間分遅らせる
        Invoke("EnabledTextEnd",0.8f);

        //　テキストの進行
        _tutorialNum++;

        //　配列がspotとなるおにぎりの位置を変更する場合実行
        if(_tutorialNum == 8 || _tutorialNum == 9 || _tutorialNum == 16) {
            //　変更する場合
            int tutotialNum = _tutorialNum - 1;
            // Saves the index of the line just shown, not the next one: after _text[7] the index
            // becomes 8 and 7 is stored, so a restart shows that line again.
            PlayerPrefs.SetInt("TutorialNum" , tutotialNum);
            PlayerPrefs.Save();
        } else if (_tutorialNum == 15) {
            //　ポインターを表示する
            pointer.enabled = true;
        }
    }

    // 説明文とポインターの変更
    //　テキストの配列番号が変更あるか判定する
    public void NextText() {
        //　テキストの配列番号が指定値になれば
        if(_tutorialNum >= _text.Length) {
            //　記憶する
            PlayerPrefs.SetInt("TutorialNum" , _tutorialNum);
            // Stops an index already at or past the end, such as one read from PlayerPrefs, before
            // _text is indexed out of range.
            PlayerPrefs.Save();

            // モードを「おにぎり登場」にする
            GameMainController._sceneFlgValue = ONIGIRI_INIT;

            //　チュートリアルのオブジェクトを破壊
            Destroy(this.gameObject);

            return;
        }

        //　処理さえるかどうか
        _tapFlg = false;

        //　矢がないようにする
        _textEnd.enabled = false;

        //　次のテキストを表示
        _tutorialText.text = _text[_tutorialNum].ToString();
        //　次のテキストを表示してから0.8秒遅れで_textEndの呼び出し
        Invoke("EnabledTextEnd",0.8f);

        //　次のテキストに進める
        _tutorialNum++;

        // 配列がspotとなるおにぎりの位置を変更する場合実行
        //　ポインターの位置修正と、記憶しているチュートリアルインデックスを　元に戻す
        if(_tutorialNum == 8 || _tutorialNum == 9 || _tutorialNum == 16) {
            //　変更する場合
            int tutotialNum = _tutorialNum - 1;
            // Same checkpoint save as in FirstText, but here the pointer is also hidden; index 15
            // turns it back on.
            PlayerPrefs.SetInt("TutorialNum" , tutotialNum);
            PlayerPrefs.Save();
            //　ポインターをいったん表示しないにする
            pointer.enabled = false;
        } else if (_tutorialNum == 15) {
            //　ポインターを表示する
            pointer.enabled = true;
        } else if(_tutorialNum >= _text.Length) {
            //　チュートリアル保存
            PlayerPrefs.SetInt("TutorialNum" , _tutorialNum);
            // Ends the tutorial as soon as the last line is shown; if _text.Length is 8, 9, 15 or
            // 16 an earlier branch matches instead, and the check at the top ends it on the next
            // call.
            PlayerPrefs.Save();

            // モードを「おにぎり登場」にする
            GameMainController._sceneFlgValue = ONIGIRI_INIT;
            //　チュートリアルのオブジェクトを破壊
            Destroy(this.gameObject);

        }
    }

    // 矢を表示し、タップできるようにする
    void EnabledTextEnd() {
        //　タップできるようにする
        _tapFlg = true;
        //　矢を表示
        _textEnd.enabled = true;
    }

    //　クリックして取っていいかどうか
    public bool CheckTutorialFlg() {
        // Stays false from each new line until EnabledTextEnd runs 0.8 seconds later, so taps
        // during that gap are refused.
        return _tapFlg;
    }

    //　チュートリアルのインデックスを取得
    public int CheckTutorialIndex() {
        // One past the line on screen, because each line is shown before the index is incremented.
        return _tutorialNum;
    }

    // 他の処理から呼び出してポインターを破壊
    public void DeletePointer() {
        //　ポインター破壊
        Destroy(pointer);
    }
}
