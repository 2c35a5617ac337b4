/// <summary>
/// The mouse axis one FPSmouselook turns by: MouseX about up, MouseY about right.
/// </summary>
public enum RotationAxis
{
	MouseX,
	MouseY
}
