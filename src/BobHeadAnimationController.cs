/*
 * A MonoBehaviour shell whose Start and Update hooks are both empty.
 */
using UnityEngine;

public class BobHeadAnimationController : MonoBehaviour 
{
	void Start () {
	
	}
	
	void Update () {
	
	}
}
