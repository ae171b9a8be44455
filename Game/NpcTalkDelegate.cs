/// <summary>
/// Parameterless callback type used for NPC talk notifications.
/// </summary>
public delegate void NpcTalkDelegate();
