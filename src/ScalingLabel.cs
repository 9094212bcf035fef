/*
 * Shows a message at normal scale and can pulse it between scale 1 and 1.1 in an endless loop,
 * which ends on the next Show or on Hide.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ScalingLabel : MonoBehaviour
{
	[SerializeField]
	Text Content;


	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Show(string Message)
	{
		gameObject.SetActive(true);
		// The pulse is stopped before the scale is reset, so a running ScalingRoutine cannot
		// overwrite the reset.
		StopAllCoroutines();
		transform.localScale = Vector2.one;

		Content.text = Message;
	}

	public void ShowScaling(string Message, float Speed)
	{
		Show(Message);
		StartCoroutine(ScalingRoutine(Speed));
	}

	IEnumerator ScalingRoutine(float speed)
	{
		float t = 0;

		while (true)
		{
			t = 0;
			while (t < 1)
			{
				t += speed * Time.deltaTime;
				// Lerping from the current scale with a growing t eases toward 1.1 and lands on it
				// exactly once t reaches 1; at speed 2 each half-cycle lasts about 0.5 s.
				transform.localScale = Vector2.Lerp(transform.localScale, Vector2.one * 1.1f, t);
				yield return 0;
			}

			t = 0;
			while (t < 1)
			{
				t += speed * Time.deltaTime;
				transform.localScale = Vector2.Lerp(transform.localScale, Vector2.one, t);
				yield return 0;
			}
		}
	}
}
