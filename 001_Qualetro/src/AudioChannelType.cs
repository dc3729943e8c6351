/// <summary>
/// Names three audio channels: Default, Music and Ambience.
/// </summary>
public enum AudioChannelType
{
	Default,
	Music,
	Ambience
}
