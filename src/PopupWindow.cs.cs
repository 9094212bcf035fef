/*
 * Starts the fader's fade-out, passing 3, whenever Return or keypad Enter is pressed.
 */
using UnityEngine;

public class PopupWindow : MonoBehaviour
{
	[SerializeField]
	ui_transitionFade Fader;


	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			Fader.CallFadeOut(3f);
		}
	}
}
