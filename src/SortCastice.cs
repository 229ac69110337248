/*
 * In Awake, puts this particle system's renderer on the "Player" sorting layer with order 10.
 */
using UnityEngine;

public class SortCastice : MonoBehaviour 
{
	void Awake ()
	{
		ParticleSystem particleSystem = GetComponent<ParticleSystem>();
		
		particleSystem.GetComponent<Renderer>().sortingLayerName = "Player";
		particleSystem.GetComponent<Renderer>().sortingOrder = 10;
		
	}
}
