/*
 * Turns a horizontal mouse or touch swipe on the result screen into menu navigation, but only
 * while GameResultManager.CanNext is false. A press records its x position, and holding the button
 * counts restTime down. A release after 0.2 s at a different x enables a single navigation step.
 */
using UnityEngine;

public class MoveFinger : MonoBehaviour {
    
    public float fClick;
    public float dropedClick;
    public bool canDrag;
    
    public float restTime = 0.2f;
    // Use this for initialization
    void Start () {
        
    }
    
    // Update is called once per frame
    void Update () {
        if(!GameResultManager.CanNext)
		   {
            if(Input.GetMouseButtonDown(0))
            {
                fClick = Input.mousePosition.x;
                canDrag = false;
                restTime = 0.2f;
            }
            
            if (Input.GetMouseButton(0))
            {
                restTime -= Time.deltaTime;
            }
            
            
            // restTime counts down only while the button is held; a release before 0.2 s is no swipe.
            if(Input.GetMouseButtonUp(0) && restTime <= 0)
            {
                dropedClick = Input.mousePosition.x;
                if(fClick != dropedClick)
                {
                    canDrag = true;
                }
                else
                {
                    canDrag = false;
                }
                restTime = 0.2f;
            }
            if(canDrag)
            {
                // canDrag is only true when the two x positions differ, so exactly one branch
                // runs: pressing at 100 and releasing at 300 navigates to objectives, and the
                // reverse navigates to stats.
                if(fClick <= dropedClick)
                {
                    inGameMenuManager.StaticNavigateToObjectives();
                }
                if(fClick >= dropedClick)
                {
					inGameMenuManager.StaticNavigateToStats();
					
                }
                canDrag = false;
            }
        }
    }
}
