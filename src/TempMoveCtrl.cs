using UnityEngine;

/// <summary>
/// A short move of its own that an enemy makes when it is born (a child leaving its mother):
/// MoveDelta in its wrap over MoveDuration, its body movement held meanwhile.
/// </summary>
public class TempMoveCtrl : MonoBehaviour
{
    public Vector3 MoveDelta = new Vector3(0f, 0.5f, 0f);

    public float MoveDuration = 0.5f;

    protected EnemyMovement _movement;

    protected float _startTime = -1f;

    protected Vector3 _from;

    public void StartTempMove()
    {
        Enemy enemy = GetComponent<Enemy>();
        _movement = enemy != null ? enemy.BodyMovement : null;
        if (_movement != null)
        {
            _movement.enabled = false;
        }
        _from = transform.localPosition;
        _startTime = Time.time;
    }

    protected void Update()
    {
        if (_startTime < 0f)
        {
            return;
        }
        float t = MoveDuration > 0f ? (Time.time - _startTime) / MoveDuration : 1f;
        transform.localPosition = Vector3.Lerp(_from, _from + MoveDelta, Mathf.Clamp01(t));
        if (t >= 1f)
        {
            _startTime = -1f;
            Enemy enemy = GetComponent<Enemy>();
            if (_movement != null && enemy != null && !enemy.HasDead())
            {
                _movement.enabled = true;
            }
        }
    }
}
