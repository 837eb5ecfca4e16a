/*
 * Keeps facing target while sliding sideways each frame, which moves it around the target.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	public Transform target;
	
	private void Start()
	{
	}

	private void Update()
	{
		transform.LookAt(target);
		transform.Translate(Vector3.right * Time.deltaTime);
	}
}
