using UnityEngine;
using System.Collections;

public class ui_transitionFade : MonoBehaviour
{
	[SerializeField]
	private CanvasGroup m_CG;


	/// <summary>
	/// The alpha falls by Speed * deltaTime each frame, then the object deactivates; a new call
	/// starts the fade anew.
	/// </summary>
	public void CallFadeOut(float Speed)
	{
		StopAllCoroutines();
		StartCoroutine(FadeOutRoutine(Speed));
	}

	IEnumerator FadeOutRoutine(float speed)
	{
		m_CG.alpha = 1;
		while (m_CG.alpha > 0)
		{
			m_CG.alpha -= speed * Time.deltaTime;
			yield return 0;
		}
		gameObject.SetActive(false);
	}
}
