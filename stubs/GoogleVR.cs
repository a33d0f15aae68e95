// A plain stand-in for the Google VR SDK's helpers, not a rebuild of it: the head rotation comes
// from the stand-in's InputTracking, which the start feeds with what the phone reports.
using UnityEngine;
using UnityEngine.XR;

public static class GvrVRHelpers
{
    public static Quaternion GetHeadRotation() => InputTracking.GetLocalRotation(XRNode.Head);
}

public static class GvrCardboardHelpers
{
    /// <summary>Makes the current head orientation the new forward.</summary>
    public static void Recenter() => InputTracking.forward = InputTracking.phoneRotation;
}
