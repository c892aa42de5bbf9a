public enum CameraType
{
	SmoothFollow,
	SmoothFollow2,
	Fixed,
	Velocity,
	Orbit
}
