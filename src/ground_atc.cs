/*
 * Keeps this object at a fixed height over terrain tt. Start records the offset from the terrain
 * height to the object. Each LateUpdate resamples the terrain and places the object at that offset
 * minus 0.3, so a 2-unit offset follows at 1.7.
 */
using UnityEngine;

[System.Serializable]
public class ground_atc : MonoBehaviour
{
	public Terrain tt;
	private TerrainData td;
	private float val;
	private float starty;
	private float initialval;
	
	public virtual  void  Start ()
	{
		td = tt.terrainData;
		val = td.GetHeight((int)transform.position.x, (int)transform.position.z);
		starty = transform.position.y;
		initialval=starty-val;
	}
	
	public virtual  void  LateUpdate ()
	{
		val = td.GetHeight((int)transform.position.x, (int)transform.position.z);
		Vector3 p = transform.position;
		p.y = tt.SampleHeight ( transform.position )+(initialval-0.3f);
		transform.position = p;
	}
	
	public virtual  void  Main ()
	{
	}
}
