/// <summary>
/// Raised by Slicer2DController after each cut with the cuts left and the pieces on the board.
/// </summary>
public delegate void SliceCompleteHandle(object sender, SliceCompleteEventArgs e);
