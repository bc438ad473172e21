using UnityEngine;

using UnityEngine.UI;
using System;

public class timer : MonoBehaviour {
    TimeSpan time;

	// Use this for initialization
	void Start () {
        time = new TimeSpan(0, 0, 0, 0,0);
    }
	
	// Update is called once per frame
	void Update () {
        // Each frame is rounded to whole milliseconds, so small drift accumulates.
        time += new TimeSpan(0, 0, 0, 0, Mathf.RoundToInt(Time.deltaTime * 1000));

        gameObject.GetComponent<Text>().text = time.ToString();
    }
}
