/*
 * Sets the body's velocity to Speed along x and zero along y every physics step.
 */
using UnityEngine;

public class HodorMove : MonoBehaviour
{
    public float Speed;

    private Rigidbody2D rb;
    private float movey = 1F;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        rb.velocity = new Vector2(movey * Speed, 0);
    }
}
