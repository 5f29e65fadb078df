/*
 * Small hooks for a belt onigiri object: remove itself, spawn a fresh "belt_rice" prefab, or play
 * its sound.
 */
using UnityEngine;

public class RiceDeleteScr : MonoBehaviour {

    //おにぎりの出現位置で呼ばれるメソッド
    public void DeleteRice()
    {
        Destroy(this.gameObject);
    }

    //おにぎりが0になった時に呼ばれるメソッド
    public void CreateRice()
    {
        // The clone keeps the prefab's own position and name.
        GameObject go = (GameObject)Resources.Load("belt_rice");
        GameObject child = GameObject.Instantiate(go, go.transform.position, Quaternion.identity) as GameObject;
        child.name = go.name;
    }

    //おにぎりが0になった時に音を鳴らすメソッド
    public void CreateSound()
    {
        AudioSource bonusSound = this.gameObject.transform.GetComponent<AudioSource>();
        if(bonusSound != null)
        {
            bonusSound.PlayOneShot(bonusSound.clip);
        }
    }
}
