/*
 * On Awake, finds the NinjaSystem by tag and hides "Canvas Ingame". PokracujVeHrani shows it again
 * and loads the scene at the current list position, jakyLevelHraju, not the next one.
 */
using UnityEngine;

public class PadlRekord : MonoBehaviour
{
	private NinjaSystem ninjaSystem;
	private GameObject uiRoot;
	
	void Awake()
	{
		if(GameObject.FindGameObjectWithTag("NinjaSystem")!=null)
		{
			ninjaSystem = GameObject.FindGameObjectWithTag("NinjaSystem").GetComponent<NinjaSystem>();
		}
		uiRoot = GameObject.Find("Canvas Ingame");
		if(uiRoot!=null)
		{
			uiRoot.SetActive(false);
		}
	}
	

	public void PokracujVeHrani()
	{
		if(ninjaSystem!=null)
		{
            int balik = ninjaSystem.seznamIndexuLevelu[ninjaSystem.jakyLevelHraju];
			if(uiRoot!=null)
			{
				uiRoot.SetActive(true);
			}
			Application.LoadLevel(balik);
		}
	
	}
	
}
