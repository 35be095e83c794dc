/*
 * Animates three rings: ring3 and ring5 spin at 10° per second and ring4 moves up and down between
 * local heights 80 and 98 at 7.5 units per second. ring5 moves along its local z only while
 * direction is Left, its starting value, which holds until ring4's height first leaves that band.
 */
using UnityEngine;

public class Level18RingMoveMent : MonoBehaviour
{
    private enum Direction
    {
        Left,
        Right,
        Up,
        Down
    }

    private Direction direction;

    public GameObject ring3;

    public GameObject ring4;

    public GameObject ring5;

    private void Start()
    {
    }

    private void Update()
    {
        UpAnim();
        DownAnim();
        ring3.transform.Rotate(0f, Time.deltaTime * 10f, 0f);
        ring5.transform.Rotate(0f, Time.deltaTime * 10f, 0f);
        if (direction == Direction.Left)
        {
            ring5.transform.Translate(0f, 0f, Time.deltaTime * 7.5f);
        }
        if (direction == Direction.Right)
        {
            ring5.transform.Translate(0f, 0f, Time.deltaTime * -7.5f);
        }
        if (direction == Direction.Down)
        {
            ring4.transform.Translate(0f, Time.deltaTime * -7.5f, 0f);
        }
        if (direction == Direction.Up)
        {
            ring4.transform.Translate(0f, Time.deltaTime * 7.5f, 0f);
        }
    }

    private void UpAnim()
    {
        // Below 80 ring4 turns up and at 98 or above it turns down; in between, the previous
        // direction holds, so the ring travels the whole band each way.
        if (ring4.transform.localPosition.y < 80f)
        {
            direction = Direction.Up;
        }
    }

    private void DownAnim()
    {
        if (ring4.transform.localPosition.y >= 98f)
        {
            direction = Direction.Down;
        }
    }
}
