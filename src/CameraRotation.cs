/// <summary>
/// The camera's turn (x) and height (y) input, shared by the follow cameras.
/// </summary>
public static class CameraRotation {
	public static float x;
	public static float y;
	public static float rotationFactor;
}
