/*
 * Moves this object to a fixed world position once, when Start runs.
 */
using System;
using UnityEngine;
[Serializable]
public class camposition : MonoBehaviour
 {
    public camposition() {}
    public void Start()
    {
        transform.position = new Vector3(- 0.55f, 0.1f, 0);
    }
}
