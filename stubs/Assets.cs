// Stand-ins for the outside assets that the scripts use, called members only: Unity Ads
// (UnityEngine.Advertisements), the Facebook SDK (Facebook.Unity), NGUI widgets (UISprite, UILabel),
// Control Freak input (CFInput), the vehicle kit (AIVehicle, CarComponents, BikeComponents,
// VehicleControl, BikeControl) and Standard Assets (ThirdPersonCharacter).
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    // An ad service: no ad is ready before Initialize; Show hands the callback the result that the
    // host sets, Finished unless set.
    public static class Advertisement
    {
        public static bool isInitialized { get; set; }
        public static ShowResult result = ShowResult.Finished;
        public static void Initialize(string gameId, bool testMode) => isInitialized = true;
        public static bool IsReady() => isInitialized;
        public static void Show(string placementId, ShowOptions showOptions) => showOptions.resultCallback?.Invoke(result);
    }
}

namespace Facebook.Unity
{
    // Only the namespace is used by the scripts.
    internal class FB { }
}

public class UISprite : MonoBehaviour
{
    public float fillAmount = 1f;
}

public class UILabel : MonoBehaviour
{
    public string text;
}

public static class CFInput
{
    public static bool GetKey(KeyCode key) => Input.GetKey(key);
}

// Drives its object forward at forwardSpeed while enabled.
public class AIVehicle : MonoBehaviour
{
    public float forwardSpeed;
    public bool pull;

    void Update() => transform.position += transform.forward * forwardSpeed * Time.deltaTime;
}

public class CarComponents : MonoBehaviour
{
    public Transform driver;
    public bool driving;
}

public class BikeComponents : MonoBehaviour
{
    public Transform driver;
    public bool driving;
}

public class VehicleControl : MonoBehaviour { }

public class BikeControl : MonoBehaviour { }

public class ThirdPersonCharacter : MonoBehaviour { }
