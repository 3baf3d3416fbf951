/*
 * Loops the attached camera forever through three fixed poses with iTween, each method scheduling
 * the next by name.
 */
using System;
using UnityEngine;

[Serializable]
public class cam_move : MonoBehaviour
{
    public virtual void Start()
    {
        one();
    }

    public virtual void Update()
    {
    }

    public virtual void last()
    {
        iTween.MoveTo(gameObject, new Vector3(-440f, 100f, -2350f), 7f);
        iTween.RotateTo(gameObject, new Vector3(5f, 0f, 0f), 7f);
        Invoke("one", 6f);
    }

    public virtual void one()
    {
        iTween.MoveTo(gameObject, new Vector3(-220f, 100f, -500f), 7f);
        iTween.RotateTo(gameObject, new Vector3(10f, 0f, 0f), 7f);
        // The 5 or 6 s delays are shorter than the 7 s tweens, so each next move is called before
        // the current one finishes; Invoke finds methods by name, so renaming breaks the cycle.
        Invoke("two", 6f);
    }

    public virtual void two()
    {
        iTween.MoveTo(gameObject, new Vector3(-660f, 100f, -500f), 7f);
        iTween.RotateTo(gameObject, new Vector3(0f, 0f, 0f), 7f);
        Invoke("last", 5f);
    }
}
