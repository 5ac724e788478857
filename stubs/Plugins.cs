// Plain stand-ins for the plug-ins the scripts use (character controller, camera, trigger action,
// joystick, car controller, tween, spline mover, auto-rotator), with the called members only.
// None moves anything but iTween, which moves an object to a point over the time given.
using UnityEngine;

namespace Invector.CharacterController
{
    public class vThirdPersonController : MonoBehaviour { }

    public class v3rdPersonCamera : MonoBehaviour
    {
        public Transform target;
    }
}

public class vTriggerAction : MonoBehaviour
{
    public bool autoAction;
}

public class InvectorJoystick : MonoBehaviour
{
    public bool stopMovement;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl;
}

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float duration, elapsed;
    bool moving;

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        var tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = position;
        tween.duration = time;
        tween.elapsed = 0;
        tween.moving = true;
    }

    void Update()
    {
        if (!moving) return;
        elapsed += Time.deltaTime;
        transform.position = Vector3.Lerp(from, to, elapsed / duration);
        moving = elapsed < duration;
    }
}

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public bool paused;

        /// <summary>The callers pass 0, which pauses until Resume.</summary>
        public void Pause(float seconds) { paused = true; }
        public void Resume() { paused = false; }
    }
}

namespace UnityStandardAssets.Utility
{
    public class AutoMoveAndRotate : MonoBehaviour { }
}
