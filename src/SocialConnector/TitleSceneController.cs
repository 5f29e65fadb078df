/*
 * Runs the title screen: the first start tap plays the start text's click sound and, 0.8 seconds
 * later, loads GameMainScene, while the share button captures the screen and passes text, link and
 * image path to SocialConnector.Share. tapFlg is a one-shot guard shared by TapAction and
 * ChangeMainScene, so once either sets it, neither does anything more. Scene change and sharing
 * both happen after a delay, through Invoke and a coroutine.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

namespace SocialConnector {
    public class TitleSceneController : MonoBehaviour {

        //　タップが一回目かどうか
        private bool tapFlg;

        //　開始テキスト
        public GameObject startTxt;

        //　シェアするメッセージ
        private string tweetText;

        //　シェアに付けるURLとハッシュタグ
        private string URL;

        // キャプチャした画像のファイルパス
        private string imagePath {
            get {
                // Same file name that TitleShare passes to CaptureScreenshot, placed under
                // persistentDataPath; the two must change together.
                return Application.persistentDataPath + "/tenmusupic.png";
            }
        }

        //　Startメソッド
        private void Start() {
            //　初期化
            tapFlg = false;
        }
        //　Updateメソッド
        private void Update() {
        }

        //　画面をタップした時の処理
        private void TapAction() {
            //　画面を押した瞬間に判定
            if (Input.GetButtonDown("Fire1")) {
                //　1回目の判定を過ぎている場合はこれ以上処理をしない
                if (tapFlg == true) {
                    return;
                }

                //　画面をクリックした座標にあるコライダーを取得
                Vector2 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // OverlapPoint yields null when no 2D collider lies at the tapped world point, so
                // col is tested before its name is read.
                Collider2D col = Physics2D.OverlapPoint(point);

                if (col) {
                    //　開始文字をタップした場合
                    if (col.gameObject.name == "StartText") {
                        //　クリック済み
                        tapFlg = true;
                    }
                }
            }
        }

        //　メインシーンへ遷移する処理
        public void ChangeMainScene() {
            //　1回目の処理を超えている場合以下の処理を実行しない
            if (tapFlg == true) {
                return;
            }

            //　クリック済み
            tapFlg = true;

            // クリック音
            AudioSource audioSource = startTxt.GetComponent<AudioSource>();
            // The delayed AfterMusic call below lets this sound play before the scene is replaced;
            // Invoke finds it by name, so renaming AfterMusic breaks it silently.
            audioSource.PlayOneShot(audioSource.clip);

            //　0.8秒後にAfterMusicメソッドを呼び出す
            Invoke("AfterMusic", 0.8f);
        }

        //　メインシーンへ遷移する処理
        public void AfterMusic() {
            //　ゲームメインでシーンを呼び出し
            SceneManager.LoadScene("GameMainScene");
        }
        // シェア時にボタンが押されたときの処理
        public void Share() {
            // TitleShare has to run as a coroutine because it waits for the frame end and then one
            // second before sharing.
            StartCoroutine(TitleShare());
        }
        //　シェア処理を定義
        public IEnumerator TitleShare() {
            // キャプチャ（パスはAndroidの場合端末内ストレージ）
            Application.CaptureScreenshot("tenmusupic.png");
            // フレームの描画終了後に実行
            yield return new WaitForEndOfFrame();

            // Only iPhone and Android set tweetText and URL; on any other platform they are still
            // unset when Share is called.
            if (Application.platform == RuntimePlatform.IPhonePlayer) {
                tweetText = "アプリでもLINEスタンプでも！ゆるい小太りなまる。";
                URL = "https://stickers.example/S/sticker/1000000 #LINEスタンプ";
            } else if (Application.platform == RuntimePlatform.Android) {
                tweetText = "アプリでもLINEスタンプでも！ゆるい小太りなまる。";
                URL = "https://stickers.example/S/sticker/1000000 #LINEスタンプ";
            }

            // Gives the capture, taken at the end of the frame, time to be written to imagePath
            // before the path is shared.
            yield return new WaitForSeconds(1);

            //　シェアの処理を呼び出し
            SocialConnector.Share(tweetText, URL, imagePath);

        }
    }
}
