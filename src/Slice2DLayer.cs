/*
 * Keeps a layer mode and on/off flags for ten layer ids.
 */
using UnityEngine;

public class Slice2DLayer{

	public enum Type
	{
		All,
		Selected
	}

	private Type layerType;
	/// <summary>
	/// Only ids 0 through 9 are valid; other ids throw.
	/// </summary>
	private bool[] layers = new bool[10];

	public static Slice2DLayer Create()
	{
		return new Slice2DLayer();
	}

	public void SetLayerType(Type type)
	{
		layerType = type;
	}

	public void SetLayer(int id, bool value)
	{
		layers [id] = value;
	}

	public void DisableLayers()
	{
		// Sets all ten flags back to false.
		layers = new bool[10];
	}

	public Type GetLayerType()
	{
		return layerType;
	}

	public bool GetLayerState(int id)
	{
		return layers [id];
	}
}
