/*
 * Turns the state of mouse button 0 into touch callbacks for subclasses, which implement start,
 * moved and end and may override the long-press hook. Once per frame LateUpdate samples the
 * pointer, works out how long the press has lasted and how far the pointer moved since the last
 * held frame, then takes the start, held or released branch. Positions, start time and flags
 * persist across frames and are cleared by ResetAllVarOnTouchEnd after release. The raycast
 * helpers map a screen point to scene objects through the assigned camera.
 */
using UnityEngine;

public abstract class TouchHandler : MonoBehaviour
{
    public enum ScreenTouchType
    {
        TouchNormal,
        TouchLong
    }
    
    /* private */
    private Vector3 initialMousePos = Vector3.zero;
    private Vector3 currMousePos = Vector3.zero;
    private Vector3 prevMousePos = Vector3.zero;
    private Vector3 deltaMove = Vector3.zero;
    
    /* protected */
    [SerializeField]
    protected Camera cam;
    //Private
    bool touchStarted;
    bool touchIsMoving;
    bool touchEnded;
    private float touchStartTime;
    private float duration;
    public bool isTouchMovedConstantlyCalled = false;
    private ScreenTouchType touchType;

    [SerializeField]
    protected float touchLongTriggTime;  // if touch duration more then this then this is touch long
    private bool touchLongIsDone;   // this will become true to avoid retrigger touch long event.
    [SerializeField]
    protected float touchLongSensitivity=20f; //When touch long no move | How much Jitter come in finger touch ,so its use to cancle that
    //------------------
    
    protected abstract void OnTouchStart(Vector3 tapPositon, ScreenTouchType touchType);
    protected abstract void OnTouchMoved(Vector3 tapPosition, Vector3 deltaMove, float duration, ScreenTouchType touchType);
    protected abstract void OnTouchEnd(Vector3 tapPosition, float duration, ScreenTouchType touchType);
    protected virtual void OnTouchLong() { }

    //Return world position of touch
    public Vector3 ConvertScreenToWorld(Vector3 tapPosition)
    {
        // The z component of tapPosition sets how far in front of the camera the returned world
        // point lies.
        return cam.ScreenToWorldPoint(tapPosition);
    }

    //Returns game object which touched
    public GameObject GetTouchedGameObj(Vector3 tapPosition)
    {
        if (cam != null)
        {
            RaycastHit rch;
            // The ray reaches twice the camera's far clip distance, and only the first object it
            // hits is returned.
            if (Physics.Raycast(cam.ScreenPointToRay(tapPosition), out rch, cam.far * 2))
                return rch.transform.gameObject;
            else
                return null;
        }
        else
            return null;
    }

    //Returns game objects which were touched and behind each other
    public GameObject[] GetTouchedGameObjs(Vector3 tapPosition)
    {
        if (cam != null)
        {
            // RaycastAll returns hits in no guaranteed order, so the array is not sorted from
            // front to back.
            RaycastHit[] rch = Physics.RaycastAll(cam.ScreenPointToRay(tapPosition), cam.far * 2);
            if (rch.Length > 0)
            {
                GameObject[] retVal = new GameObject[rch.Length];
                for (int i = 0; i < rch.Length; i++)
                    retVal[i] = rch[i].transform.gameObject;
                return retVal;
            }
            else
                return null;
        }
        else
            return null;
    }

    /// <summary>
    /// Duration and deltaMove are computed before the branch, from the stored start time and from
    /// the position of the previous held frame.
    /// </summary>
    void LateUpdate()
    {
        currMousePos = Input.mousePosition;
        duration = Time.time - touchStartTime;
        deltaMove = currMousePos - prevMousePos;
        // This branch runs on the first frame the button is down and sets the start position and
        // time that later frames measure from.
        if (Input.GetMouseButton(0) && touchStarted==false)
        {
            currMousePos = Input.mousePosition;
            touchStarted = true;
            prevMousePos = currMousePos;
            initialMousePos = currMousePos;
            touchStartTime = Time.time;
            OnTouchStart(currMousePos,touchType);
        }
        else if (Input.GetMouseButton(0) && touchStarted == true)
        { // touch has moved 
            // The long-press check runs before prevMousePos is overwritten, so it sees this
            // frame's position and duration.
            touchIsMoving = true;
            SetTouchTypeAndTriggerEvent();
            prevMousePos = currMousePos;
            if (isTouchMovedConstantlyCalled)  // wether call touch move for each frame
            {
                OnTouchMoved(currMousePos, deltaMove, duration,touchType);
            }
            else if (isTouchMovedConstantlyCalled == false)
            {
                // call only when touch move values changes not for each frame
                if (deltaMove != Vector3.zero)
                {
                    OnTouchMoved(currMousePos, deltaMove, duration,touchType);
                }
            }
        }
        else if (Input.GetMouseButton(0) == false)
        {
            // Touch has end
            if(touchStarted==true || touchIsMoving==true)
            {
                OnTouchEnd(currMousePos, duration,touchType);
                ResetAllVarOnTouchEnd();
            }
        }
    }
	
    void SetTouchTypeAndTriggerEvent()
    {
        // The distance is taken from the press point each frame, not summed along the path, so
        // moving away and back within range can still count as a long press.
        float d2IntialFinger=Vector3.Distance(initialMousePos,currMousePos);
        if (touchLongIsDone == false && d2IntialFinger <= touchLongSensitivity && duration >= touchLongTriggTime)
        {
            touchType=ScreenTouchType.TouchLong;
            OnTouchLong();
            // The flag blocks repeat long-press events, and touchType stays TouchLong until the
            // reset.
            touchLongIsDone=true;
        }
    }

    void ResetAllVarOnTouchEnd()
    {
        touchStarted = false;
        touchIsMoving = false;
        touchLongIsDone = false;
        touchType = ScreenTouchType.TouchNormal;
        // touchStartTime and currMousePos are left as they are, because the next press overwrites
        // them.
        prevMousePos = Vector3.zero;
        initialMousePos = Vector3.zero;
    }

    public ScreenTouchType TouchType
    {
        get
        {
            return touchType;
        }
        set
        {
            // The value set here is what the callbacks receive, until a long press or the reset
            // changes it.
            touchType =value;
        }
    }
    public Camera Cam
    {
        get { return cam; }
        set { cam = value; }
    }
    public bool IsTouchMovedConstantlyCalled
    {
        get { return isTouchMovedConstantlyCalled; }
        set { isTouchMovedConstantlyCalled = value; }
    }
}
