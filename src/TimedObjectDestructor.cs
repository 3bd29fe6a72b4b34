/*
 * Destroys its own game object timeOut seconds after it wakes, optionally detaching children
 * first.
 */
using System;
using UnityEngine;

[Serializable]
public class TimedObjectDestructor : MonoBehaviour
{
    public bool detachChildren;
    public float timeOut = 1f;

    public virtual void Awake()
    {
        this.Invoke("DestroyNow", this.timeOut);
    }

    public virtual void DestroyNow()
    {
        if (this.detachChildren)
        {
            // Detached children stay in the scene after this object is destroyed.
            this.transform.DetachChildren();
        }
        UnityEngine.Object.DestroyObject(this.gameObject);
    }
}
