/*
 * Each frame fades the renderer's material from colorStart to colorEnd and back, taking duration
 * seconds each way.
 */
using UnityEngine;

public class probeScript : MonoBehaviour {
	public Color colorStart = Color.red;
	public Color colorEnd = new Color(0,0,0,1);
	public float duration = 1.0f;
	
	void Update() {
		float t = Mathf.PingPong(Time.time, duration) / duration;
		renderer.material.color = Color.Lerp(colorStart, colorEnd, t);
	}
}
