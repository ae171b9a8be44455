using TaltaNex;

/// <summary>
/// Paths used for resource loading. The folders are relative, with no leading or trailing slash.
/// </summary>
public class ResourceConfig
{
    public const string DEFAULT_ERROR_IMAGE = "Image/DefaultImage/Imageerror";
    public const string WWW_FILE = "file://";
    public const string DEFAULT_CHARACTER_PREFAB_FOLDER = "Prefab/Character";
    public const string DEFAULT_BUFF_PREFAB_FOLDER = "Prefab/Buff";
    public const string DEFAULT_BG_PREFAB_FOLDER = "Prefab/BattleGround";
    public const string DEFAULT_SKILL_PREFAB_FOLDER = "Prefab/Skill";
    public const string DEFAULT_ICON_FOLDER = "Icon";
    public const string DEFAULT_PLAYER_ICON_FOLDER = "Image/Player/Icon";//玩家头像
    public const string DEFAULT_PLAYER_PORTRAIT_FOLDER = "Image/Player/Portrait";//玩家头像
    public const string DEFAULT_NPC_PORTRAIT_FOLDER = "Image/NPC/Portrait";//NPC头像
    public const string DEFAULT_SOUND_FOLDER = "Sound";
}
