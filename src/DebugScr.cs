/*
 * Debug-panel actions that reset saved progress stored in PlayerPrefs and open or close a debug
 * panel under a canvas. DebugFieldOpen creates the panel from the DebugField prefab.
 * OnigiriCountReset and CloseDebugButton later find that panel by the name "DebugField" and
 * destroy it. TutorialReset and the ItemNEnd methods write their PlayerPrefs keys, save them, and
 * then reload GameMainScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DebugScr : MonoBehaviour
{

    //デバッグフィールドオブジェクト
    public GameObject DebugField;
    public Canvas canvas;

    public void DebugFieldOpen()
    {
        GameObject go;

        // Instantiate gives the copy a "(Clone)" suffix, so restoring the prefab's name lets the
        // later GameObject.Find calls locate it, provided the prefab is named DebugField.
        go = Instantiate(DebugField);
        // Passing false keeps the prefab's local layout relative to the canvas instead of
        // preserving its world position.
        go.transform.SetParent(canvas.transform, false);
        go.name = DebugField.name;
    }

    public void OnigiriCountReset()
    {
        //おにぎりカウンターのプレイヤープレフをリセット
        TapAreaScr.ResetCounterFunc();
        //削除
        GameObject obj = GameObject.Find("DebugField");
        if (obj != null)
        {
            Destroy(obj);
        }
        else
        {
            Debug.Log("見つかりません");
        }
    }

    public void ItemAllFinish()
    {
        GameObject obj = GameObject.Find("GameMainController");
        obj.GetComponent<GameMainController>().DebugResetTime();
    }

    /*
     * 強制チュートリアルリセット
     */
    public void TutorialReset()
    {
        PlayerPrefs.SetInt("TutorialNum", 0);
        PlayerPrefs.Save();
        // Reloading the scene recreates its objects, so in-memory state from before the reset is
        // dropped.
        SceneManager.LoadScene("GameMainScene");
    }

    /// <summary>
    /// アイテム効果を消す
    /// </summary>
    public void Item1End()
    {
        // Item2End and Item3End repeat these steps with the suffixes 2 and 3.
        string key = "SaveEffectTime1";
        string key2 = "OnigiriAddCounter1";
        string key3 = "Item1Level";
        PlayerPrefs.SetInt(key, 0);//エフェクトをカウントして消す
        PlayerPrefs.SetFloat(key2, 0);//アイテム効果切る
        PlayerPrefs.SetInt(key3 ,0);//レベル0
        PlayerPrefs.Save();                    //プレイヤープレファレンス書き出し
        SceneManager.LoadScene("GameMainScene");
    }

    /// <summary>
    /// アイテム効果を消す
    /// </summary>
    public void Item2End()
    {
        string key = "SaveEffectTime2";
        string key2 = "OnigiriAddCounter2";
        string key3 = "Item2Level";
        PlayerPrefs.SetInt(key, 0);//エフェクトをカウントして消す
        PlayerPrefs.SetFloat(key2, 0);//アイテム効果切る
        PlayerPrefs.SetInt(key3, 0);//レベル0
        PlayerPrefs.Save();                    //プレイヤープレファレンス書き出し
        SceneManager.LoadScene("GameMainScene");
    }

    /// <summary>
    /// アイテム効果を消す
    /// </summary>
    public void Item3End()
    {
        string key = "SaveEffectTime3";
        string key2 = "OnigiriAddCounter3";
        string key3 = "Item3Level";
        PlayerPrefs.SetInt(key, 0);//エフェクトをカウントして消す
        PlayerPrefs.SetFloat(key2, 0);//アイテム効果切る
        PlayerPrefs.SetInt(key3, 0);//レベル0
        PlayerPrefs.Save();                    //プレイヤープレファレンス書き出し
        SceneManager.LoadScene("GameMainScene");
    }

    public void CloseDebugButton()
    {
        // GameObject.Find only returns active objects, so if the panel is closed or inactive this
        // does nothing.
        GameObject obj = GameObject.Find("DebugField");
        if (obj != null)
        {
            Destroy(obj);
        }
    }
}
