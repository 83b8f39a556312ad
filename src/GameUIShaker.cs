/*
 * Shakes a transform with a sine oscillation whose amplitude decays linearly to zero, run as a
 * coroutine on this component after a delay.
 */
using System.Collections;
using UnityEngine;


//抖动UI
public class GameUIShaker : MonoBehaviour
{
    public void ShakeTransform(Transform tran, float initAmp, float period, float time, float delay)
    {
        StartCoroutine(ShakeTransformCoroutine(tran, initAmp, period, time, delay));
    }


	/// <param name="initAmp">initial amplitude .</param>
	/// <param name="period">period.</param>
	/// <param name="time">Time.</param>
	private static IEnumerator ShakeTransformCoroutine(Transform tran, float initAmp, float period, float time,
		float delay)
	{
	    yield return new WaitForSeconds(delay);

		// Captured after the delay, so this is the position at the moment shaking begins.
		Vector3 oriPos = tran.localPosition;

		var t = 0f;

		while (t < time)
		{
		    // With initAmp 10, period 0.2 and time 1, t=0.05 gives 10*0.95*1=9.5, an offset of
		    // (6.65, 6.65, 0).
		    tran.localPosition =
		        oriPos +
		        initAmp*(1 - t/time)*
		        (float) (Mathf.Sin(2*Mathf.PI/period*t))*
		        new Vector3(0.7f, 0.7f, 0);

			yield return new WaitForEndOfFrame();

			t += Time.deltaTime;
		}

		tran.localPosition = oriPos;
		yield return new WaitForEndOfFrame();
		// After one frame back at oriPos, x and y are zeroed while z is kept.
		tran.localPosition = new Vector3(0, 0, tran.localPosition.z);
	}
}
