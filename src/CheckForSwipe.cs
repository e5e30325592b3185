using UnityEngine;

/// <summary>
/// Detects horizontal swipes of the first touch and logs their direction.
/// </summary>
public class CheckForSwipe : MonoBehaviour {

	public Vector3 StartPos;
	public float MinSwipeDistance;

	void ChekForSwipe()
	{
		if (Input.touchCount > 0) 
		{
			
			// Only the first touch is followed; other fingers are ignored.
			Touch touch = Input.touches[0];//the first active touch
			
			switch (touch.phase) // what is the phase of the touch
			{
				//TOUCH BEGIN PHASE COME JUST BEFORE SWIPE
			case TouchPhase.Began:
				// StartPos is kept between frames, so Ended compares against the position stored
				// at Began.
				StartPos = touch.position;//storing the swipe to startpos its touch position
				Debug.Log(StartPos);
				break;
				//CALLED IF THE MOVE IS COMPLETE
			case TouchPhase.Ended:
				// Only x is compared; e.g. a start at x 100 and an end at x 260 gives 160,
				// whatever the vertical movement.
				float SwipeDistance = (new Vector3(touch.position.x, 0, 0) - new 
				                       Vector3(StartPos.x, 0, 0)).magnitude;//VECTOR3 STARTPOS
				Debug.Log(touch.position);//VECTOR
				//TO CHECK IF SWIPE WAS ENOUGH
				if (SwipeDistance > MinSwipeDistance) 
				{
					//AKIN TO JOYSTICK WHICH IS THE SAME AS
					//TOUCHPOS((YOUR POSITION) - STARTPOS(FROM WHERE YOU STARTED)
					//GIVES THESAME SCENARI AND
					//GIVES OUTPUT VALUE 1 MEANING PLAYER CAN MOVE ONLY ON X AXIS
					//AND NO MORE , SAME AS JOYSTICK
					float SwipeValue = Mathf.Sign(touch.position.x-StartPos.x);
					
					
					if (SwipeValue > 0)//if its positive
					{
						Debug.Log("Right Swipe");
					}
					
					
					if (SwipeValue < 0)//if its negative
					{
						Debug.Log("Left Swipe");
					}
				}
				
				break;
				
			}
			
			
		}
		
		
	}

	// Update is called once per frame
	void Update () {
		//UPDATE KEEPS TRACK OF WHEN IS THE SWIPE COMPLETE
		ChekForSwipe ();
	}
}
