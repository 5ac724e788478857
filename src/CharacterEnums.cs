/// <summary>
/// Character setting enumerations for animation rig, attack style, melee role and hit box kind;
/// vHitBoxType is a flag set, so Damage | Recoil gives 3.
/// </summary>
public enum AnimationType
{
	Humanoid = 0,
	Generic = 1
}

public enum AttackType
{
	Unarmed = 0,
	MeleeWeapon = 1
}

public enum MeleeType
{
	OnlyDefense = 0,
	OnlyAttack = 1,
	AttackAndDefense = 2
}

[System.Flags]
public enum vHitBoxType
{
	Damage = 1,
	Recoil = 2
}
