using UnityEngine;

public class FPS : MonoBehaviour {
	
	// Attach this to a GUIText to make a frames/second indicator.
	//
	// It calculates frames/second over each updateInterval,
	// so the display does not keep changing wildly.
	
	public float updateInterval;
	
	float accum = 0; // FPS accumulated over the interval
	int frames = 0; // Frames drawn over the interval
	float timeleft; // Left time for current interval
	
	public FPS () {
		updateInterval = 0.5f;
	}
	
	public virtual void Start() {
		if( !guiText )
		{
			print ("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;	
	}
	
	public virtual void Update () {
		timeleft -= Time.deltaTime;
		// Each frame adds its own rate: with timeScale 1 and deltaTime 0.02 it adds 50, and the
		// shown value is the mean.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{	
			// display two fractional digits (f2 format)
			guiText.text = 	string.Empty + (accum/frames).ToString("f2");
			// Time past zero is dropped, not carried into the next interval.
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
