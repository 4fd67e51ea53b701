/*
 * Slides this object's local position between a hidden and a shown point along a curve, where an
 * output of 0 means hidden and 1 means shown. SwitchShow flips the target, and Update advances the
 * slide on real time, so the time scale does not affect it.
 */
using UnityEngine;

public class ShowLevelMap : MonoBehaviour
{
    #region Private Field
    [SerializeField]
    private bool isShow;
    [SerializeField]
    private Vector3 hidePosition;
    [SerializeField]
    private Vector3 showPosition;
    [SerializeField]
    private AnimationCurve moveCurve = // 上升與下降所需的時間
                        new AnimationCurve(
                            new Keyframe(0.0f, 0.0f), 
                            new Keyframe(1.0f, 1.0f)
                            );

    private bool isMove;
    /// <summary>
    /// Elapsed curve time: it rises from 0 to timeLength while showing, and from a negative value
    /// up to 0 while hiding.
    /// </summary>
    private float moveTime;
    private float startMoveTime;
    #endregion

    #region Public Field
    public float timeLength
    {
        get
        {
            if (moveCurve.length > 0)
            {
                // The duration is the time of the last key, which is 1 for the default curve.
                return moveCurve.keys[moveCurve.length - 1].time;
            }

            return 0.0f;
        }
    }
    public Vector3 vector
    {
        get{return showPosition - hidePosition;}
    }
    #endregion
    #region Main Function
    // Use this for initialization
    private void Start()
    {
        if (isShow)
        {
            transform.localPosition = showPosition;
            moveTime = timeLength;
        }
        else
        {
            transform.localPosition = hidePosition;
        }
    }
    
    // Update is called once per frame
    private void Update()
    {
        if (isMove)
        {
            moveTime = Time.realtimeSinceStartup - startMoveTime;

            if (isShow)
            {
                Move(moveTime);

                if (moveTime >= timeLength)
                {
                    isMove = false;
                }
            }
            else
            {
                Move(-moveTime);

                if (moveTime >= 0)
                {
                    isMove = false;
                }
            }
        }
    }
    #endregion
    #region Private Function
    private void Move(float time)
    {
        // The curve output scales the hide-to-show offset, so 0 gives hidePosition and 1 gives
        // showPosition.
        transform.localPosition = hidePosition + vector * moveCurve.Evaluate(time);
    }

    private void StartHide()
    {
        isShow = false;
        isMove = true;
        // Hiding partway through a show at moveTime 0.4 makes Update compute -0.4, so Move(0.4)
        // resumes from the same point and counts down to 0.
        startMoveTime = Time.realtimeSinceStartup + Mathf.Abs(moveTime);
    }
    private void StartShow()
    {
        isShow = true;
        isMove = true;
        // Reusing the magnitude lets a hide interrupted at -0.2 resume showing at curve time 0.2.
        startMoveTime = Time.realtimeSinceStartup - Mathf.Abs(moveTime);
    }
    #endregion
    #region Public Function
    public void SwitchShow()
    {
        if (isShow)
        {
            StartHide();
        }
        else
        {
            StartShow();
        }
    }
    #endregion
}
