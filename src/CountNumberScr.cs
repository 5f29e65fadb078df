/*
 * Destroys its own game object when an animation event calls DeleteFunc.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountNumberScr : MonoBehaviour
{
    /*
     * アニメーションから呼ばれるだけ
     */
    public void DeleteFunc()
    {
        Destroy(this.gameObject);
    }
}
