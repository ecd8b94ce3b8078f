/// <summary>
/// Animation states a character's Animator plays by the "CurrentAnimation" integer.
/// </summary>
public enum SkillListing {
	Alertness = 4
}
