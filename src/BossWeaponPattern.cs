/// <summary>
/// None comes first, so a soft spot that never sets its weapon has none.
/// </summary>
public enum BossWeaponPattern
{
	None,
	DestoryerStandard,
	DestoryerSpecial,
	CrusherStandard,
	CrusherSpecial,
	GuardianArm,
	GuardianMainCore,
	OmegaTurret,
	OmegaWeapon,
	TitanWeapon,
	TitanTurret,
	OrbitaArm,
	OrbitaCore,
	ArbiterTurret,
	ArbiterCore,
	DreadnoughtTurret_0,
	DreadnoughtTurret_1,
	DreadnoughtTurret_2,
	DreadnoughtTurret_3,
	DreadnoughtCore_0,
	DreadnoughtCore_1,
	DreadnoughtCore_2,
	DreadnoughtCore_3
}
