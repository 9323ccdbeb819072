using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Prophet : MonoBehaviour
{
    public static Prophet Main;
    public Vector3 Aim;
    public Ending end;
    public bool IsStarted;
    public float Rest = 40;
    float frames;
    public void Start()
    {
        Main = this;
        Aim = transform.position;
        transform.position = Aim + Vector3.up * 10;
        IsStarted = false;

    }
    void Update()
    {
        frames++;
    }
    public void Launch()
    {
        // Rest is a frame count, not seconds; Launch does nothing before that many frames or after
        // the first start.
        if (!IsStarted&&frames>Rest)
        {
            frames = 0;
            StartCoroutine(Sequence());
            IsStarted = true;
        }
    }
    IEnumerator Sequence()
    {
        while(Vector3.Distance(transform.position,Aim) > 0.3f)
        {
            // Moves 0.04 units per frame whatever the frame rate, so the 10-unit descent ends
            // within 0.3 units after about 243 frames.
            transform.position += (Aim - transform.position).normalized * 2 * 0.02f;
            yield return new WaitForEndOfFrame();
        }
        StoryLine.Main.LinesToShow.Clear();
        StoryLine.Main.ShowLine(14);
        yield return new WaitForSeconds(10);
        end.StartEnding();
    }
}
