using UnityEngine;

/// <summary>
/// The prefabs and materials a level scene instantiates from, one per level scene. Material counts
/// the scene must give (indexes come from ClothStaticData and ServiceInfo.m_EffectID):
/// HairNew 2, HairOri 2, BodyOri 2, BodyNew 2 (0 female, 1 male), Effect 2 (effect ids 1 and 2).
/// </summary>
public class Prefabs : MonoBehaviour {
	public static Prefabs m_pIns = null;

	public GameObject m_Customer;
	public GameObject m_Assistant;
	public GameObject m_Equip;
	public GameObject m_EquipShineStar;
	public GameObject m_HeartObj;
	public GameObject m_BodyPart;
	public GameObject m_BodyHair;
	public GameObject m_BodyMale;
	public GameObject m_EmptyObj;

	public Material[] HairNew;
	public Material[] HairOri;
	public Material[] BodyOri;
	public Material[] BodyNew;
	public Material[] Effect;

	void Awake()
	{
		// Set in Awake so it is ready before any Start builds customers, helpers or equipment.
		m_pIns = this;
	}
}
