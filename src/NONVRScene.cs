/*
 * Keeps XR rendering switched off but still turns this object with the tracked head rotation each
 * frame, giving a single-view look-around mode. LoadMain loads "scene101".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using Random = UnityEngine.Random;
using UnityEngine.UI;

public class NONVRScene : MonoBehaviour
{

    // Use this for initialization
    private static int count = 0;
    int flag;
    void Start()
    {
        flag = 1;
        StartCoroutine(SwitchToVR());
        UnityEngine.XR.XRSettings.enabled = false;

    }

    IEnumerator SwitchToVR()
    {
        UnityEngine.XR.XRSettings.LoadDeviceByName("cardboard");
        yield return null;
    }

    // Update is called once per frame
    void Update()
    {
        // Because XR is forced off here, the check below always passes and the head rotation is
        // copied every frame.
        UnityEngine.XR.XRSettings.enabled = false;
        if (!UnityEngine.XR.XRSettings.enabled)
            transform.localRotation = UnityEngine.XR.InputTracking.GetLocalRotation(UnityEngine.XR.XRNode.Head);
    }

    public void LoadMain()
    {
        SceneManager.LoadScene("scene101");
    }
}
