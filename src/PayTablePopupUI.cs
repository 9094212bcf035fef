/*
 * Fades the popup in over about a third of a second, with a sound, on Show, and fades it out on
 * Hide before deactivating it.
 */
using UnityEngine;
using System.Collections;

public class PayTablePopupUI : MonoBehaviour
{
	[SerializeField]
	private CanvasGroup m_CG;


	public void Show()
	{
		// Stopping any running fade first keeps an earlier fade-out from deactivating the object
		// after this Show.
		StopAllCoroutines();
		gameObject.SetActive(true);
		StartCoroutine(FadeInRoutine());
		AudioControl.Instance.Play("fp_info_button");
	}

	IEnumerator FadeInRoutine()
	{
		m_CG.alpha = 0;
		while (m_CG.alpha < 1)
		{
			// At 3 per second the fade takes about 0.33 s, whatever the frame rate.
			m_CG.alpha += 3 * Time.deltaTime;
			yield return 0;
		}
	}

	public void Hide()
	{
		StopAllCoroutines();
		AudioControl.Instance.Play("woosh");
		StartCoroutine(FadeOutRoutine());
	}

	IEnumerator FadeOutRoutine()
	{
		m_CG.alpha = 1;
		while (m_CG.alpha > 0)
		{
			m_CG.alpha -= 3 * Time.deltaTime;
			yield return 0;
		}
		gameObject.SetActive(false);
	}
}
