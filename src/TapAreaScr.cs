/*
 * Handles taps on the object named "TapArea" and adds onigiri to GameMainController's shared
 * count. Update follows the controller's scene flag: in the tutorial, taps only drive the tutorial
 * steps, and in the main game each tap adds the current per-tap value. The per-tap value grows
 * every 16 taps, and a lottery runs every 40 taps. A static reset request zeroes the count on the
 * next Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class TapAreaScr : MonoBehaviour {
	public GameObject countNumber;
	public Canvas canvas;
    public GameObject gameMainController;
    /// <summary>
    /// Static per-tap gain, shared by every instance and kept across scene loads.
    /// </summary>
    public static int onigiriValue = 1;
    GameObject _tutorialFrame;
    long onigiriCount;
    public const int ONIGIRI_TUTORIAL = 1;
    public const int ONIGIRI_INIT = 2;
    public const int ONIGIRI_MAIN = 3;

    public static bool _resetFlg;
    /// <summary>
    /// Static tap counter toward the next increase of onigiriValue.
    /// </summary>
    public static int _tapCnt;

    int sceneFlg;
    int picTapCnt;
	int[] picValue;
	int[] lankValue = new int[]{25, 50, 75, 125, 225};
	AudioSource audio;

	void Start () {
		sceneFlg = GameMainController.GetSceneFlg ();
		int val = 0;
		for (int i = 0; i < lankValue.Length; i++) {
			val = val + lankValue [i];
		}
		audio = this.gameObject.transform.GetComponent<AudioSource>();
    }

    void Update()
    {
        // State 0 waits for the controller to report the tutorial or the main game; the tutorial
        // state runs until the controller reports INIT or MAIN; INIT moves to MAIN and still
        // handles this frame's tap.
        switch (sceneFlg)
        {
            case 0:
                if (GameMainController.GetSceneFlg() == ONIGIRI_INIT)
                {
                    sceneFlg = ONIGIRI_INIT;
                    Debug.Log("本番です");
                }
                else if (GameMainController.GetSceneFlg() == ONIGIRI_TUTORIAL)
                {
                    sceneFlg = ONIGIRI_TUTORIAL;
                    _tutorialFrame = canvas.transform.Find("TutorialFrame").gameObject;
                    Debug.Log("チュートリアルです");
                }
                break;
            case ONIGIRI_TUTORIAL:
                if (GameMainController.GetSceneFlg() == ONIGIRI_INIT || GameMainController.GetSceneFlg() == ONIGIRI_MAIN)
                {
                    sceneFlg = ONIGIRI_INIT;
                    Debug.Log("チュートリアル終了");
                }
                else
                {
                    TutorialTapAction();
                }
                break;
            case ONIGIRI_INIT:
                sceneFlg = ONIGIRI_MAIN;
                CheckTapAction();
                break;
            case ONIGIRI_MAIN:
                CheckTapAction();
                break;
            default:
                break;
        }

        // Resets are applied here, so ResetCounterFunc can be called statically and take effect on
        // the next frame.
        if (_resetFlg)
        {
            GameMainController._onigiriCount = 0;
            _resetFlg = false;
        }
    }

    private void TutorialTapAction()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            Vector2 tapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Only a collider under the tap point on an object named "TapArea" counts.
            Collider2D collition = Physics2D.OverlapPoint(tapPoint);
            if (collition && collition.gameObject.name == "TapArea")
            {
                bool flg = _tutorialFrame.transform.GetComponent<TutorialScr>().CheckTutorialFlg();
                int index = _tutorialFrame.transform.GetComponent<TutorialScr>().CheckTutorialIndex();

                // When TutorialScr allows it: step 7 counts one tap and advances; step 8 counts
                // taps until the total reaches 10; step 15 ignores taps; any other step just
                // advances the text.
                if (flg)
                {
                    if (index == 7)
                    {

                        audio.PlayOneShot(audio.clip);
                        GameObject _cnt = Instantiate(countNumber);
                        _cnt.transform.SetParent(canvas.transform, false);
                        GameMainController._onigiriCount = GameMainController._onigiriCount + onigiriValue;

                        // The count is capped at 999,999,999,999.
                        if (GameMainController._onigiriCount > 999999999999)
                        {
                            GameMainController._onigiriCount = 999999999999;
                        }

                        _tutorialFrame.transform.GetComponent<TutorialScr>().NextText();
                    }
                    else if (index == 8)
                    {

                        audio.PlayOneShot(audio.clip);
                        GameObject _cnt = Instantiate(countNumber);
                        _cnt.transform.SetParent(canvas.transform, false);
                        GameMainController._onigiriCount = GameMainController._onigiriCount + onigiriValue;

                        if (GameMainController._onigiriCount > 999999999999)
                        {
                            GameMainController._onigiriCount = 999999999999;
                        }

                        if (GameMainController._onigiriCount >= 10)
                        {
                            _tutorialFrame.transform.GetComponent<TutorialScr>().NextText();
                        }
                    }
                    else if (index == 15)
                    {

                    }
                    else
                    {
                        _tutorialFrame.transform.GetComponent<TutorialScr>().NextText();
                    }
                }
            }
        }
    }

    private void CheckTapAction()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            Vector2 tapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Collider2D collition = Physics2D.OverlapPoint(tapPoint);
            if (collition && collition.gameObject.name == "TapArea")
            {
                //タップ時の音
                audio.PlayOneShot(audio.clip);

				//タップした回数を確認して、16回目、32回目、48回目、64回目になったらおにぎり個数を増やす。
                _tapCnt++;
                // The 16th tap resets the counter and raises the gain before it is added, so that
                // tap already earns the new value, e.g. 2 instead of 1.
                if (_tapCnt > 15)
                {
                    _tapCnt = 0;
                    onigiriValue++;
                }

                picTapCnt++;
                // The lottery runs on every 40th tap (40, 80, …), counted per instance.
                if(picTapCnt % 40 == 0)
                {
                    gameMainController.GetComponent<GameMainController>().FirstOnigiriLottery(false);
                }

                string value = "+" + onigiriValue.ToString();
                GameObject go = Instantiate(countNumber);
                go.GetComponent<Text>().text = value;
                go.transform.SetParent(canvas.transform, false);
                GameMainController._onigiriCount = GameMainController._onigiriCount + onigiriValue;
                if (GameMainController._onigiriCount > 999999999999)
                {
                    GameMainController._onigiriCount = 999999999999;
                }
            }
        }
    }

    public static void ResetCounterFunc()
    {
        _resetFlg = true;
    }

    public void OnigiriLottery()
    {

    }
}
