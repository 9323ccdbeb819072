/*
 * Keeps this object one unit above its target chicken and destroys it after Temp seconds or once
 * the target is gone.
 */
using UnityEngine;

public class ThoughtBlob : MonoBehaviour
{
    public Chicken target;
    public float Temp = 10;
    void Start()
    {
        
    }
    void Update()
    {
        if(target==null)
        {
            Destroy(this.gameObject);
            return;
        }
        Temp -= Time.deltaTime;
        transform.position = target.transform.position + Vector3.up ;
        if(Temp<=0)
        {
            Destroy(this.gameObject);
        }
    }
}
