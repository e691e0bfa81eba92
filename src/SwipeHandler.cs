/*
 * Moves the driver's view between three cab positions, left, front and right, each shown by a
 * camera plus a cab object. The positions form a line, and the arrow keys or a horizontal swipe
 * step one place along it. Left arrow or a swipe right goes front to left or right to front. Right
 * arrow or a swipe left goes front to right or left to front. A step past either end does nothing.
 */
using UnityEngine;

public class SwipeHandler : MonoBehaviour
{
    private Vector2 StartPos;
    /// <summary>
    /// -1 means no finger is being followed; otherwise this holds the fingerId of the touch that
    /// may become a swipe.
    /// </summary>
    private int SwipeID = -1;
    private float minMovement = 20;

    public Camera CameraLeft;
	public Camera CameraRight;
	public Camera CameraFront;

	public Transform CabLeft;
	public Transform CabRight;
	public Transform CabFront;

    void Start()
    {
		
    }

    private void Front()
    {
    	CabLeft.gameObject.SetActive(false);
    	CabRight.gameObject.SetActive(false);
    	CabFront.gameObject.SetActive(false);
    	// If the front cab was already active, turning it off and on again runs its components'
    	// disable and enable callbacks.
    	CabFront.gameObject.SetActive(true);
    	CameraFront.gameObject.SetActive(true);
    	CameraLeft.gameObject.SetActive(false);
    	CameraRight.gameObject.SetActive(false);
    }

    private void Left()
    {
    	CabLeft.gameObject.SetActive(false);
    	CabRight.gameObject.SetActive(false);
    	CabFront.gameObject.SetActive(false);
    	CameraFront.gameObject.SetActive(false);
    	CameraRight.gameObject.SetActive(false);
    	CameraLeft.gameObject.SetActive(true);
    	CabLeft.gameObject.SetActive(true);
    }

    private void Right()
    {
    	CabLeft.gameObject.SetActive(false);
    	CabRight.gameObject.SetActive(false);
    	CabFront.gameObject.SetActive(false);
    	CameraRight.gameObject.SetActive(true);
    	CabRight.gameObject.SetActive(true);
    	CameraFront.gameObject.SetActive(false);
    	CameraLeft.gameObject.SetActive(false);
    }


    void Update()
    {
    	// Input is skipped only when all three cameras are unassigned.
    	if (!CameraLeft && !CameraRight && !CameraFront) {
    		return;
    	}
		if(Input.GetKeyDown(KeyCode.LeftArrow)) {
    		if(CameraFront.gameObject.activeInHierarchy) {
    			Left();
    		} else if (CameraRight.gameObject.activeInHierarchy) {
    			Front();
    		} else {
    			// Returning here at the end of the line also skips touch handling for this frame.
    			return;
    		}
    	} else if (Input.GetKeyDown(KeyCode.RightArrow)) {
    		if (CameraFront.gameObject.activeInHierarchy) {
    			Right();
    		} else if (CameraLeft.gameObject.activeInHierarchy) {
    			Front();
    		} else {
    			return;
    		}
        }

        foreach (Touch touch in Input.touches)
        {
            Vector2 TouchPos = touch.position;
            //Start of touch
            if (touch.phase == TouchPhase.Began && SwipeID == -1)
            {
                // Only one finger is followed at a time, and Began touches from other fingers are
                // ignored until SwipeID returns to -1.
                SwipeID = touch.fingerId;
                StartPos = TouchPos;
            }
            //On going touch
            else if (touch.fingerId == SwipeID)
            {
                // The offset is measured from where the touch began, so a slow drag still fires
                // once it passes 20 pixels in total.
                Vector2 delta = TouchPos - StartPos;
                //Moved far enough
                if (touch.phase == TouchPhase.Moved && delta.magnitude > minMovement)
                {
                    // Tracking is cleared before the direction test, so a mostly vertical swipe
                    // ends the touch without switching views. Only a new touch can swipe again.
                    SwipeID = -1;
                    if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
                    {
                        //Swipe right
                    	if (delta.x > 0)
                    	{
                    		if(CameraFront.gameObject.activeInHierarchy) {
                    			Left();
                    		} else if (CameraRight.gameObject.activeInHierarchy) {
                    			Front();
                    		} else {
                    			return;
                    		}
                		}
                		//Swipe left
                    	else
                    	{
                    		if (CameraFront.gameObject.activeInHierarchy) {
                    			Right();
                    		} else if (CameraLeft.gameObject.activeInHierarchy) {
                    			Front();
                    		} else {
                    			return;
                    		}
                    	}
                	}
                }
                else if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
                {
                    SwipeID = -1;
                }
            }
        }
    }
}
