/*
 * Orbits the player holder around a first track center until the player enters this trigger. The
 * switch then moves the orbit to a second center with its own speed multiplier and gives
 * GameController new radii. It also swaps which colliders are active, briefly slows time, and
 * plays particles and sound. Finally it sets lerpObjects, so from then on Update keeps easing the
 * camera holder to its new spot and crossfading the tracks' opacity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MultipleTracksHandler : MonoBehaviour
{
	[Header("Move Objects")]
	public Transform cameraHolder;
	public Vector3 cameraHolderNewPos;
	public float lerpSpeed;
	private bool lerpObjects;

	[Header("Player Roation Around Tracks")]
	public Transform playerHolder;
	public Transform player;
	public Transform firstRotationAxis;
	public Transform secondRotationAxis;
	public float playerRotSpeed;
	public float beforeSwitchSpeedMultiplier;
	public float afterSwitchSpeedMultiplier;
	/// <summary>
	/// A position snapshot rather than the transform, so the orbit center stays where the axis was
	/// at Start or at the switch.
	/// </summary>
	private Vector3 rotationAxisPosition;

	[Header("Switch Player Positions")]
	public float nextPlayerOutsideLocation;
	public float nextPlayerInsideLocation;
	public ParticleSystem switcherooParticles;

	[Header("Opacity Handler")]
	public SpriteRenderer[] previousTrackSprites;
	public SpriteRenderer[] nextTrackSprites;

	[Header("Colliders")]
	public Collider2D[] prevColliders;
	public Collider2D[] nextColliders;

	[Header("GameController Reference")]
	public GameController gcReference;

	[Header("Audio Reference")]
	public AudioController acReference;

	private void Start()
	{
		lerpObjects = false;
		rotationAxisPosition = firstRotationAxis.position;

		//Opacity change
		for (int i = 0; i < previousTrackSprites.Length; i++)
		{
			// Start state: the current track is fully opaque and the next one faint at alpha 0.1,
			// with only the current track's colliders active.
			previousTrackSprites[i].color = new Color(previousTrackSprites[i].color.r, previousTrackSprites[i].color.g, previousTrackSprites[i].color.b, 1f);
		}
		for (int i = 0; i < nextTrackSprites.Length; i++)
		{
			nextTrackSprites[i].color = new Color(nextTrackSprites[i].color.r, nextTrackSprites[i].color.g, nextTrackSprites[i].color.b, 0.1f);
		}

		//Colliders
		for (int i = 0; i < prevColliders.Length; i++)
		{
			prevColliders[i].enabled = true;
		}
		for (int i = 0; i < nextColliders.Length; i++)
		{
			nextColliders[i].enabled = false;
		}

	}

	private void Update()
	{
		if (lerpObjects == true)
		{
			// lerpObjects is never cleared, so these eases keep running every frame after the
			// switch, settling ever closer to their targets.
			cameraHolder.position = Vector3.Lerp(cameraHolder.position, cameraHolderNewPos, lerpSpeed * Time.deltaTime);

			//Lerp Opacity
			for (int i = 0; i < previousTrackSprites.Length; i++)
			{
				// Alpha eases with a factor of 10 × deltaTime. During the 0.1 slow motion
				// deltaTime is scaled, so the crossfade slows too.
				previousTrackSprites[i].color = Color.Lerp(previousTrackSprites[i].color, new Color(previousTrackSprites[i].color.r, previousTrackSprites[i].color.g, previousTrackSprites[i].color.b, 0.1f), 10 * Time.deltaTime);
			}
			for (int i = 0; i < nextTrackSprites.Length; i++)
			{
				nextTrackSprites[i].color = Color.Lerp(nextTrackSprites[i].color, new Color(nextTrackSprites[i].color.r, nextTrackSprites[i].color.g, nextTrackSprites[i].color.b, 1f), 10 * Time.deltaTime);
			}
		}

		RotatePlayerAroundTrack();
	}

	void RotatePlayerAroundTrack()
	{
		if (GameController.hasGameStarted == true && PlayerController.isGameOver == false && TimerController.isLevelComplete == false)
		{
			// Turns at playerRotSpeed × beforeSwitchSpeedMultiplier degrees per second of play
			// time; for example, 90 × 1.5 gives 135. Rotation stops while the game has not
			// started, is over, or the level is complete.
			playerHolder.RotateAround(rotationAxisPosition, new Vector3(0, 0, 1), playerRotSpeed * beforeSwitchSpeedMultiplier * Time.deltaTime);
		}
	}

	/// <summary>
	/// Only the Player tag triggers the switch, and each such entry repeats it.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.CompareTag("Player"))
		{
			SwitchTracks();

			SwitchColliders();

			//audio reference
			acReference.PlaySwitcherooSound();

			//Particles
			switcherooParticles.transform.position = collision.transform.position;
			switcherooParticles.Play();
		}
	}

	private void SwitchTracks()
	{
		rotationAxisPosition = secondRotationAxis.position;
		// Overwriting the multiplier lets RotatePlayerAroundTrack pick up the new speed without a
		// separate branch; the original value is not kept.
		beforeSwitchSpeedMultiplier = afterSwitchSpeedMultiplier;

		//Player pos change
		player.localPosition = Vector3.Lerp(player.localPosition, new Vector3(-1.985f, 0, 0), 10 * Time.deltaTime);
		//GameController reference
		GameController.playerOutsideLocation = nextPlayerOutsideLocation;
		// GameController.LerpPlayer reads these on its next frame and eases the player toward the
		// new radii.
		GameController.playerInsideLocation = nextPlayerInsideLocation;

		//Object lerp and opacity
		lerpObjects = true;

		//Slo-motion
		Time.timeScale = 0.1f;
		// At 0.1 scale, physics steps every 0.002 s of play time, which keeps 50 steps per real
		// second.
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		StartCoroutine("StopSlowMo");
	}
	private void SwitchColliders()
	{
		for (int i = 0; i < prevColliders.Length; i++)
		{
			prevColliders[i].enabled = false;
		}
		for (int i = 0; i < nextColliders.Length; i++)
		{
			nextColliders[i].enabled = true;
		}
	}
	IEnumerator StopSlowMo()
	{
		// WaitForSeconds counts scaled time, so 0.125 s at 0.1 speed lasts about 1.25 real seconds
		// before normal speed returns.
		yield return new WaitForSeconds(0.125f);

		Time.timeScale = 1f;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
	}
}
