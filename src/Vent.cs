/*
 * Adds each vent to a shared static list on Start and shows the Open or Close sprite each frame
 * based on Closed. It tells any entering Chicken which vent it entered, and a click closes an open
 * vent if Closable is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class Vent : MonoBehaviour
{
    public static List<Vent> Vents = new List<Vent>();
    public bool Closable = true;
    public bool Closed = true;
    public Sprite Open;
    public Sprite Close;
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.GetComponent<Chicken>()!=null)
        {
            collision.gameObject.GetComponent<Chicken>().OnVentEnter(this);
        }
    }
    void Start()
    {
        Vents.Add(this);
    }

    void Update()
    {
        if(!Closed )
        {
            GetComponent<SpriteRenderer>().sprite = Open;
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = Close;
        }
    }
    private void OnMouseDown()
    {
        // Clicking never opens a vent; Closed is only ever set to true here.
        if(Closable&&!Closed)
        {
            Closed = true;
        }
    }
}
