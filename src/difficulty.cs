/*
 * Rises linearly from 0 to 1 over 200 seconds since level load, so 100 seconds gives 0.5.
 */
using UnityEngine;

public static class difficulty  {

	public static float getdifficultypercent()
    {
        return Mathf.Clamp01(Time.timeSinceLevelLoad / secondstomaxdif);
    }
    static float secondstomaxdif = 200;
	
}
