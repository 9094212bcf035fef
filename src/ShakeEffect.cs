/*
 * Shakes the object back and forth along a local direction with shrinking swings, and ignores new
 * requests while a shake is running. Each swing leaves the start position and returns, then swings
 * to the other side one unit smaller, and the last leg ends back at the start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ShakeEffect : MonoBehaviour {

    private Coroutine ShakeInstance;
    [SerializeField] protected float m_fSpeed = 10.0f;

    public void CallShake(int Shakes)
    {
        if (ShakeInstance != null)
            return;

        ShakeInstance = StartCoroutine(ShakeEffectRoutine(Shakes, Vector3.right)); // translation, no rotation for now.
    }

    public void CallShake(int Shakes, Vector3 Dir)
    {
        if (ShakeInstance != null)
            return;

        ShakeInstance = StartCoroutine(ShakeEffectRoutine(Shakes, Dir)); // translation, no rotation for now.
    }

    protected IEnumerator ShakeEffectRoutine(int Shakes, Vector3 Dir)
    {
        // StartPos is fixed when the shake begins, so each leg overwrites any other movement of
        // the object during the shake.
        Vector3 StartPos = transform.position;

        // With Shakes = 3 the offsets are +3, -2, +2, -1, each followed by a return to the start,
        // while a count of 1 or less gives no movement.
        while (Shakes > 1)
        {

            Vector3 TargetPos = StartPos + transform.TransformDirection(Shakes * Dir.x, Shakes * Dir.y, Shakes * Dir.z);

            float t = 0;
            while (t < 1)
            {
                // Larger counts advance t faster, so the wide early swings take less time than the
                // small later ones.
                t += m_fSpeed * Shakes * Time.deltaTime;
                transform.position = Vector3.Lerp(StartPos, TargetPos, t);
                yield return 0;
            }

            t = 0;
            while (t < 1)
            {
                t += m_fSpeed * Shakes * Time.deltaTime;
                transform.position = Vector3.Lerp(TargetPos, StartPos, t);
                yield return 0;
            }

            Shakes -= 1;


            TargetPos = StartPos + transform.TransformDirection(-(Shakes * Dir.x), -(Shakes * Dir.y), -(Shakes * Dir.z));

            t = 0;
            while (t < 1)
            {
                t += m_fSpeed * Shakes * Time.deltaTime;
                transform.position = Vector3.Lerp(StartPos, TargetPos, t);
                yield return 0;
            }

            t = 0;
            while (t < 1)
            {
                t += m_fSpeed * Shakes * Time.deltaTime;
                transform.position = Vector3.Lerp(TargetPos, StartPos, t);
                yield return 0;
            }

        }

        // Waiting a frame lets CallShake store the handle even when no pass runs, so clearing it
        // then lets the next request start a new shake.
        yield return 0;
        ShakeInstance = null;
    }
}
