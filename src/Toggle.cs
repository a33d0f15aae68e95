using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Toggle : MonoBehaviour {



  IEnumerator SwitchToVR() {
    // Device names are lowercase, as returned by UnityEngine.VR.VRSettings.supportedDevices
    string desiredDevice = "cardboard"; 

    // Some VR Devices do not support reloading when already active, see Unity Docs on VRSettings.LoadDevice()
    if (string.Compare(UnityEngine.XR.XRSettings.loadedDeviceName, desiredDevice, true) != 0) {
      UnityEngine.XR.XRSettings.LoadDeviceByName(desiredDevice);
      // The device load takes effect on the next frame, so this waits before enabling XR.
      yield return null;
    }


    // LoadDevice alone doesn't enable VR with daydream, so we use .enabled = true instead
    UnityEngine.XR.XRSettings.enabled = true;

    // Reset head tracking once
    transform.rotation = Quaternion.identity;
	// Clearing both world and local rotation drops any tracked rotation left on this object.
	transform.localRotation = Quaternion.identity;
  }

  // Switch back to no-VR and 2D rendering
  IEnumerator SwitchTo2D() {
    UnityEngine.XR.XRSettings.LoadDeviceByName(string.Empty);

    // Wait for the device state to change
    yield return null;

    // Reset head tracking
    
      transform.rotation = Quaternion.identity;
	transform.localRotation = Quaternion.identity;
  }

  void ResetCameras() {
    for (int i=0; i < Camera.allCameras.Length; ++i) {
      Camera cam = Camera.allCameras[i];
      if (cam.enabled && cam.stereoTargetEye != StereoTargetEyeMask.None) {
      }
    }
  }



		// Use this for initialization
		void Start () {

		}

		// Update is called once per frame
		void Update () {

		}
		/// <summary>
		/// This only starts the switch while XR is off, so a press already in headset mode does
		/// nothing.
		/// </summary>
		public void StartVR() {
			if (!UnityEngine.XR.XRSettings.enabled){
				StartCoroutine (SwitchToVR ());
			}

		}

		/// <summary>
		/// This only switches to flat rendering while XR is on.
		/// </summary>
		public void StartN() {
			if (UnityEngine.XR.XRSettings.enabled){
				StartCoroutine (SwitchTo2D ());
			}

		}
	}
