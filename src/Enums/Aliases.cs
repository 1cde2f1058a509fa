// The code names these enums both by their namespace and bare, also in files that import
// nothing: the bare name is an alias of the one enum.
global using NpcType = MiracleEnumType.NpcType;
global using SkillTargetType = MiracleEnumType.SkillTargetType;
global using ItemAtlasType = Proto.ItemAtlasType;
global using AffectTargetType = Proto.AffectTargetType;
global using AttrType = MiraclePB.AttrType;
