/*
 * An animation event handler that copies the parent Enemy's default clip name into its
 * animationName; animIndex is ignored.
 */
using UnityEngine;

public class DeerAnimationScript : MonoBehaviour {

    Enemy deer;
    void Start()
    {
        deer = transform.parent.GetComponent<Enemy>();
    }

    public void DeerAnimationEvent(int animIndex)
    {
        deer.animationName = deer.GetAnimation();
    }
}
