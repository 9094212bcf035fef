/*
 * Slides a bet chip's image up when the chip is selected and back down when it is deselected, and
 * sends the chip's bet size to the shared bet panel when it is clicked. Both setters stop any
 * running slide first, so a quick toggle restarts from the image's current spot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelectableChip : MonoBehaviour
{
    public bool Selected;

    public decimal BetSize;
    [SerializeField] GameObject ChipImage;

    public void Select()
    {
        BetPanel.Instance.SelectBet(BetSize);
    }

    public void SetSelected()
    {
        StopAllCoroutines();
        StartCoroutine(SelectRoutine());
        Selected = true;
    }

    IEnumerator SelectRoutine()
    {
        float t = 0;

        while (t < 1)
        {
            // t gains three per second, so a slide lasts about a third of a second and lands
            // exactly on its target once t reaches 1.
            t += 3 * Time.deltaTime;
            ChipImage.transform.position = Vector2.Lerp(ChipImage.transform.position, transform.position + transform.TransformDirection(0, 0.2f, 0), t);
            yield return 0;
        }
    }

    public void Deselect()
    {
        StopAllCoroutines();
        StartCoroutine(DeselectRoutine());
        Selected = false;
    }

    IEnumerator DeselectRoutine()
    {
        float t = 0;

        while (t < 1)
        {
            t += 3 * Time.deltaTime;
            ChipImage.transform.position = Vector2.Lerp(ChipImage.transform.position, transform.position, t);
            yield return 0;
        }
    }
}
