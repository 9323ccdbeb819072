/*
 * Drives a clickable pusher along x. A click from rest pushes it DeltaPos in direction Dir over
 * TimeToFire seconds, then it retracts at the same speed and snaps back to its starting x. Only
 * while it is pushing out does touching a Chicken knock that chicken out and shove it.
 */
using UnityEngine;

public class PushMachine : Machine
{
    public float Dir = 1;
    public float Force;
    public float KnockOut = 0.5f;
    public float DeltaPos;
    public float TimeToFire = 0.5f;
    public float OriX;
    public float Temp = 0;
    public enum State
    {
        Still,FireStart,FireEnd
    }
    public State MachineState;
    public override void Start()
    {
        base.Start();
        OriX = transform.position.x;
    }
    protected override void Update()
    {
        base.Update();
        if(Health>0)
        {
        if (MachineState == State.FireStart)
        {
            Temp += Time.deltaTime;
            // Speed is DeltaPos/TimeToFire units per second, so DeltaPos 2 and TimeToFire 0.5 give
            // 4 units per second and the stroke lasts TimeToFire seconds at any frame rate.
            transform.position += DeltaPos * Time.deltaTime/TimeToFire* Dir * Vector3.right;
            if (Temp > TimeToFire)
            {
                MachineState = State.FireEnd;
            }
        }
        if (MachineState == State.FireEnd)
        {
            Temp -= Time.deltaTime;
                transform.position -= DeltaPos * Time.deltaTime / TimeToFire * Dir * Vector3.right;
                if (Temp < 0)
            {
                MachineState = State.Still;
            }
        }
            if(MachineState == State.Still)
            {
                // Snapping to OriX removes drift left when the out and back strokes do not cancel
                // exactly.
                transform.position = new Vector3(OriX, transform.position.y, transform.position.z);
            }
        }
    }
    public void OnMouseDown()
    {
        if (MachineState == State.Still)
        {
            MachineState = State.FireStart;
        }
    }
    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (MachineState == State.FireStart)
            if (collision.gameObject.GetComponent<Chicken>() != null)
        {
            collision.gameObject.GetComponent<Chicken>().KnockOut(KnockOut);
            collision.gameObject.GetComponent<Chicken>().Rigidbody.AddForce(Force * Vector2.right * Dir);
        }
    }
}
