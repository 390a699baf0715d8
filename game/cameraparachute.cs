using System;
using UnityEngine;

[Serializable]
public class cameraparachute : MonoBehaviour
{
	public GameObject CameraPlayer;

	public GameObject CameraParachute;

	public GameObject Parachute;

	public GameObject marine;

	/// <summary>
	/// Intro timeline: marine appears at 1.5 s, parachute opens at 3.5 s, camera switches at 5 s,
	/// and back to the player camera at 7 s.
	/// </summary>
	public virtual void Start()
	{
		marine.SetActive(false);
		// Drag is set while the marine is inactive so the fall is already slowed when it appears.
		marine.rigidbody.drag = 15f;
		Invoke("enablePlayer", 1.5f);
		Parachute.SetActive(false);
		CameraParachute.SetActive(false);
		Invoke("Parachute_Active", 3.5f);
		Invoke("OnOffCamera", 5f);
		Invoke("StopSecondCamera", 7f);
	}

	public virtual void Update()
	{
	}

	public virtual void Parachute_Active()
	{
		Parachute.SetActive(true);
		// Raises drag from 15 to 25 so the open parachute slows the descent further.
		marine.rigidbody.drag = 25f;
	}

	public virtual void OnOffCamera()
	{
		CameraPlayer.SetActive(false);
		CameraParachute.SetActive(true);
	}

	public virtual void StopSecondCamera()
	{
		CameraParachute.SetActive(false);
		CameraPlayer.SetActive(true);
	}

	public virtual void enablePlayer()
	{
		marine.SetActive(true);
		marine.animation.Play("Jump_Up0");
		marine.animation.wrapMode = WrapMode.Once;
	}
}
