/*
 * Starts the assigned Ending as soon as this object starts.
 */
using UnityEngine;

public class StartEnding : MonoBehaviour
{
    [SerializeField]private Ending ending;
    void Start()
    {
        ending.StartEnding();
    }
}
