//Autorotate object 

using UnityEngine;


public class MC_AutoRotate : MonoBehaviour
{
	/// <summary>
	/// Euler angles in degrees per second, applied about world axes.
	/// </summary>
	public Vector3 rotation;

	// Update is called once per frame
	void Update ()
	{

		transform.Rotate(rotation * Time.deltaTime, Space.World);
	
	}
}
