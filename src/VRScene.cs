/*
 * Keeps Cardboard XR rendering switched on every frame. LoadMain returns to "scene101", and
 * Recentre resets the Gvr view direction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using Random = UnityEngine.Random;
using UnityEngine.UI;

public class VRScene : MonoBehaviour
{
    // Use this for initialization

    private static int count = 0;
    int flag;

    void Start()
    {
        flag = 1;
        // The coroutine runs up to its yield inside this call, so the device load is requested
        // before enabled is set on the next line.
        StartCoroutine(SwitchToVR());
        UnityEngine.XR.XRSettings.enabled = true;


    }

    IEnumerator SwitchToVR()
    {
        UnityEngine.XR.XRSettings.LoadDeviceByName("cardboard");
        yield return null;
    }

    // Update is called once per frame
    void Update()
    {
        // Forcing XR on every frame means the rotation copy below does not run while the setting
        // holds.
        UnityEngine.XR.XRSettings.enabled = true;
        if (!UnityEngine.XR.XRSettings.enabled)
            transform.localRotation = UnityEngine.XR.InputTracking.GetLocalRotation(UnityEngine.XR.XRNode.Head);
    }
    public void LoadMain()
    {
        SceneManager.LoadScene("scene101");
    }
    public void Recentre()
    {
        GvrCardboardHelpers.Recenter();
    }


}
