/*
 * Event data carrying two counts, fixed at construction and exposed read-only.
 */
using System;
using UnityEngine;

public class SliceCompleteEventArgs : EventArgs
{
	private int _pieces;
	private int _sliceCountLeft;

	/// <summary>
	/// Takes the slices left before the pieces; both are ints, so swapped arguments still compile.
	/// </summary>
	public SliceCompleteEventArgs(int sliceCountLeft, int pieces)
	{
		_sliceCountLeft = sliceCountLeft;
		_pieces = pieces;
	}

	public int Pieces { get { return _pieces; } }
	public int SliceCountLeft { get { return _sliceCountLeft; } }
}
