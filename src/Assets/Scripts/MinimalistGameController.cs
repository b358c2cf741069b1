/*
 * Walks the player holder around a loop of vertex transforms at moveSpeed units per second. It
 * targets the next vertex once it arrives and wraps back to the first after maxNumberOfVertices.
 */
using UnityEngine;

public class MinimalistGameController : MonoBehaviour
{
	[Header("Player Movement")]
	public Transform playerHolderTransform;
	public Transform[] verticeTransforms;
	public float moveSpeed;
	public int maxNumberOfVertices;
	private int currentVertice;
	private Vector3 nextDestinationVertice;

	[Header("Player lerping")]
	public Vector3[] playerToLerpPositions;
	public float playerOutsidePosition;
	public float playerInsidePosition;
	public static bool lerpToSelectedSide;

	private void Start()
	{
		currentVertice = 0;
		lerpToSelectedSide = false;
	}
	private void Update()
	{
		MovePlayerAlongVertices();
	}

	private void MovePlayerAlongVertices()
	{
		nextDestinationVertice = verticeTransforms[currentVertice].position;

		float step = moveSpeed * Time.deltaTime;
		// The Vector2 overload drops z, so the holder ends up with z 0.
		playerHolderTransform.position = Vector2.MoveTowards(playerHolderTransform.localPosition, nextDestinationVertice, step);

		// Unity's Vector3 equality tolerates tiny differences, but a vertex must sit at z 0 to
		// match, since the holder's z is always 0.
		if (playerHolderTransform.position == verticeTransforms[currentVertice].position)
		{
			currentVertice++;
			// maxNumberOfVertices must not exceed the array length, or the index runs past the end
			// before wrapping.
			if (currentVertice >= maxNumberOfVertices)
			{
				currentVertice = 0;
			}
		}
	}
	private void LerpPlayerOnSides()
	{
	}

}
