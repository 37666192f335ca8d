/*
 * Scales this object's z to make a bobbing surface whose peak, maxWave, rises when "Mizu"-tagged
 * objects enter and sinks over time. Every 0.1 s, Update moves z by wavePower between maxWave
 * minus minWaveLimit and maxWave, and flips michihiki at each bound. The gensuiTime countdown
 * holds the peak after each arrival; once it runs out, the peak drops by half a wavePower every
 * 0.2 s.
 */
using UnityEngine;

public class WaterOfuro : MonoBehaviour {

	public bool ofuro = false;
	public bool cooking=false;
	public bool lockWater=false;
	float gensuiTime;
	public float maxSuii;

	bool michihiki = false;

	float waveTime;

	public float maxWave;
	public float wavePower = 0.01f;

	public float minWaveLimit = 0.1f;

	// Use this for initialization
	void Start () {
		maxWave = this.transform.localScale.z;
	}
	
	// Update is called once per frame
	void Update () {
		waveTime += Time.deltaTime;

		Vector3 nuruTF = this.transform.localScale;

		//自然現象
		if (!lockWater) {
			if (gensuiTime > 0.0f) {
				if (!cooking) {
					gensuiTime -= Time.deltaTime;
				}
			} else {
				// With the defaults, a peak of 0.5 takes 80 drops of 0.005, about 16 s, to reach
				// the floor of 0.1. gensuiTime starts at zero, so decay begins on the first frame.
				gensuiTime = 0.2f;
				maxWave -= wavePower / 2;
				if (maxWave < minWaveLimit) {
					maxWave = minWaveLimit;

					if (!ofuro) {
						Color myColor = this.GetComponent<Renderer> ().material.color;
						myColor.r = 0.25f;
						myColor.g = 0.25f;
						myColor.b = 0.75f;
						this.GetComponent<Renderer> ().material.color = myColor;
					}
				}
			}
		}

		//波
		if (waveTime > 0.1f) {
			waveTime = 0.0f;
			if (!michihiki) {
				nuruTF += new Vector3 (0.00f, 0.00f, wavePower);
			} else {
				nuruTF -= new Vector3 (0.00f, 0.00f, wavePower);
			}
		}

		if (nuruTF.z > maxWave) {
			nuruTF.z = maxWave;
			michihiki = true;
		} 
		if (nuruTF.z < maxWave - minWaveLimit) {
			nuruTF.z = maxWave - minWaveLimit;
			michihiki = false;
		}

		this.transform.localScale = nuruTF;


	}

	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == "Mizu") {
			if (!ofuro) {
				Color myColor = this.GetComponent<Renderer> ().material.color;
				// Each entry steps every channel 0.01 toward (0.25, 0.25, 0.75), the same color
				// that is set when the peak bottoms out.
				if (myColor.r > 0.25f) {
					myColor.r -= 0.01f;
				} else {
					myColor.r += 0.01f;
				}
				if (myColor.g > 0.25f) {
					myColor.g -= 0.01f;
				} else {
					myColor.g += 0.01f;
				}
				if (myColor.b > 0.75f) {
					myColor.b -= 0.01f;
				} else {
					myColor.b += 0.01f;
				}
				this.GetComponent<Renderer> ().material.color = myColor;
			}

			gensuiTime = 10.0f;
			maxWave += wavePower;
			if (maxWave > maxSuii) {
				maxWave = maxSuii;
			}
			Destroy (col.gameObject);
		}
	}

	void OnTriggerStay(Collider col) {
		// This countdown keeps running even while cooking pauses the one in Update.
		if (col.gameObject.tag == "FlyPanFire" && gensuiTime > 0.0f) {
			gensuiTime -= Time.deltaTime;
		}
			
	}
}
