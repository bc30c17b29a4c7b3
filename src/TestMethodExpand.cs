/*
 * A MonoBehaviour whose Start and Update hooks do nothing.
 */
using static DYLogger;
using UnityEngine;
using UnityEngine.UI;

public class TestMethodExpand : MonoBehaviour {
    
    Toggle toggle;

    void Start()
    {
    }

    void Update()
    {

    }
    
}
