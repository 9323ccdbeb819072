/*
 * Shows queued dialogue one entry at a time from a coroutine started in Start. ShowLine queues a
 * line from Lines by index at most once. The coroutine checks the queue every 0.1 seconds, slows
 * the game to 0.3 speed, and types the first speaker's text, plus a second speaker's text after
 * '|' if there is one, playing a random sound while typing. It then hides the panel, restores time
 * scale and waits 10 seconds before the next entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoryLine : MonoBehaviour
{
    public List<string> Lines = new List<string>();
    public List<string> LinesToShow = new List<string>();
    bool[] flags;
    public Text Text1;
    public Text Text2;
    public Text Name1;
    public Text Name2;
    public Image Im1;
    public Image Im2;
    public AudioSource TimeSlow;
    public static StoryLine Main;
    void Start()
    {
        // flags is sized from Lines here, so ShowLine works only after Start and only for indices
        // inside Lines.
        flags = new bool[Lines.Count];
        StartCoroutine(StoryProgress());
        foreach(Image i in GetComponentsInChildren<Image>())
        {
            i.enabled = false;
        }
        Name1.text = "";
        Name2.text = "";
        Main = this;
    }

    void Update()
    {
        
    }
    IEnumerator StoryProgress()
    {
        while(true)
        {
            if(LinesToShow.Count>0)
            {
                if (TimeSlow != null)
                {
                    TimeSlow.Play();
                }
                Name1.text = "Chicken No \n" + UnityEngine.Random.Range(10,10000).ToString();
                foreach (Image i in GetComponentsInChildren<Image>())
                {
                    i.enabled = true;
                }
                Im1.enabled = true; Im2.enabled = false;
                Time.timeScale = 0.3f;
                // Only the first two '|' parts are shown; any further parts are ignored.
                string[] lines = LinesToShow[0].Split(new char[] { '|' });
                LinesToShow.RemoveAt(0);
                Text1.text = ""; Text2.text = ""; 
                SoundCollection.Main.PlayRandom();
                foreach (char i in lines[0])
                {
                    Text1.text += i;
                    // WaitForSeconds uses scaled time, so at timeScale 0.3 each 0.03 s character
                    // takes about 0.1 s of real time.
                    yield return new WaitForSeconds(0.03f);
                }
                SoundCollection.Main.Stop();
                if (lines.Length > 1)
                {
                    Name2.text = "Chicken No \n" + UnityEngine.Random.Range(10, 10000).ToString();
                    Im2.enabled = true;
                    yield return new WaitForSeconds(0.5f);
                    SoundCollection.Main.PlayRandom();
                    foreach (char i in lines[1])
                    {
                        Text2.text += i;
                        yield return new WaitForSeconds(0.03f);
                    }
                    SoundCollection.Main.Stop();
                }
                else
                {
                    Im2.enabled = false; Name2.text = "";
                }
                yield return new WaitForSeconds(0.5f);
                Text1.text = "";Text2.text = "";
                Time.timeScale = 1;
                foreach (Image i in GetComponentsInChildren<Image>())
                {
                    i.enabled = false;
                }
                Name1.text = "";
                Name2.text = "";
                // Time scale is back to 1 here, so each entry is followed by about ten real
                // seconds before the queue is checked again.
                yield return new WaitForSeconds(10);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
    public void ShowLine(int i)
    {
        if(!flags[i])
        {
            flags[i] = true;
            LinesToShow.Add(Lines[i]);
        }
    }
}
