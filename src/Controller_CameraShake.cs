/*
 * Shakes its object for a moment. The static CameraShake sets a strength and timer shared by every
 * instance, and each Update jitters local x and y around the position caught in Start until the
 * timer runs out.
 */
using UnityEngine;

/// <summary>
/// 카메라를 잠깐 흔들어주는 스크립트
/// </summary>
public class Controller_CameraShake : MonoBehaviour
{
    private static float shake_Amount;
    private static float shake_Time;
    private Vector3 origin_Position;

    // 흔들 세기를 받아서 0.3초 동안 흔들어줌
    public static void CameraShake(float amount)
    {
        shake_Amount = amount;
        shake_Time = 0.3f;
    }

    void Start()
    {
        origin_Position = transform.localPosition;
    }

    void Update()
    {
        if (shake_Time > 0)
        {
            shake_Time -= Time.deltaTime;
            // With amount 5, x and y each land anywhere from -5 to 5 around the start, and z stays
            // put.
            transform.localPosition = origin_Position + new Vector3(Random.Range(-shake_Amount, shake_Amount), Random.Range(-shake_Amount, shake_Amount), 0);
        }
        else
        {
            transform.localPosition = origin_Position;
        }
    }
}
