// Stand-in for the iTween effects library (not the library itself): punch and shake effects that move
// the object for their time and then leave it where it was.
using UnityEngine;

public class iTween
{
    static void Effect(GameObject target, float time, System.Action<Transform, float> step)
    {
        var tr = target.transform;
        Vector3 pos = tr.position, scale = tr.localScale, rot = tr.eulerAngles;
        float left = time;
        System.Action update = null;
        update = () => {
            left -= Time.deltaTime;
            tr.position = pos; tr.localScale = scale; tr.eulerAngles = rot;
            if (0 < left) { step(tr, left / time); } else { Player.OnFrame -= update; }
        };
        Player.OnFrame += update;
    }

    static Vector3 Jitter(Vector3 amount, float k)
    {
        return new Vector3((Random.value * 2 - 1) * amount.x * k, (Random.value * 2 - 1) * amount.y * k, (Random.value * 2 - 1) * amount.z * k);
    }

    public static void PunchScale(GameObject target, Vector3 amount, float time)
    {
        Effect(target, time, (tr, k) => tr.localScale = tr.localScale + amount * k);
    }

    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        Effect(target, time, (tr, k) => tr.position = tr.position + Jitter(amount, k));
    }

    public static void ShakeRotation(GameObject target, Vector3 amount, float time)
    {
        Effect(target, time, (tr, k) => tr.eulerAngles = tr.eulerAngles + Jitter(amount, k));
    }
}
