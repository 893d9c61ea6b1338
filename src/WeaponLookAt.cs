/*
 * Turns this object every frame to face the object tagged AIM, which is looked up once at Start.
 */
using System;
using UnityEngine;
[Serializable]
public class WeaponLookAt : MonoBehaviour
 {
    public Transform target;
    public WeaponLookAt() {}
    public void Start()
    {
        target = GameObject.FindGameObjectWithTag("AIM").transform;
    }
    public void Update()
    {
        transform.LookAt(target);
    }
}
