/*
 * Scales frame time so that one frame at 60 fps counts as 1: deltaTime 1/60 returns 1, and 30 fps
 * returns about 2.
 */
using UnityEngine;

public class Timer {
	public static float DeltaTimeMod
		{
			get
			{									//anything that checks this value will get delta time modified by 60 frames.
				return Time.deltaTime*60f;		//((1.0f/60)*60)=1; otherwise 60 frames/ seconds would be the default expected.
			}
		}
}
