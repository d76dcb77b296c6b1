/*
 * Character appearance settings. LoadLocalProfile reads the selected profile from the profile
 * file, or returns defaults when no profile matches.
 */
using UMA;
using UnityEngine;

public class PlayerProfile
{
	public string Archetype = string.Empty;
	public bool IsMale = true;
	public Color HairColor;
	public Color SkinColor;
	public Color EyeColor;
	public UMADnaHumanoid Dna;

	public static PlayerProfile LoadLocalProfile()
	{
		return new ProfileSDF().GetProfile(ProfileSDF.CurrentProfileName()) ?? new PlayerProfile();
	}
}
