/*
 * Turns the cube about its Y axis from the first touch's drag around the screen center. The
 * backcube copies that rotation and is scaled 106 larger on each axis. Full forward turns are
 * counted toward an achievement.
 */
using UnityEngine;

public class RotateCube : MonoBehaviour
{
	GameObject backCube;
	Vector2 startPos;
	Vector2 start;
	Vector2 end;
	Vector2 movement;
	float speed = 10.0f;

	float angle1;
	float angle2;

	// Use this for initialization
	void Start ()
	{
		backCube = GameObject.FindGameObjectWithTag ("init").GetComponent<Init>().backcube;
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (Input.touchCount > 0) 
		{
			Touch touch = Input.GetTouch(0); 
			if(touch.phase == TouchPhase.Moved)
			{	
				// Angles of the touch point, and of that point plus its frame delta, measured
				// around the screen center and mapped to 0 to 360.
				start = touch.position - new Vector2(Screen.width/2, Screen.height/2);
				angle1 = Mathf.Atan2(start.y, start.x) * Mathf.Rad2Deg;
				if(angle1 < 0)
				{
					angle1 += 360;
				}
				end = start + new Vector2 (touch.deltaPosition.x, touch.deltaPosition.y);
				angle2 = Mathf.Atan2(end.y, end.x) * Mathf.Rad2Deg;
				if(angle2 < 0)
				{
					angle2 += 360;
				}
				float z;
				// A zero deltaTime gives no rotation instead of a division by zero.
				if(touch.deltaTime > 0)
				{
					// The first two branches handle crossing 0 degrees: angle1 350 and angle2 10
					// gives -(360-350+10) = -20 rather than 340. Without a wrap, 100 to 90 gives
					// 10, and with deltaTime 0.02 and speed 10 that is 10/0.02/10 = 50 degrees
					// this frame.
					if(angle1 > 270 && angle2 < 90)
					{
						z = -(360 - angle1 + angle2)/touch.deltaTime/speed;
					}
					else if(angle2 > 270 && angle1 < 90)
					{
						z = (360 - angle2 + angle1)/touch.deltaTime/speed;
					}
					else
					{
						z = (angle1-angle2)/touch.deltaTime/speed;
					}
				}
				else
					z = 0;

				// Only positive turns add to Init.angles; each time 360 is reached, one lap is
				// subtracted and the achievement is incremented once.
				if(z > 0)
				{
					GameObject.FindGameObjectWithTag ("init").GetComponent<Init>().angles += z;
				}
				if(GameObject.FindGameObjectWithTag ("init").GetComponent<Init>().angles >= 360)
				{
					GameObject.FindGameObjectWithTag ("init").GetComponent<Init>().angles -= 360;
					PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID", 1);
				}
				transform.Rotate(new Vector3(0, z, 0));
				backCube.transform.rotation = transform.rotation;
				backCube.transform.localScale = transform.localScale + new Vector3(106f, 106f, 106f);


			}
		}
	}
}
