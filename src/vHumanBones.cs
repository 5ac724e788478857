/// <summary>
/// Body bones numbered 0 to 15: the right arm from hand to shoulder, then the left arm, the right
/// leg from foot up, the left leg, then chest and head.
/// </summary>
public enum vHumanBones
{
	RightHand = 0,
	RightLowerArm = 1,
	RightUpperArm = 2,
	RightShoulder = 3,
	LeftHand = 4,
	LeftLowerArm = 5,
	LetfUpperArm = 6,
	LeftShoulder = 7,
	RightFoot = 8,
	RightLowerLeg = 9,
	RightUpperLeg = 10,
	LeftFoot = 11,
	LeftLowerLeg = 12,
	LeftUpperLeg = 13,
	Chest = 14,
	Head = 15
}
