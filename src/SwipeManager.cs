/*
 * Moves the camera between a center view and four edge views when the player swipes on a touch
 * screen, or drags the mouse in the Windows editor. Each frame Update first eases the camera
 * toward targetPosition with SmoothDamp, then UpdateSwipe reads input. A gesture counts only if it
 * covers minSwipeDist pixels before maxSwipeTime seconds have passed since it began. ResolveSwipe
 * sorts it by dot products into one of four directions, and RequestSceneChange moves one step,
 * from CENTER to an edge or from that edge back to CENTER.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class SwipeManager : MonoBehaviour
{
    /// <summary>
    /// From an edge scene the only move is back to CENTER by the opposite swipe; other swipes there
    /// do nothing.
    /// </summary>
    public enum Scenes { CENTER, RIGHT, LEFT, DOWN, UP};
    public Scenes currentScene;

    private Camera myCamera;
    /// <summary>
    /// Start point, start time and armed flag of the current gesture, cleared by ResetSwipe.
    /// </summary>
    private Vector2 swipeStart;
    private bool swipePossible;
    private float startTime;

    
    public enum SwipeDir {left,right,up,down}
    [Header("Positiions")]
    public Transform PosCenter;
    public Transform PosLeft;
    public Transform PosRight;
    public Transform PosUp;
    public Transform PosDown;
    /// <summary>
    /// Tracks the camera between frames; Update compares it with targetPosition to decide whether
    /// to keep easing.
    /// </summary>
    private Vector3 currentPosition = Vector3.zero;
    private Vector3 targetPosition = Vector3.zero;

    [Header("Swipe Damper")]
    public float smoothTime = 0.3f;
    private Vector3 damperVelocity = Vector3.zero;

    [Header("Swipe Parameters")]
    public float maxSwipeTime = 0.2f;
    public float minSwipeDist = 30.0f;

    private void Awake()
    {
        myCamera = gameObject.GetComponent<Camera>();
        // Both start at the camera's position, so the camera stays still until a swipe changes the
        // target.
        targetPosition = currentPosition = myCamera.transform.position;
    }

    /// <summary>
    /// Disarms the gesture, so one touch or drag can trigger at most one scene change.
    /// </summary>
    private void ResetSwipe(){
        swipeStart.Set(0.0f,0.0f);
        swipePossible = false;
        startTime = 0.0f;
    }

    public void UpdateSwipe(){
        // An Ended or Canceled phase on any touch returns from the whole method, skipping later
        // touches and the mouse branch for that frame.
        foreach (Touch touch in Input.touches)
        {
            switch(touch.phase){
                case TouchPhase.Began:
                swipePossible = true;
                swipeStart = touch.position;
                startTime = Time.time;
                break;

                case TouchPhase.Canceled:
                case TouchPhase.Ended:
                ResetSwipe();
                return;
            }

            ResolveSwipe(touch.position);
        }

        // The mouse branch calls ResolveSwipe every frame, but nothing happens after the button
        // goes up because the gesture is disarmed.
        if(Application.platform==RuntimePlatform.WindowsEditor){
             if(Input.GetMouseButtonDown(0)){
                swipePossible = true;
                swipeStart = Input.mousePosition;
                startTime = Time.time;

            }else if(Input.GetMouseButtonUp(0)){
                ResetSwipe();
                return;
            }

            ResolveSwipe(Input.mousePosition);
        }
    }

    public void ResolveSwipe(Vector2 currentPosition){
        if(!swipePossible) return;

        // Example: a start at (100,100) and (100,160) reached 0.1 s later give distance 60, at
        // least 30, and time under 0.2, so the gesture is read.
        float dt = (Time.time- startTime);
        Vector2 swipeVect = (currentPosition - swipeStart);
        float swipeDist = swipeVect.magnitude;
        // A slow drag that passes maxSwipeTime is never accepted, even if it later covers the
        // distance.
        if(dt < maxSwipeTime && swipeDist >= minSwipeDist){
            // After normalizing, each dot product equals the cosine of the angle to that axis.
            swipeVect /= swipeDist;

            float upDotSwipe = Vector2.Dot(Vector2.up,swipeVect);
            
            // The gesture is disarmed before classifying, so a diagonal that fits neither band
            // below is discarded.
            ResetSwipe();

            // |cos| ≥ 0.93 means within about 21.6° of vertical; |cos| ≤ 0.34 means within about
            // 19.9° of horizontal. A finger moving up the screen has a positive dot and requests
            // SwipeDir.down.
            if(Mathf.Abs(upDotSwipe) >= 0.93f){
                if(upDotSwipe<0){
                    RequestSceneChange(SwipeDir.up);
                }else{
                    RequestSceneChange(SwipeDir.down);
                }
            }else if(Mathf.Abs(upDotSwipe) <= 0.34f){
                float rightDotSwipe = Vector2.Dot(Vector2.right,swipeVect);
                if(rightDotSwipe>0){
                    RequestSceneChange(SwipeDir.right);
                }else{
                    RequestSceneChange(SwipeDir.left);
                }
            }
        }
    }

    /// <summary>
    /// Swiping left from CENTER targets PosRight and sets Scenes.LEFT, and swiping right targets
    /// PosLeft and sets Scenes.RIGHT, as the cases below pair them.
    /// </summary>
    public void RequestSceneChange(SwipeDir swipeDir){
       
        switch(swipeDir){
            case SwipeDir.left:
                if(currentScene == Scenes.RIGHT){
                    targetPosition = PosCenter.position;
                    currentScene = Scenes.CENTER;
                }else if(currentScene == Scenes.CENTER){
                    targetPosition = PosRight.position;
                    currentScene = Scenes.LEFT;
                    
                    
                }
                break;

            case SwipeDir.right:
                if(currentScene == Scenes.LEFT){
                    targetPosition = PosCenter.position;
                    currentScene = Scenes.CENTER;
                }else if(currentScene == Scenes.CENTER){
                    targetPosition = PosLeft.position;
                    // Refreshes the achievement list half a second after the move toward this view
                    // begins.
                    StartCoroutine(updateListTask());
                    currentScene = Scenes.RIGHT;
                }
                break;

            case SwipeDir.up:
                if(currentScene == Scenes.DOWN){
                    targetPosition = PosCenter.position;
                    currentScene = Scenes.CENTER;
                }else if(currentScene == Scenes.CENTER){
                    targetPosition = PosUp.position;
                    currentScene = Scenes.UP;
                }
                break;

            case SwipeDir.down:
                if(currentScene == Scenes.UP){
                    targetPosition = PosCenter.position;
                    currentScene = Scenes.CENTER;
                }else if(currentScene == Scenes.CENTER){
                    targetPosition = PosDown.position;
                    currentScene = Scenes.DOWN;
                }
                break;
        }
    }
    IEnumerator updateListTask(){
        yield return new WaitForSeconds(0.5f);
        AchivmentListAdapter.instance.UpdateList(false);
        yield break;
    }
    
    private void Update()
    {
        // Vector3 inequality is approximate in Unity, so easing stops once the camera is within a
        // tiny distance of the target.
        if(currentPosition != targetPosition){
            currentPosition = Vector3.SmoothDamp(currentPosition, targetPosition,ref damperVelocity, smoothTime);
            myCamera.transform.position = currentPosition;
        }
        UpdateSwipe();
    }
}
