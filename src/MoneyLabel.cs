/*
 * Shows a money amount as text and animates each change: the old value fades out while sliding
 * down, then the new value fades in while sliding back from above. SetValue stops any running
 * animation before starting the next, so only the latest value finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MoneyLabel : MonoBehaviour {

	[SerializeField]
	private Text TextValue;
	private Vector3	TextInitPos;
	private Coroutine SetValueInstance;
	private decimal LastValue;
	public decimal CurrentValue;


	// Use this for initialization
	void Start () {
		// The start position is captured once, and every animation moves relative to it.
		TextInitPos = TextValue.transform.position;
	}

	public void SetValue(decimal Value) {
		CurrentValue = Value;
		if (SetValueInstance != null) StopCoroutine (SetValueInstance);
		SetValueInstance = StartCoroutine(SetValueRoutine(Value));

	}

	private IEnumerator SetValueRoutine(decimal value) {
		// Values of zero or below show as $0.00.
		if (CurrentValue <= 0) { CurrentValue = 0; }
		if (LastValue <= 0) { TextValue.text = "$0.00"; } else { TextValue.text = "$" + string.Format("{0:F2}", LastValue);  }
		// LastValue takes the new target before the fade, so an interrupted animation starts its
		// next fade-out from that target.
		LastValue = CurrentValue;
		float t = 0;
		while(t < 1) {
			// Each phase lasts about 1/8 second, because t grows by 8 per second.
			t += 8* Time.deltaTime;
			TextValue.color = new Color(TextValue.color.r, TextValue.color.g, TextValue.color.b, 1 - t);
			TextValue.transform.position = Vector2.Lerp(TextInitPos, TextInitPos + TextValue.transform.TransformDirection(0,-0.2f,0), t);
			yield return 0;
		}
		if (CurrentValue <= 0) { TextValue.text = "$0.00"; } else { TextValue.text = "$" + string.Format("{0:F2}", CurrentValue);  }

		t = 0;
		while(t < 1) {
			t += 8* Time.deltaTime;
			TextValue.color = new Color(TextValue.color.r, TextValue.color.g, TextValue.color.b,t);
			TextValue.transform.position = Vector2.Lerp(TextInitPos + TextValue.transform.TransformDirection(0,0.2f,0), TextInitPos, t);
			yield return 0;
		}

		SetValueInstance = null;
	}

}
