/// <summary>
/// Explicit values keep each member's number fixed if members are reordered.
/// </summary>
public enum AN_CameraCaptureType {
	Thumbnail 		= 0,
	FullSizePhoto	= 1
}
