
/// <summary>
/// Called when MiracleCharacterCustomization has finished combining a character's meshes.
/// </summary>
public delegate void LoadCharacterFinishedDelegate();
